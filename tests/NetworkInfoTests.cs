using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.App;
using Android.Graphics;
using Android.Net.Wifi;
using com.beldania;
using Device;
using Xunit;

namespace Tests
{
    // Each test starts NetworkInfo on the stand-in phone with a settings file of its own and edits
    // that file while the app runs, as a person does; the screens refresh on their timers.
    public class NetworkInfoTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own temporary folder,
        /// and Dispose deletes it.
        /// </summary>
        readonly string dir = Directory.CreateTempSubdirectory("networkinfo").FullName;
        readonly Phone phone = new Phone();

        string SettingsFile => System.IO.Path.Combine(dir, "phone.json");

        public void Dispose()
        {
            phone.Stop();
            Directory.Delete(dir, true);
        }

        // The phone joined to connectedTo ("" for none), with these networks in range.
        void Write(string connectedTo, params (string ssid, int mhz, int dbm, string caps)[] nets)
        {
            // The BSSID ends in the frequency modulo 100; for example, 2447 MHz gives
            // "00:11:22:33:44:47", so two networks whose frequencies agree modulo 100 share a
            // BSSID.
            File.WriteAllText(SettingsFile, JsonSerializer.Serialize(new {
                Locale = "en-US",
                Wifi = new {
                    Enabled = true, MacAddress = "a4:70:d6:3c:5e:21", ConnectedTo = connectedTo, NetworkId = 3,
                    IpAddress = "192.168.0.42", LinkSpeed = 54,
                    Dhcp = new { IpAddress = "192.168.0.42", Gateway = "192.168.0.1", Dns1 = "192.168.0.1", Dns2 = "8.8.8.8", ServerAddress = "192.168.0.254" },
                    ScanResults = nets.Select(n => new { Ssid = n.ssid, Bssid = "00:11:22:33:44:" + n.mhz % 100, Frequency = n.mhz, Level = n.dbm, Capabilities = n.caps })
                }
            }));
        }

        /// <summary>
        /// The network joined in most tests: 2447 MHz, which the channel test shows is channel 8,
        /// at -60 dBm.
        /// </summary>
        static readonly (string, int, int, string) Home = ("Home", 2447, -60, "[WPA2-PSK-CCMP][ESS]");

        string Start(params (string, int, int, string)[] nets)
        {
            // The phone is always joined to "Home", whatever networks are passed; only tests that
            // call Write directly change that.
            Write("Home", nets);
            return phone.Start("NetworkInfo", SettingsFile, System.IO.Path.Combine(dir, "data"));
        }

        // The screen once the view's line holds the text (the timers tick every 500 ms or 1 s).
        string Until(string id, string text)
        {
            string screen = phone.Run("screen");
            // At most 50 waits of 100 ms, about five seconds; after that the Assert.Contains fails
            // and shows the last line read.
            for (int i = 0; i < 50 && !View(screen, id).Contains(text); i++)
                screen = phone.Run("wait 100");
            Assert.Contains(text, View(screen, id));
            return screen;
        }

