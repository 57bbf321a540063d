/*
 * Launcher activity that hosts the four tabs and drives all data collection. OnCreate creates
 * NetworkData's scan cache, adds the Data, DHCP, Scan and Channels tabs, sizes a seven-bar signal
 * chart, loads an ad and starts a half-second timer. Each tick copies WifiManager connection and
 * DHCP values into NetworkData. It then updates the header name, dB and quality text and the
 * signal bars on the UI thread, and refreshes the scan cache there for the tabs to read.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Timers;
using Android.Net.Wifi;
using BarChart;
using com.beldania;
using Com.Google.Ads;

namespace com.beldania.NetworkInfo
{
    [Activity(Label = "NetworkInfo", MainLauncher = true, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MainActivity : TabActivity
    {
        /// <summary>
        /// Ad banner from the layout, set by ShowAds.
        /// </summary>
        private AdView adView = null;
        Timer _dataTimer;
        WifiManager _wifiManager = null;

        TextView _textName;
        TextView _textQuality;
        TextView _textDec;
        BarChartView _chart;

        public MainActivity()
            : base()
        {

        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Main);

            GetControls();
            // Must come before the tabs, since their activities read NetworkData.Scans.
            NetworkData.InitContext(this);

            CreateTab(typeof(DataActivity), "Data", string.Empty, Resource.Drawable.data_icon);
            CreateTab(typeof(DhcpActivity), "DHCP", string.Empty, Resource.Drawable.dhcp_icon);
            CreateTab(typeof(ScanActivity), "Scan", string.Empty, Resource.Drawable.scan_icon);
            CreateTab(typeof(ChannelsActivity), "Channels", string.Empty, Resource.Drawable.antenna);

            ConfigureChart(_chart, 10);

            ShowAds();

            _wifiManager = (WifiManager)Application.Context.GetSystemService("wifi");

            // Ticks every 500 ms on a thread pool thread; see onUpdateData.
            _dataTimer = new Timer(500);
            _dataTimer.Start();
            _dataTimer.Elapsed += onUpdateData;
        }


        protected void GetControls()
        {
            _chart = FindViewById<BarChartView>(Resource.Id.barChart);
            _textName = FindViewById<TextView>(Resource.Id.textName);


            _textQuality = FindViewById<TextView>(Resource.Id.textPercentage);
            _textDec = FindViewById<TextView>(Resource.Id.textDec);

        }


        /// <summary>
        /// Runs on a timer thread. It copies connection and DHCP data into NetworkData, then posts
        /// the view updates and the scan refresh to the UI thread.
        /// </summary>
        private void onUpdateData(Object sender, EventArgs e)
        {
            // These writes happen on the timer thread, while the tab activities read the same
            // properties on the UI thread.
            NetworkData.bssid = _wifiManager.ConnectionInfo.BSSID;
            NetworkData.Rssi = _wifiManager.ConnectionInfo.Rssi;
            NetworkData.ipaddr = _wifiManager.ConnectionInfo.IpAddress;
            NetworkData.mac = _wifiManager.ConnectionInfo.MacAddress;
            NetworkData.LinkSpeed = _wifiManager.ConnectionInfo.LinkSpeed;
            NetworkData.NetworkId = _wifiManager.ConnectionInfo.NetworkId;
            // Android reports the SSID in double quotes. They are stripped so it matches
            // ScanResult.Ssid in GetBestFitChannel, and a null SSID leaves the previous value in
            // place.
            var s = _wifiManager.ConnectionInfo.SSID;
            if (s != null)
            {
                NetworkData.ssid = s.Replace("\"", string.Empty);
            }

            NetworkData.dns1 = _wifiManager.DhcpInfo.Dns1;
            NetworkData.dns2 = _wifiManager.DhcpInfo.Dns2;
            NetworkData.gateway = _wifiManager.DhcpInfo.Gateway;
            NetworkData.dhcpId = _wifiManager.DhcpInfo.IpAddress;
            NetworkData.dhcpServer = _wifiManager.DhcpInfo.ServerAddress;

            NetworkData.wifiEnabled = _wifiManager.IsWifiEnabled;

            try
            {
                this.RunOnUiThread(() =>
                {
                    _textName.Text = NetworkData.ssid;

                    // Shows the Disconnected string when there is no SSID or the connection's
                    // network id is -1.
                    if (string.IsNullOrEmpty(_textName.Text) || _wifiManager.ConnectionInfo.NetworkId == -1)
                    {
                        _textName.Text = this.Resources.GetString(Resource.String.Disconnected);
                    }

                    _textDec.Text = string.Format("{0} dB", NetworkData.Rssi);
                    _textQuality.Text = string.Format("{0} % ", Helper.dBmToQuality(NetworkData.Rssi));


                    // Quality 0–100 becomes 1–7 bars, so −70 dBm gives 60 %, which gives 4 bars.
                    ConfigurePower(_chart, Helper.dBmToQuality(NetworkData.Rssi));
                    return;
                });
            }
            catch { }


            // The scan cache is rebuilt from scratch on every tick, so networks that drop out of
            // range disappear from the list. It is rebuilt on the UI thread, where the tabs read it.
            this.RunOnUiThread(() =>
            {
                NetworkData.ClearScans();
                // ScanResults is read twice: once for the null check and once to enumerate. Null
                // entries are dropped.
                if (_wifiManager.ScanResults != null)
                {
                    foreach (var network in _wifiManager.ScanResults)
                    {
                        if (network != null)
                        {
                            NetworkData.AddScan(network);
                        }
                    }
                }
            });
        }           

        protected override void OnDestroy()
        {
            // Stops the tick that feeds NetworkData.
            _dataTimer.Dispose();
            base.OnDestroy();
        }

        

        /// <summary>
        /// Each tab hosts its own activity through an Intent. The tag identifies the tab in the
        /// TabHost, and all four callers pass string.Empty as the label.
        /// </summary>
        private void CreateTab(Type activityType, string tag, string label, int drawableId)
        {
            var intent = new Intent(this, activityType);
            intent.AddFlags(ActivityFlags.NewTask);

            var spec = TabHost.NewTabSpec(tag);
            var drawable = this.Resources.GetDrawable(drawableId);
            spec.SetIndicator(label, drawable);
            spec.SetContent(intent);

            this.TabHost.AddTab(spec);
        }

        /// <summary>
        /// Builds all seven bars on each call. The first barscount bars share the color for that
        /// level, and the rest get the faint disabled color. Bar values equal their position 1–7,
        /// so heights rise step by step. For example, 4 bars gives four yellow bars followed by
        /// three disabled ones, and each call replaces ItemsSource with a fresh list.
        /// </summary>
        protected void ConfigurePower(BarChartView view, int power)
        {
            int barscount = Helper.GetBarsCount(power);

            List<BarModel> dataItems = new List<BarModel>();


            for (int index = 1; index <= barscount; index++)
            {
                BarModel bar = new BarModel();
                bar.Value = index;
                bar.Color = Helper.GetColor(barscount);

                bar.Legend = string.Empty;
                bar.ValueCaptionHidden = false;
                bar.ValueCaption = string.Empty;

                dataItems.Add(bar);
            }

            for (int index = barscount + 1; index <= Helper.maxBars; index++)
            {
                BarModel bar = new BarModel();
                bar.Value = index;
                bar.Color = Helper.GetDisabledColor();

                bar.Legend = string.Empty;
                bar.ValueCaptionHidden = false;
                bar.ValueCaption = string.Empty;

                dataItems.Add(bar);
            }

            view.ItemsSource = dataItems;
        }

        /// <summary>
        /// Hides grid, legend and levels. It splits the screen width, minus density × 78 px, into
        /// Helper.maxBars bars with 10 px gaps.
        /// </summary>
        protected void ConfigureChart(BarChartView view, int power)
        {
            view.GridHidden = true;
            view.LegendHidden = true;

            view.LegendHidden = true;
            view.LevelsHidden = true;

            DisplayMetrics metrics = this.Resources.DisplayMetrics;
            int width = metrics.WidthPixels;
            float pixels = (int)(this.Resources.DisplayMetrics.Density * 60 * 1.3);
            width -= (int)pixels;

            view.BarOffset = 10;
            int barscount = Helper.maxBars;
            view.BarWidth = (width - 10 * barscount) / barscount;
        }

        /// <summary>
        /// Divides by display density, so 150 px at density 3 gives 50.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            return (int)(pixelValue / this.Resources.DisplayMetrics.Density);
        }
               
        /// <summary>
        /// Loads one ad request into the AdView from the Main layout.
        /// </summary>
        protected void ShowAds()
        {
            adView = this.FindViewById<AdView>(Resource.Id.ad);

            AdRequest request = new AdRequest();

            adView.LoadAd(request);
        }
    } 
}
