/*
 * Static helpers that turn raw Wi-Fi readings into display values. They give a security label from
 * a scan's capability string, a 0–100 quality from dBm, a 1–7 bar count from quality, and a color
 * for each bar count. MainActivity chains dBmToQuality, GetBarsCount and GetColor for its signal
 * chart. ScanActivity uses dBmToQuality and GetSecurity.
 */
using System;
using System.Linq;
using Android.Net.Wifi;

namespace com.beldania
{
    public static class Helper
    {
        /// <summary>
        /// Checks substrings in the order WEP, PSK, EAP, WPA and reports the first hit, so a string
        /// containing both WPA2 and PSK is labeled PSK. The result reads "secString: PSK"; when
        /// nothing matches, noneText takes the place of the type.
        /// </summary>
        public static string GetSecurity(string noneText, string secString, ScanResult result)
        {
            if (result.Capabilities.Contains("WEP"))
                return string.Format("{0}: {1}", secString, "WEP");

            if (result.Capabilities.Contains("PSK"))
                return string.Format("{0}: {1}", secString, "PSK");

            if (result.Capabilities.Contains("EAP"))
                return string.Format("{0}: {1}", secString, "EAP");

            if (result.Capabilities.Contains("WPA"))
                return string.Format("{0}: {1}", secString, "WPA");

            return string.Format("{0}: {1}", secString, noneText);
        }
       

        /// <summary>
        /// Total bars in the signal chart; GetBarsCount never returns more than this.
        /// </summary>
        public static int maxBars = 7;

        /// <summary>
        /// power is a quality percentage. For example, 50 is under 63 and gives 4 bars. Anything
        /// below 15, negatives included, gives 1 bar.
        /// </summary>
        public static int GetBarsCount(int power)
        {
            if (power < 15)
                return 1;
            if (power < 32)
                return 2;
            if (power < 47)
                return 3;
            if (power < 63)
                return 4;
            if (power < 75)
                return 5;
            if (power < 85)
                return 6;

            return 7;
        }

        public static Android.Graphics.Color GetDisabledColor()
        {
            return new Android.Graphics.Color(248, 248, 248, 50);
        }

        /// <summary>
        /// Counts outside 1–7 keep the initial red.
        /// </summary>
        public static Android.Graphics.Color GetColor(int barscount)
        {
            Android.Graphics.Color c = new Android.Graphics.Color(255, 0, 0);

            if (barscount == 1)
            {
                c = new Android.Graphics.Color(255, 0, 0);
            }
            else if (barscount == 2)
            {
                c = new Android.Graphics.Color(255, 102, 0);
            }
            else if (barscount == 3)
            {
                c = new Android.Graphics.Color(255, 153, 0);
            }
            else if (barscount == 4)
            {
                c = new Android.Graphics.Color(255, 255, 0);
            }
            else if (barscount == 5)
            {
                c = new Android.Graphics.Color(153, 255, 0);
            }
            else if (barscount == 6)
            {
                c = new Android.Graphics.Color(102, 255, 0);
            }
            else if (barscount == 7)
            {
                c = new Android.Graphics.Color(0, 255, 0);
            }

            return c;
        }

        /// <summary>
        /// Linear between −100 dBm (0) and −50 dBm (100), and clamped outside that range. For
        /// example, −70 gives 2 × 30 = 60.
        /// </summary>
        public static int dBmToQuality(int dBm)
        {
            int Quality = 0;

            if (dBm <= -100)
                Quality = 0;
            else if (dBm >= -50)
                Quality = 100;
            else
                Quality = 2 * (dBm + 100);

            return Quality;
        }
    }
}
