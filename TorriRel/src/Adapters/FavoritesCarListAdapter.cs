/*
 * Lists the user's saved favorite cars, each row with a photo, a name, the engine and, in region
 * PL, a price. The constructor parses every Favorite's SessionKey as an integer car ID and loads
 * full car details through CarManager, so rows keeps the order of the favorites passed in. GetView
 * builds a fresh row for each position and wires two handlers. Tapping the row opens
 * CarDetailsScreen with the car's ID. The close button shows a popup, drops the row from the list
 * and removes the stored favorite through FavoritesManager.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TorriRel.BL.Managers;
using TorriRel.BL;
using TorriRel.Androids.Screens;
using Java.Lang;
using Java.Util;
using String = System.String; 

namespace TorriRel.Adapters
{
	public class FavoritesCarListAdapter : BaseAdapter<Car>
	{
		protected Activity context;
		/// <summary>
		/// Owned by the adapter and shrunk in place when a favorite is deleted. Count and the
		/// indexer read it directly, so they reflect deletions at once.
		/// </summary>
		private readonly IList<Car> rows;
        protected bool isFavorite;
        protected String line3;
        /// <summary>
        /// Loaded once in the constructor and shared by every row and popup, rather than created
        /// again on each GetView call.
        /// </summary>
        protected Typeface tf;

		public FavoritesCarListAdapter(Activity context, IList<Favorite> favorites) : base()
		{
			this.context = context;
            tf = Typeface.CreateFromAsset(context.Assets, "fonts/ProximaNova-Regular.otf");

			List<String> favoritesString = new List<String>();
			foreach (var fav in favorites)
				favoritesString.Add(fav.SessionKey);
			rows = new List<Car>();
			foreach (var fav in favorites) {
				// A SessionKey that is not an integer makes int.Parse throw here, so construction
				// fails for the whole list.
				Car c = CarManager.GetCarFullDetailsCDS(int.Parse(fav.SessionKey));
				rows.Add(c);
			}
		}

		public override Car this[int position]
		{
			get { return rows[position]; }
		}

		public override int Count
		{
			get { return rows.Count; }
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			Car currentCar = rows[position];
            
			View view = null;

            // Inflates a new row on every call instead of reusing convertView, so the Click
            // handlers added below always land on a fresh view.
            view = context.LayoutInflater.Inflate(Resource.Layout.favorites_row, null);

            Resources resource = context.Resources;
            String priceCurrency = resource.GetString(Resource.String.priceCurrency);
            String selectedCountry = RegionInfo.CurrentRegion.ToString();

            TextView textBox1 = view.FindViewById<TextView>(Resource.Id.textView1);
            TextView textBox2 = view.FindViewById<TextView>(Resource.Id.textView2);
            TextView textBox3 = view.FindViewById<TextView>(Resource.Id.textView3);

            textBox1.SetTypeface(tf, TypefaceStyle.Normal);
            textBox2.SetTypeface(tf, TypefaceStyle.Normal);
            textBox3.SetTypeface(tf, TypefaceStyle.Normal);       

            ImageView carImage = view.FindViewById<ImageView>(Resource.Id.carImage);

            // Only the first photo URL is used, with the generic car image as the fallback
            // drawable. Any exception from the helper, including an empty URL list, is swallowed
            // so the row still shows its text.
            if (currentCar.PhotosFullURLs!=null)
            {
                try
                {
                    UrlimageViewHelper.ExtensionMethods.SetUrlDrawable(carImage, currentCar.PhotosFullURLs[0], Resource.Drawable.generic_car_image);
                }
                catch
                {
                }
            }

            string versionName = "";

            if (currentCar.VersionGeneralFull != null)
            {
                versionName = currentCar.VersionGeneralFull.Name;
            }

            string carModel = "";

            if (currentCar.MakeFull != null)
            {
                // Unlike the main car list, the version name is appended here: make, model and
                // version are joined by single spaces.
                carModel = currentCar.MakeFull.Makename + " " + currentCar.ModelFull.Modelname + " " + versionName;
            }

            string engine = currentCar.Engine;

            // line3 is an instance field that is overwritten on each call; it holds the price text
            // only until the third text box is set.
            if (selectedCountry == "PL") // if statement can be changed to any country
            {
                this.line3 = currentCar.Price.ToString() + " " + priceCurrency;
            }
            else
            {
                this.line3 = "";
            }

            textBox1.SetText(carModel, TextView.BufferType.Normal);
            textBox2.SetText(engine, TextView.BufferType.Normal);
            textBox3.SetText(line3, TextView.BufferType.Normal);

            view.Click += (object sender, EventArgs args) => {
                Intent myIntent = new Intent(context, typeof(CarDetailsScreen));
                myIntent.PutExtra("CarID", currentCar.ID);
                context.StartActivity(myIntent);
            };

            ImageButton closeButton = view.FindViewById<ImageButton>(Resource.Id.closeButton);

            // Show does not wait for the user. The row removal, the list refresh and the removal
            // of the stored favorite below all run as soon as the close button is tapped; the
            // popup button only dismisses the popup.
            closeButton.Click += (object sender, EventArgs args) => {
               Dialog builder= new Dialog(context);
               builder.RequestWindowFeature((int)WindowFeatures.NoTitle);
               builder.SetContentView(Resource.Layout.popup_windowdodelete);

               var textBoxFav = builder.FindViewById<TextView>(Resource.Id.popuptextView);
               textBoxFav.Text = context.GetString(Resource.String.delInFav);
               textBoxFav.SetTypeface(tf, TypefaceStyle.Normal);

               View button = builder.FindViewById(Resource.Id.popupButton);

               button.Click += (object c, EventArgs d) => {
                   builder.Dismiss();
               };
                builder.Show();

                // position is the value captured when this row was built. NotifyDataSetChanged
                // makes the ListView call GetView again, so the remaining rows get new handlers
                // with their current positions.
                rows.RemoveAt(position);
                this.NotifyDataSetChanged();

                FavoritesManager.RemoveFavoriteSession(currentCar.ID.ToString());
            };     
                
            return view;
		}
	}

}
