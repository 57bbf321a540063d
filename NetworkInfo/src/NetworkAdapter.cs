/*
 * Feeds ScanActivity's ListView from a list of NetworkItem rows. Each row has a title, a second
 * line and a signal icon number. The adapter keeps the caller's list object itself. ScanActivity
 * therefore edits that list in place and calls NotifyDataSetChanged to redraw.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.App;
using Android.Views;

namespace com.beldania
{
    public class NetworkAdapter : BaseAdapter
    {
        List<NetworkItem> _networks;
        Activity _activity;

        /// <summary>
        /// Hold the views of whichever row GetView filled last; every call reassigns them.
        /// </summary>
        TextView _line;
        TextView _title;
        ImageView _image;

        public NetworkAdapter(Activity activity, List<NetworkItem> listResults)
        {
            _activity = activity;
            _networks = listResults;
        }

        public override int Count
        {
            get { return _networks.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Reuses a recycled row when the ListView passes one, otherwise inflates the row
            // layout.
            var view = convertView ?? _activity.LayoutInflater.Inflate(Resource.Layout.simplerow, parent, false);

            NetworkItem item = _networks[position];

            _title = view.FindViewById<TextView>(Resource.Id.Title);
            _line = view.FindViewById<TextView>(Resource.Id.secondLine);
            _image = view.FindViewById<ImageView>(Resource.Id.icon);

            // ImageIndex 1 to 5 picks one of five drawables. ScanActivity uses 1 for the strongest
            // signal and 5 for the weakest, and any other value sets no image.
            _title.Text = item.Title;
            _line.Text = item.Line;

            //1,2,3,4,5
            if (item.ImageIndex == 1)
                _image.SetImageResource(Resource.Drawable.uno);
            else if (item.ImageIndex == 2)
                _image.SetImageResource(Resource.Drawable.dos);
            else if (item.ImageIndex == 3)
                _image.SetImageResource(Resource.Drawable.tres);
            else if (item.ImageIndex == 4)
                _image.SetImageResource(Resource.Drawable.cuatro);
            else if (item.ImageIndex == 5)
                _image.SetImageResource(Resource.Drawable.cinco);

            return view;
        }

        /// <summary>
        /// Returns no item object; row data is reached through the list and GetItemId.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        /// <summary>
        /// Returns the item's Position, which ScanActivity sets to scan order before sorting, so
        /// ids differ from row positions.
        /// </summary>
        public override long GetItemId(int position)
        {
            return _networks[position].Position;
        }
    }

    /// <summary>
    /// One list row. Force holds the signal quality percentage that ScanActivity sorts by.
    /// </summary>
    public class NetworkItem
    {
        public NetworkItem(int position, int force, int imageIndex, string title, string line)
        {
            this.Title = title;
            this.Line = line;
            this.Position = position;
            this.ImageIndex = imageIndex;
            this.Force = force;
        }

        public string Title { get; set; }

        public string Line { get; set; }

        public int Position { get; set; }

        public int ImageIndex { get; set; }

        public int Force { get; set; }
    }
}
