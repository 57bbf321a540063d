/*
 * Static store of the latest connection, DHCP and scan data. MainActivity calls InitContext once
 * to create the scan cache. On each timer tick it writes the properties and rebuilds the cache
 * with ClearScans and AddScan, and the tab activities read the results. GetBestFitChannel links
 * the connected SSID to a channel in ChannelHelper's table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Net.Wifi;
using Android.App;

namespace com.beldania
{
    /// <summary>
    /// Shared state between the main activity's timer, which writes it, and the tab activities,
    /// which read it. The scan list is only written and read on the UI thread.
    /// </summary>
    public static class NetworkData
    {
        private static Context _context;
        /// <summary>
        /// Null until InitContext runs; ClearScans and AddScan throw before then.
        /// </summary>
        private static List<ScanResult> _scansCache;

        public static string bssid { get; set; }
        public static int ipaddr { get; set; }
        public static string mac { get; set; }
        public static int LinkSpeed { get; set; }
        public static int NetworkId { get; set; }
        public static string ssid { get; set; }
        public static int Rssi { get; set; }

        public static int dns1 { get; set; }
        public static int dns2 { get; set; }
        public static int gateway { get; set; }
        public static int dhcpId { get; set; }
        public static int dhcpServer { get; set; }

        public static bool wifiEnabled { get; set; }

        /// <summary>
        /// Returns the cache itself, so readers take ToList snapshots before enumerating.
        /// </summary>
        public static IEnumerable<ScanResult> Scans
        {
            get
            {
                return _scansCache;
            }
        }


        public static void InitContext(Context aContext)
        {
            _scansCache = new List<ScanResult>();
            _context = aContext;
        }

        /// <summary>
        /// Takes the frequency of the last scan whose SSID equals the stored ssid, then picks the
        /// channel whose center is nearest; on a tie the lower channel is kept. The result is a
        /// 0-based position: 2437 MHz matches channel 6's center and yields 5. Returns -1 when
        /// there are no scans or none matches. ChannelHelper._list must already be filled.
        /// </summary>
        public static int GetBestFitChannel()
        {
            if (Scans == null)
                return -1;

            var curSsid = NetworkData.ssid;

            int frec = 0;
            foreach (ScanResult network in Scans.ToList())
            {
                if (network != null && curSsid == network.Ssid)
                {
                    frec = network.Frequency;
                }
            }

            if (frec == 0)
                return -1;

            int bestIndex = 0;
            int minDelta = int.MaxValue;

            foreach(Channel c in ChannelHelper._list)
            {
                int delta = Math.Abs(c.Center - frec);

                if (delta < minDelta)
                {
                    minDelta = delta;
                    bestIndex = c.Index;                   
                }
            }

            return bestIndex - 1;
        }

        public static void ClearScans()
        {
            _scansCache.Clear();
        }

        /// <summary>
        /// Null results are skipped.
        /// </summary>
        public static void AddScan(ScanResult r)
        {
            if (r != null)
            {
                _scansCache.Add(r);
            }
        }

        /// <summary>
        /// Asks the system WifiManager to reconnect; the wrapper is disposed right after the call.
        /// </summary>
        public static void ReconnectNetwork()
        {
            using (var wifiManager = (WifiManager)Application.Context.GetSystemService("wifi"))
            {
                wifiManager.Reconnect();
            }
        }
    }
}
