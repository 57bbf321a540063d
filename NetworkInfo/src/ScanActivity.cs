/*
 * Lists nearby networks from NetworkData's scan cache, one row per scan, sorted from strongest to
 * weakest signal and refreshed every second. CopyData rebuilds the shared NetworkItem list that
 * NetworkAdapter reads, then notifies the ListView. The timer posts CopyData to the UI thread,
 * where MainActivity also rebuilds the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Net.Wifi;
using System.Timers;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace com.beldania
{
    [Activity]
    public class ScanActivity : Activity
    {
        ListView _mainList = null;
        Timer _dataTimer;
        NetworkAdapter _adapter;
        List<NetworkItem> list;

        public ScanActivity()
            : base()
        {

        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.scan_layout);

            _mainList = FindViewById<ListView>(Resource.Id.list);

            list = new List<NetworkItem>();
            // The adapter holds this same list object, so CopyData must change it in place rather
            // than assign a new list.
            _adapter = new NetworkAdapter(this, list);
            _mainList.Adapter = _adapter;

            _dataTimer = new Timer(1000);
            _dataTimer.Start();
            _dataTimer.Elapsed += onUpdateData;


            // First fill; the timer started above brings the later refreshes.
            CopyData();
        }

        protected void CopyData()
        {
            // Any failure, such as a null cache, is swallowed and leaves the list partly rebuilt
            // and the adapter not notified.
            try
            {
                list.Clear();

                int index = 0;

                // ToList takes a snapshot of the cache.
                foreach (ScanResult network in NetworkData.Scans.ToList())
                {
                    // ScanResult.Level is in dBm, so −65 gives quality 70 and icon 2.
                    int force = Helper.dBmToQuality(network.Level);
                    // Icon numbers run from 1 (quality 75 and up) to 5 (under 10), matching
                    // NetworkAdapter's drawables.
                    int imgIndex = 0;

                    //0 y 5 (5 peor)
                    if (force < 10)           
                        imgIndex = 5;
                    else if (force < 20)
                        imgIndex = 4;
                    else if (force < 45)
                        imgIndex = 3;
                    else if (force < 75)
                        imgIndex = 2;                            
                    else       
                        imgIndex = 1;

                    var secString = this.Resources.GetString(Resource.String.Security);
                    var noneText = this.Resources.GetString(Resource.String.None);
                    // The title reads "SSID (70 %)", and index records scan order as the item's
                    // Position.
                    NetworkItem nItem = new NetworkItem(index, force, imgIndex, string.Format("{0} ({1} %)", network.Ssid, force), Helper.GetSecurity(noneText, secString, network));


                    list.Add(nItem);
                    index++;
                }


                // The sorted result is copied back element by element so the adapter keeps the
                // same list object. OrderByDescending is stable, so equal qualities keep scan
                // order.
                var orderedList = list.OrderByDescending(p => p.Force).ToList();
                for (int i = 0; i < orderedList.Count; i++)
                {
                    list[i] = orderedList[i];
                }

                _adapter.NotifyDataSetChanged();
            }
            catch { }            
        }


        /// <summary>
        /// Runs on a timer thread and posts CopyData to the UI thread.
        /// </summary>
        private void onUpdateData(Object sender, EventArgs e)
        {
            try
            {
                this.RunOnUiThread(() =>
                {
                    CopyData();
                    return;
                });
            }
            catch { }
        }

        protected override void OnDestroy()
        {
            _dataTimer.Dispose();
            base.OnDestroy();
        }
      
    }
}
