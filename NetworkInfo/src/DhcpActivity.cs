/*
 * Shows the DHCP server, gateway, two DNS servers and the address handed out by DHCP, refreshed
 * every half second. The values come from NetworkData, which MainActivity's timer fills from
 * WifiManager.DhcpInfo. Each value is an int that is converted to dotted IPv4 text.
 */
using System;
using Android.App;
using System.Timers;
using Android.OS;
using Android.Widget;

namespace com.beldania
{
    [Activity]
    public class DhcpActivity : Activity
    {
        Timer _dataTimer;

        TextView _dhcpServer;
        TextView _gateway;
        TextView _dns1;
        TextView _dns2;
        TextView _dhcpId;

        public DhcpActivity()
            : base()
        {

        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.dhcp_layout);

            InitializeControls();
            InnerUpdate();
            _dataTimer = new Timer(500);
            _dataTimer.Start();
            _dataTimer.Elapsed += onUpdateData;
        }

        protected void InitializeControls()
        {
            _dhcpServer = FindViewById<TextView>(Resource.Id.rDhcpServer);
            _gateway = FindViewById<TextView>(Resource.Id.rGateway);
            _dns1 = FindViewById<TextView>(Resource.Id.rDNS1);
            _dns2 = FindViewById<TextView>(Resource.Id.rDNS2);
            _dhcpId = FindViewById<TextView>(Resource.Id.rDHCPId);
        }


        /// <summary>
        /// A value of 0, which NetworkData holds before the first tick, is shown as 0.0.0.0.
        /// </summary>
        private void InnerUpdate()
        {
            _dhcpServer.Text = Android.Text.Format.Formatter.FormatIpAddress(NetworkData.dhcpServer);
            _gateway.Text = Android.Text.Format.Formatter.FormatIpAddress(NetworkData.gateway);
            _dns1.Text = Android.Text.Format.Formatter.FormatIpAddress(NetworkData.dns1);
            _dns2.Text = Android.Text.Format.Formatter.FormatIpAddress(NetworkData.dns2);
            // dhcpId holds DhcpInfo.IpAddress, the device's own address from the lease.
            _dhcpId.Text = Android.Text.Format.Formatter.FormatIpAddress(NetworkData.dhcpId);
        }

        /// <summary>
        /// Timer callbacks arrive off the UI thread, so the refresh is posted to it; errors raised
        /// while posting are ignored.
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
