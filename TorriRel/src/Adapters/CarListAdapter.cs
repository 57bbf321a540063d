/*
 * Feeds a ListView with one row per Car and supports the list's fast-scroll index. The constructor
 * walks the car list once and records, for each distinct Index value, the position where it first
 * appears. It then builds the section labels twice: as .NET strings for lookup and as Java strings
 * for Android. GetView fills four text fields of a recycled or newly inflated row.
 * GetPositionForSection turns a section number back into a list position through the same map.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using TorriRel.BL;
using TorriRel.BL.Managers;
using Java.Lang;
using String = System.String;
using TorriRel.Androids.Screens;

namespace TorriRel.Adapters
{
    public class CarListAdapter : BaseAdapter<Car>, ISectionIndexer
    {
        protected Activity context;
        protected IList<Car> cars = new List<Car>();
        private String[] sections;
        private Java.Lang.Object[] sectionsO;
        /// <summary>
        /// Maps each distinct Car.Index to the position of its first car. sections and sectionsO
        /// hold the same keys in the dictionary's key order, so one section number indexes all
        /// three consistently.
        /// </summary>
        private Dictionary<string, int> alphaIndexer;


        public CarListAdapter(Activity context, IList<Car> cars) : base()
        {
            this.context = context;
            this.cars = cars;
            alphaIndexer = new Dictionary<string, int>();
            int count = cars.Count;
            // Only the first occurrence of a key is kept. With Index values A, A, B the map
            // becomes {A: 0, B: 2} and the sections are A and B.
            for (int i = 0; i < count; i++)
            {
                String val = cars[i].Index;
                if (alphaIndexer.ContainsKey(val))
                {
                    continue;
                }
                else
                {
                    alphaIndexer.Add(val, i);
                }
            }
            sections = new String[alphaIndexer.Keys.Count];
            alphaIndexer.Keys.CopyTo(sections, 0);
            sectionsO = new Java.Lang.Object[sections.Length];
            for (int i = 0; i < sections.Length; i++)
            {
                // Android's section indexer works with Java objects, so each key is wrapped as a
                // Java string once here rather than on every GetSections call.
                sectionsO[i] = new Java.Lang.String(sections[i]);
            }
        }

        public override Car this[int position]
        {
            get { return cars[position]; }
        }

        public override int Count
        {
            get { return cars.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            // Reuses the recycled row when Android supplies one. Otherwise it inflates listItem
            // without attaching it to the parent, because the ListView attaches returned rows
            // itself.
            var view = (convertView ?? context.LayoutInflater.
            Inflate(Resource.Layout.listItem, parent, false)) as LinearLayout;

            Typeface tf = Typeface.CreateFromAsset(context.Assets, "fonts/ProximaNova-Regular.otf");
            // The current culture's region name decides below whether a price is shown.
            var selectedCountry = RegionInfo.CurrentRegion.ToString();

            TextView textBox1 = view.FindViewById<TextView>(Resource.Id.textView1);
            TextView textBox2 = view.FindViewById<TextView>(Resource.Id.textView2);
            TextView textBox3 = view.FindViewById<TextView>(Resource.Id.textView3);
            TextView textBox4 = view.FindViewById<TextView>(Resource.Id.textView4);

            textBox1.SetTypeface(tf, TypefaceStyle.Normal);
            textBox2.SetTypeface(tf, TypefaceStyle.Normal);
            textBox3.SetTypeface(tf, TypefaceStyle.Normal);
            textBox4.SetTypeface(tf, TypefaceStyle.Normal);

            Resources resource = context.Resources;
            String priceCurrency = resource.GetString(Resource.String.priceCurrency);

            if (cars != null)
            {
                Car c = cars[position];

                string carModel = "";
                string versionName = "";
                String priceString = "";
                string year = "";

                if (c.VersionGeneralFull != null)
                {
                    versionName = c.VersionGeneralFull.Name;
                }

                if (c.MakeFull != null)
                {
                    // ModelFull is read only inside this check, so a car without MakeFull shows an
                    // empty first line.
                    carModel = c.MakeFull.Makename + " " + c.ModelFull.Modelname;
                }
                
                // The engine text is prefixed with a single space before it is shown in the second
                // field.
                string engine = " " + c.Engine;

                // A price is shown only when the current region is PL: the number, a space, then
                // the priceCurrency resource, so a price of 45000 becomes "45000 " followed by the
                // currency text. In any other region the third field is blank.
                if (selectedCountry == "PL") // if statement can be changed to any country
                {
                    priceString = c.Price.ToString() + " " + priceCurrency;
                }
                else
                {
                    priceString = "";
                }

                // A year of zero counts as unknown and leaves the fourth field empty.
                if (c.Year != 0)
                {
                    year = c.Year.ToString();
                }

                textBox1.SetText(carModel, TextView.BufferType.Normal);
                textBox2.SetText(engine, TextView.BufferType.Normal);
                textBox3.SetText(priceString, TextView.BufferType.Normal);
                textBox4.SetText(year, TextView.BufferType.Normal);

            }
            else
            {
                Android.Util.Log.Info("CarListAdapter.cs","Object Cars is NULL!!");
            }

            return view;
        }
        //This is the automatic alphabet scrolling
        public int GetPositionForSection(int section)
        {
            // Traced with the map above, section 1 is B and yields position 2. A section number
            // outside the sections array throws.
            return alphaIndexer[sections[section]];
        }

        public int GetSectionForPosition(int position)
        {
            return 1;
        }

        public Java.Lang.Object[] GetSections()
        {
            return sectionsO;
        }
    }
}
