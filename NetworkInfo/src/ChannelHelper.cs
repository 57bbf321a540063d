/*
 * Holds a fixed table of fourteen 2.4 GHz Wi-Fi channels and answers lookups against it. Each
 * channel has a lower, center and upper frequency in MHz. Initializer fills the static list, and
 * every other member reads that list, so Initializer must run first. Channel.ContainsFrec tests a
 * frequency against one band, and GetChannelForFrec collects every band that holds a frequency.
 * GetChannelColor maps a per-channel load value to a color running from green to red.
 */
using System;
using System.Collections.Generic;

namespace com.beldania
{
    /// <summary>
    /// One channel band. Index is the 1-based channel number, while GetChannel and its callers'
    /// loops use 0-based positions in the list.
    /// </summary>
    public class Channel
    {
        public int Index;

        public int Lower;
        public int Center;
        public int Upper;

        public Channel(int index, int lower, int center, int upper)
        {
            this.Index = index;
            this.Lower = lower;
            this.Center = center;
            this.Upper = upper;
        }

        /// <summary>
        /// Both bounds are inclusive, and the bands overlap. With the table from Initializer, 2412
        /// falls in channels 1 (2401–2423), 2 (2404–2428) and 3 (2411–2433).
        /// </summary>
        public bool ContainsFrec(int frec)
        {
            if (frec >= this.Lower && frec <= this.Upper)
            {
                return true;
            }
            return false;
        }
    }

    public static class ChannelHelper
    {
        /// <summary>
        /// Null until Initializer runs; each call to Initializer replaces it with a new list.
        /// </summary>
        public static List<Channel> _list;

        public const float W_CHANNEL = 1.75f;
        public const float W_CHANNEL_DELTA = 0.05f;

        /// <summary>
        /// i is a list position, so GetChannel(0) returns the channel whose Index is 1.
        /// </summary>
        public static Channel GetChannel(int i)
        {
            return _list[i];
        }

        /// <summary>
        /// The thresholds are multiples of W_CHANNEL plus W_CHANNEL_DELTA: 1.80, 3.55, 5.30, 7.05
        /// and 8.80. ChannelsActivity passes count × 1.75, or 1 for an empty channel. So zero or
        /// one network lands in the first band, two give 3.5 and land in the second, and six or
        /// more give red.
        /// </summary>
        public static Android.Graphics.Color GetChannelColor(List<float> values, int channel)
        {
            float val = values[channel];

            if (val <= W_CHANNEL + W_CHANNEL_DELTA)
                return new Android.Graphics.Color(50, 205, 50);

            if (val <= W_CHANNEL * 2 + W_CHANNEL_DELTA)
                return new Android.Graphics.Color(173, 255, 47);

            if (val <= W_CHANNEL * 3 + W_CHANNEL_DELTA)
                return new Android.Graphics.Color(255, 255, 0);

            if (val <= W_CHANNEL * 4 + W_CHANNEL_DELTA)
                return new Android.Graphics.Color(255, 215, 0);

            if (val <= W_CHANNEL * 5 + W_CHANNEL_DELTA)
                return new Android.Graphics.Color(255, 99, 71);

            return new Android.Graphics.Color(255, 0, 0);
        }


        /// <summary>
        /// Returns every channel whose band holds frec, in table order. The list is empty for a
        /// frequency outside 2401–2495.
        /// </summary>
        public static List<Channel> GetChannelForFrec(int frec)
        {
            List<Channel> result = new List<Channel>();

            foreach (Channel channel in _list)
            {
                if (channel.ContainsFrec(frec))
                {
                    result.Add(channel);
                }
            }

            return result;
        }

       
        public static void Initializer()
        {
            _list = new List<Channel>();

            Channel c1 = new Channel(1, 2401, 2412, 2423);
            Channel c2 = new Channel(2, 2404, 2417, 2428);
            Channel c3 = new Channel(3, 2411, 2422, 2433);
            Channel c4 = new Channel(4, 2416, 2427, 2438);
            Channel c5 = new Channel(5, 2421, 2432, 2443);
            Channel c6 = new Channel(6, 2426, 2437, 2448);
            Channel c7 = new Channel(7, 2431, 2442, 2453);
            Channel c8 = new Channel(8, 2436, 2447, 2458);
            Channel c9 = new Channel(9, 2441, 2452, 2463);
            Channel c10 = new Channel(10, 2446, 2457, 2468);
            Channel c11 = new Channel(11, 2451, 2462, 2473);
            Channel c12 = new Channel(12, 2456, 2467, 2478);
            Channel c13 = new Channel(13, 2461, 2472, 2483);
            Channel c14 = new Channel(14, 2473, 2484, 2495);

            _list.Add(c1);
            _list.Add(c2);
            _list.Add(c3);
            _list.Add(c4);
            _list.Add(c5);
            _list.Add(c6);
            _list.Add(c7);
            _list.Add(c8);
            _list.Add(c9);
            _list.Add(c10);
            _list.Add(c11);
            _list.Add(c12);
            _list.Add(c13);
            _list.Add(c14);
        }
    }
}
