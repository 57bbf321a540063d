/*
 * Shows the saved favorites, or an empty-state layout when there are none. OnCreate reads all
 * favorites from FavoritesManager once, and the layout it chooses decides whether the list view
 * and adapter exist. hasFavorites records that choice for OnPause. OnStart and OnStop pair the
 * analytics tracker's start and stop calls for this activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Content.PM;
using TorriRel.BL.Managers;
using TorriRel.BL;
using TorriRel.Adapters;
using Android.Runtime;
using Java.Lang;
using Google.Analytics.Tracking;
using Android.Graphics;

namespace TorriRel.Androids.Screens
{
    [Android.App.Activity(Label = "Favorites", ScreenOrientation = ScreenOrientation.Portrait)]
    public class FavoritesScreen : Activity
    {
        protected FavoritesCarListAdapter favoritesCarListAdapter;
        protected System.Collections.Generic.IList<Favorite> favorites;
        protected System.Collections.Generic.IList<Session> sessions;
        protected Android.Widget.ListView favoritesListView;
        /// <summary>
        /// Set to 1 only in the non-empty branch. While it is 0, favoritesListView was never
        /// assigned, and OnPause must not touch it.
        /// </summary>
        protected int hasFavorites;
        /// <summary>
        /// Stays -1 until the first pause; after that it holds 0 or a list position.
        /// </summary>
        int lastScrollY = -1;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            favorites = FavoritesManager.GetFavorites();
            Typeface tf = Typeface.CreateFromAsset(Assets, "fonts/ProximaNova-Regular.otf"); 

            if (favorites.Count > 0)
            {
                SetContentView(Resource.Layout.favorites_list);             
                favoritesListView = FindViewById<ListView>(Resource.Id.listView1);

                favoritesCarListAdapter = new FavoritesCarListAdapter(this, favorites);
                favoritesListView.Adapter = favoritesCarListAdapter;

                ImageButton deleteButton=FindViewById<ImageButton>(Resource.Id.closeButton);

                hasFavorites = 1;

                if (favoritesListView != null)
                {
                    // Opens the details screen for the tapped car. The ID comes from the adapter,
                    // whose row order matches the list positions.
                    favoritesListView.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
                    {
                        Intent myIntent = new Intent(this, typeof(CarDetailsScreen));
                        myIntent.PutExtra("CarID", favoritesCarListAdapter[e.Position].ID);
                        StartActivity(myIntent);
                    };
                }
            }
            else
            {
                SetContentView(Resource.Layout.favorites_empty);
                TextView noFavTextView = FindViewById<TextView>(Resource.Id.noFav);

                noFavTextView.SetTypeface(tf, TypefaceStyle.Normal);  
             }

            // Looked up after either SetContentView, so both the list layout and the empty layout
            // are expected to contain titleText and backButton.
            TextView titleText = FindViewById<TextView>(Resource.Id.titleText);
            titleText.SetTypeface(tf, TypefaceStyle.Normal); 

            ImageButton backButton = FindViewById<ImageButton>(Resource.Id.backButton);

            backButton.Click += (object sender, EventArgs e) =>
            {
                Finish();
            };
        }

        protected override void OnPause()
        {
            
            base.OnPause();

            if (hasFavorites==1)
            {
                // Near the top of the list the value is 0. Otherwise it is the midpoint of the
                // visible range: first 10 and last 17 give (10 + 17) / 2 = 13 in integer division.
                if (favoritesListView.FirstVisiblePosition < 5)
                {
                    lastScrollY = 0;
                }
                else
                {
                    lastScrollY = (favoritesListView.FirstVisiblePosition + favoritesListView.LastVisiblePosition) / 2;
                }
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnStart()
        {
            base.OnStart();

            EasyTracker.GetInstance(this).ActivityStart(this);

            // Sets the analytics local dispatch period to 5 each time the activity starts.
            GAServiceManager.Instance.SetLocalDispatchPeriod(5);
        }

        protected override void OnStop()
        {
            base.OnStop();

            EasyTracker.GetInstance(this).ActivityStop(this);
        }
    }
}
