/*
 * Shows the current connection's SSID, signal quality, IP address, MAC, link speed and channel.
 * The values come from NetworkData, which MainActivity's timer writes, and refresh every half
 * second. OnCreate also rebuilds ChannelHelper's channel table, which GetBestFitChannel and
 * ChannelsActivity read.
 */
using System;
using Android.App;
using System.Timers;
using Android.OS;
using Android.Widget;

namespace com.beldania
{
    [Activity]
    public class DataActivity : Activity
    {
        TextView _name;
        TextView _force;
        TextView _ip;
        TextView _mac;
        TextView _linkSpeed;
        TextView _channel;

        Timer _dataTimer;

        public DataActivity()
            : base()
        {

        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.data_layout);

            // Must run before InnerUpdate, because GetBestFitChannel walks ChannelHelper._list.
            ChannelHelper.Initializer();

            InitializeControls();
            InnerUpdate();
            _dataTimer = new Timer(500);
            _dataTimer.Start();
            _dataTimer.Elapsed += onUpdateData;
        }

        protected void InitializeControls()
        {
            _name = FindViewById<TextView>(Resource.Id.rName);
            _force = FindViewById<TextView>(Resource.Id.rForce);
            _ip = FindViewById<TextView>(Resource.Id.rIP);
            _mac = FindViewById<TextView>(Resource.Id.rMAC);
            _linkSpeed = FindViewById<TextView>(Resource.Id.rLink);
            _channel = FindViewById<TextView>(Resource.Id.rChannel);
        }


        private void InnerUpdate()
        {
            _name.Text = NetworkData.ssid;
            // Quality is the RSSI mapped to 0–100, so −70 dBm shows as "60 % ".
            _force.Text = string.Format("{0} % ", Helper.dBmToQuality(NetworkData.Rssi));
            // ipaddr is the int from WifiInfo; FormatIpAddress renders it as dotted IPv4 text.
            _ip.Text = Android.Text.Format.Formatter.FormatIpAddress(NetworkData.ipaddr);
            _mac.Text = NetworkData.mac;
            _linkSpeed.Text = NetworkData.LinkSpeed + " Mbps";

            // The channel is shown 1-based. -1 means no scan matched the current SSID and is shown
            // as "-".
            int index = NetworkData.GetBestFitChannel();

            if (index == -1)
                _channel.Text = "-";
            else
                _channel.Text = (index + 1).ToString();
        }

        /// <summary>
        /// Runs on a timer thread and only posts the refresh to the UI thread, where the TextViews
        /// are updated.
        /// </summary>
        private void onUpdateData(Object sender, EventArgs e)
        {
            try
            {
                this.RunOnUiThread(() =>
                {
                    InnerUpdate();
                    return;
                });
            }
            catch { }
        }      

        protected override void OnDestroy()
        {
            // Stops further ticks once the tab activity goes away.
            _dataTimer.Dispose();
            base.OnDestroy();
        }

    }
}