        static string View(string screen, string id)
        {
            // The trailing space keeps an id from matching a longer one that starts with it. A
            // missing view gives "" instead of null, so the callers' Contains fails cleanly.
            return screen.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(id + " ")) ?? "";
        }

        static string[] Views(string screen, string id)
        {
            return screen.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith(id + " ")).ToArray();
        }

        [Fact]
        public void N1_MainScreenShowsSignalThenDisconnected()
        {
            Start(Home);
            var screen = Until("textName", "\"Home\"");
            // -60 dBm maps to 80 % (the quality test has -70 as 60 and -50 as 100, two points per
            // dB). 80 % gives 6 bars, because 75 to 84 is 6, so bars 1 to 6 take the lit colour
            // and bar 7 stays grey.
            Assert.Equal("textPercentage TextView \"80 % \"", View(screen, "textPercentage"));
            Assert.Equal("textDec TextView \"-60 dB\"", View(screen, "textDec"));
            string on = " #FF66FF00, ";
            Assert.Equal("barChart BarChartView bars [1" + on + "2" + on + "3" + on + "4" + on + "5" + on + "6" + on + "7 #32F8F8F8]", View(screen, "barChart"));

            // An empty ConnectedTo leaves the phone joined to nothing while Home is still in
            // range.
            Write("", Home);
            Until("textName", "\"Disconnected\"");

            // Once the app is closed, its timers stop reading the Wi-Fi.
            phone.Run("back");
            // The 1200 ms wait is longer than the one-second timer, so a timer that was still
            // running would have scanned "Cafe".
            Write("Cafe", ("Cafe", 2412, -50, "[ESS]"));
            phone.Run("wait 1200");
            Assert.DoesNotContain(NetworkData.Scans, r => r.Ssid == "Cafe");
        }

        [Fact]
        public void N2_DataTabShowsConnectionAndItsChannel()
        {
            Start(Home);
            // Home's 2447 MHz is channel 8: channel 1 sits at 2412, and each channel adds 5 MHz.
            var screen = Until("rChannel", "\"8\"");
            Assert.Equal(new[] { "rName TextView \"Home\"", "rForce TextView \"80 % \"", "rIP TextView \"192.168.0.42\"", "rMAC TextView \"a4:70:d6:3c:5e:21\"", "rLink TextView \"54 Mbps\"" },
                new[] { "rName", "rForce", "rIP", "rMAC", "rLink" }.Select(id => View(screen, id)));

            // Home drops out of the scans: the name is kept, the channel is unknown.
            Write("Home", ("Cafe", 2412, -50, "[ESS]"));
            Assert.Contains("\"Home\"", View(Until("rChannel", "\"-\""), "rName"));
        }

        [Fact]
        public void N3_DhcpTabShowsTheRoutersAddresses()
        {
            Start(Home);
            phone.Run("tab DHCP");
            var screen = Until("rDHCPId", "192.168.0.42");
            // Takes the last space-separated word of each line, which is the quoted value; the
            // order is server, gateway, DNS 1, DNS 2.
            Assert.Equal(new[] { "\"192.168.0.254\"", "\"192.168.0.1\"", "\"192.168.0.1\"", "\"8.8.8.8\"" },
                new[] { "rDhcpServer", "rGateway", "rDNS1", "rDNS2" }.Select(id => View(screen, id).Split(' ').Last()));
        }

        [Fact]
        public void N4_ScanTabListsNetworksStrongestFirst()
        {
            // Trace of the expected order: -45 dBm is above -50 and is capped at 100 %; -75 gives
            // 50 %; -93 gives 14 %; -98 gives 4 %. The list sorts by signal, not by the order
            // written.
            Start(("Old", 2457, -85, "[WEP][ESS]"), Home, ("Office", 2452, -75, "[WPA2-EAP-CCMP][ESS]"),
                ("Legacy", 2437, -93, "[WPA2-SAE-CCMP][ESS]"), ("Cafe", 2412, -45, "[ESS]"), ("Far", 2472, -98, "[WPA-PSK-TKIP][ESS]"));
            phone.Run("tab Scan");
            var screen = Until("list", "6 rows");
            Assert.Equal(new[] { "Cafe (100 %)", "Home (80 %)", "Office (50 %)", "Old (30 %)", "Legacy (14 %)", "Far (4 %)" },
                Views(screen, "Title").Select(l => l.Split('"')[1]));
            // [ESS] alone reads "None"; SAE falls through to "WPA", and WPA-PSK-TKIP to "PSK".
            Assert.Equal(new[] { "None", "PSK", "EAP", "WEP", "WPA", "PSK" }, Views(screen, "secondLine").Select(l => l.Split('"')[1].Replace("Security: ", "")));
            Assert.Equal(new[] { "uno", "uno", "dos", "tres", "cuatro", "cinco" }, Views(screen, "icon").Select(l => l.Split(' ').Last()));
        }

        [Fact]
        public void N5_ChannelsTabCountsNetworksPerChannel()
        {
            Start(Home, ("Old", 2457, -85, "[WEP][ESS]"), ("Office", 2452, -75, "[ESS]"), ("Legacy", 2437, -93, "[ESS]"), ("Cafe", 2412, -45, "[ESS]"));
            phone.Run("tab Channels");
            // Each network adds 1.75 to every channel from two below to two above its own. Channel
            // 8 is covered by Legacy (6), Home (8), Office (9) and Old (10), so 4 × 1.75 = 7.
            // Channels 13 and 14, with no network, show 1. The star sits on channel 8, Home's
            // channel.
            var bars = View(Until("barChartChannels", "*"), "barChartChannels");
            Assert.Equal("barChartChannels BarChartView levels 0..10 bars [1: 1.75 #FF32CD32, 2: 1.75 #FF32CD32, 3: 1.75 #FF32CD32, "
                + "4: 1.75 #FF32CD32, 5: 1.75 #FF32CD32, 6: 3.5 #FFADFF2F, 7: 5.25 #FFFFFF00, 8: 7 #FFFFD700 *, 9: 5.25 #FFFFFF00, "
                + "10: 5.25 #FFFFFF00, 11: 3.5 #FFADFF2F, 12: 1.75 #FF32CD32, 13: 1 #FF32CD32, 14: 1 #FF32CD32]", bars);
        }

        [Fact]
        public void N6_MainScreenShowsTheBanner()
        {
            Assert.Equal("ad AdView banner ad", View(Start(Home), "ad"));
        }

        [Fact]
        public void N7_ReconnectNetworkAsksTheWifiToReconnect()
        {
            Start(Home);
            NetworkData.ReconnectNetwork();
            Assert.Contains("* wifi reconnect to Home", phone.Run("screen"));
        }

        [Fact]
        public void SignalQualityGivesBarsAndTheirColour()
        {
            // Quality is clamped to 0 at -100 dBm and below, to 100 at -50 and above, and rises by
            // 2 per dB in between, so -99 gives 2. The bar thresholds fall at 15, 32, 47, 63, 75
            // and 85. The colour list runs from red to green over indexes 0 to 7, and index 8 is
            // red again.
            Assert.Equal(new[] { 0, 0, 2, 60, 98, 100, 100 }, new[] { -120, -100, -99, -70, -51, -50, -30 }.Select(Helper.dBmToQuality));
            Assert.Equal(new[] { 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7 }, new[] { 14, 15, 31, 32, 46, 47, 62, 63, 74, 75, 84, 85, 100 }.Select(Helper.GetBarsCount));
            Assert.Equal(new[] { new Color(255, 0, 0), new Color(255, 0, 0), new Color(255, 102, 0), new Color(255, 153, 0), new Color(255, 255, 0),
                new Color(153, 255, 0), new Color(102, 255, 0), new Color(0, 255, 0), new Color(255, 0, 0) }, Enumerable.Range(0, 9).Select(Helper.GetColor));
        }

        // Scan results as the Wi-Fi gives them, read while the phone runs.
        List<ScanResult> Scans(params (string, int, int, string)[] nets)
        {
            Start(nets);
            var scans = ((WifiManager)Application.Context.GetSystemService(Android.Content.Context.WifiService)).ScanResults.ToList();
            phone.Stop();
            return scans;
        }

        [Fact]
        public void SecurityNamesTheFirstOfWepPskEapWpa()
        {
            var scans = Scans(("a", 2412, -50, "[WEP][WPA-PSK-TKIP]"), ("b", 2412, -50, "[WPA-PSK-TKIP][WPA2-EAP-CCMP]"),
                ("c", 2412, -50, "[WPA-EAP-TKIP]"), ("d", 2412, -50, "[WPA2-SAE-CCMP][ESS]"), ("e", 2412, -50, "[ESS]"));
            // The first match in the order WEP, PSK, EAP, WPA wins: "a" has WEP and PSK and gives
            // WEP, "b" has PSK and EAP and gives PSK. With no match, the default "none" is used.
            // The prefix is joined with ": ".
            Assert.Equal(new[] { "S: WEP", "S: PSK", "S: EAP", "S: WPA", "S: none" }, scans.Select(r => Helper.GetSecurity("none", "S", r)));
        }

        [Fact]
        public void ChannelsOverlapAndBestFitTakesTheLastScanAndTheLowerChannel()
        {
            ChannelHelper.Initializer();
            Assert.Equal(new[] { 6, 7, 8, 9, 10 }, ChannelHelper.GetChannelForFrec(2447).Select(c => c.Index));
            // 2473 MHz is nearest channel 13 (2472), and the span ends at 14, the last channel.
            Assert.Equal(new[] { 11, 12, 13, 14 }, ChannelHelper.GetChannelForFrec(2473).Select(c => c.Index));

            // 2478 MHz lies 6 MHz from both channel 13 and channel 14.
            var scans = Scans(("Home", 2412, -50, "[ESS]"), ("Home", 2478, -50, "[ESS]"));
            // Scans has already stopped the phone, so NetworkData is given a null context, fed the
            // two scans by hand, and given the SSID it matches them against.
            NetworkData.InitContext(null);
            scans.ForEach(NetworkData.AddScan);
            NetworkData.ssid = "Home";
            Assert.Equal(12, NetworkData.GetBestFitChannel());
        }

        [Fact]
        public void ChannelColourRisesWithEachNetwork()
        {
            var values = new List<float> { 1, 1.75f, 3.5f, 5.25f, 7, 8.75f, 10.5f };
            // Each value is one step of 1.75 more than the one before. Both 1 and 1.75 give the
            // same green, and every further step moves to the next colour, up to red at 10.5.
            Assert.Equal(new[] { new Color(50, 205, 50), new Color(50, 205, 50), new Color(173, 255, 47), new Color(255, 255, 0),
                new Color(255, 215, 0), new Color(255, 99, 71), new Color(255, 0, 0) }, values.Select((v, i) => ChannelHelper.GetChannelColor(values, i)));
        }
    }
}
