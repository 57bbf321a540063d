/*
 * Shows a 14-bar chart of how many scanned networks fall on each channel, refreshed once a second.
 * OnCreate sizes the chart, binds an empty BindingList to it and fills it once. A timer then posts
 * InnerUpdate to the UI thread. InnerUpdate counts NetworkData scans per channel through
 * ChannelHelper, colors each bar with GetChannelColor and marks the channel from
 * NetworkData.GetBestFitChannel with an asterisk. It needs ChannelHelper's table to be filled,
 * which DataActivity.OnCreate does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using System.Timers;
using BarChart;

using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Net.Wifi;

namespace com.beldania
{
    [Activity]
    public class ChannelsActivity : Activity
    {
        private Timer _dataTimer;

        private BarChartView _chart;
        private System.ComponentModel.BindingList<BarModel> _dataSource;

        public ChannelsActivity()
            : base()
        {

        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.channels);

            InitializeControls();
            ConfigureChart(_chart, 14);

            _dataSource = new System.ComponentModel.BindingList<BarModel>();

            _chart.ItemsSource = _dataSource;           

            InnerUpdate();

            // The first refresh comes from the InnerUpdate call above. The timer fires on a thread
            // pool thread, so onUpdateData must marshal back to the UI thread.
            _dataTimer = new Timer(1000);
            _dataTimer.Elapsed += onUpdateData;
            _dataTimer.Start();
        }

        protected void InitializeControls()
        {
            _chart = FindViewById<BarChartView>(Resource.Id.barChartChannels);           
        }


        protected void ConfigureChart(BarChartView view, int power)
        {
            view.GridHidden = false;
            view.LegendHidden = false;

            view.LevelsHidden = false;
            view.AutoLevelsEnabled = true;

            DisplayMetrics metrics = this.Resources.DisplayMetrics;           
            int width = metrics.WidthPixels;
            // Removes density × 78 px from the screen width and splits the rest among 14 bars with
            // 10 px gaps. For example, a 1080 px screen at density 3 loses 234 px, so each bar
            // gets (846 − 140) / 14 = 50 px.
            float pixels = (int)(this.Resources.DisplayMetrics.Density * 60 * 1.3);
            width -= (int)pixels;

            view.BarOffset = 10;
            int barscount = 14;
            view.BarWidth = (width - 10 * barscount) / barscount;
        }

        protected List<int> GetChannelsForNetwork(ScanResult network)
        {
            List<Channel> channels = ChannelHelper.GetChannelForFrec(network.Frequency);

            List<int> result = new List<int>();

            foreach (Channel c in channels)
            {
                result.Add(c.Index);
            }

            return result;
        }

        /// <summary>
        /// channel is a 0-based list position. A network counts on every channel whose band holds
        /// its frequency, so one access point adds to several neighbouring bars.
        /// </summary>
        protected int NumberOfNetworksPerChannel(int channel)
        {
            var scanResults = NetworkData.Scans.ToList();

            Channel c = ChannelHelper.GetChannel(channel);
            int number = 0;

            if (c != null)
            {
                foreach (ScanResult network in scanResults)
                {
                    if (scanResults != null && c.ContainsFrec(network.Frequency))
                    {
                        number++;
                    }
                }
            }


            return number;
        }


        /// <summary>
        /// The first pass turns counts into bar values and tracks the largest; the second pass
        /// builds the bars. Clearing the bound list first keeps exactly 14 items after each
        /// refresh.
        /// </summary>
        private void InnerUpdate()
        {
            _dataSource.Clear();

            int valueMax = 0;
            List<float> values = new List<float>();

            for (int i = 0; i < 14; i++)
            {
                int number = NumberOfNetworksPerChannel(i);
                float val = number * ChannelHelper.W_CHANNEL;

                // An empty channel gets the value 1 instead of 0.
                if (val == 0)
                    val = 1;

                // valueMax is truncated to int. For example, three networks give 5.25, so valueMax
                // becomes 5.
                if (val > valueMax)
                    valueMax = (int)val;

                values.Add(val);
            }


            for (int i = 0; i < 14; i++)
            {
                string caption = string.Empty;

                // GetBestFitChannel returns a 0-based position or -1, so it compares directly with
                // i, and -1 marks no bar.
                if (i == NetworkData.GetBestFitChannel())
                    caption = "*";

                BarModel b = new BarModel
                {
                    Value = values[i],
                    Color = ChannelHelper.GetChannelColor(values, i),

                    Legend = (i + 1).ToString(),
                    ValueCaptionHidden = false,
                    ValueCaption = caption
                };

                _dataSource.Add(b);
            }

            _chart.MinimumValue = 0;
            // The scale never drops below 10. Up to five networks on one channel (8.75) still
            // leave the top at 10.
            _chart.MaximumValue = valueMax <= 10 ? 10 : valueMax;

            _chart.ItemsSource = _dataSource;

            return;            
        }


        /// <summary>
        /// Exceptions raised while posting are swallowed. Exceptions inside InnerUpdate happen
        /// later on the UI thread and are not caught here.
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
            // Stops the one-second refresh when the tab activity is destroyed.
            _dataTimer.Dispose();
            base.OnDestroy();
        }
    }
}
