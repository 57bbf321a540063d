/*
 * Downloads every photo of one car, saves each to the app's personal folder and decodes it into a
 * bitmap for a swipeable gallery. OnCreate loads the car by the "CarID" extra and starts
 * downloadAsync, which works through the photo URLs one at a time. Each decoded bitmap is added to
 * a list that the ImageAdapter holds by reference, so the first image creates the adapter and
 * later ones only trigger a refresh. Google Analytics tracks the screen from OnStart to OnStop.
 */
using System;
using System.Linq;

using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Net;
using Android.Runtime;
using Android.Views;
using System.Net;
using TorriRel.BL.Managers;
using TorriRel.BL;
using System.Collections.Generic;
using TorriRel.Adapters;
using Android.Widget;
using System.IO;
using Android.Util;
using Google.Analytics.Tracking;
using System.Threading.Tasks;

namespace TorriRel
{
	[Activity (Label = "CarGalleryScreen")]			
	public class CarGalleryScreen : Activity
	{
		protected Car car;
		protected int position = 0;
		protected ProgressBar progress;
		protected ImageAdapter imageAdapter;
		/// <summary>
		/// The ImageAdapter holds this same list instance, so bitmaps added here appear in the
		/// gallery after NotifyDataSetChanged.
		/// </summary>
		protected List<Bitmap> downloadedImage = new List<Bitmap>();

		protected Gallery mGallery;
		
		private async Task downloadAsync ()
		{
			// Starts from an empty list so a repeat run does not append to earlier bitmaps.
			if (downloadedImage != null)
				downloadedImage.Clear ();

			var client = new WebClient ();
			var outMetrics = Resources.DisplayMetrics;

			// The screen's pixel size goes to the adapter, which uses the width as each image's
			// display width.
			int width = outMetrics.WidthPixels;
			int height = outMetrics.HeightPixels;
		
		
			for (int i = 0; i < car.PhotosFullURLs.Count; i++) {
				//Probably not a good idea to download data directly from the internet without using a background service. Such a service can then return the Bitmap stream to the ImageView,
				//but in this example this works
				System.Uri url = new System.Uri (car.PhotosFullURLs [i]);
				byte[] bitmapData = null;

				// A failed download is logged and its URL skipped, so the gallery shows only the
				// photos that arrived; with three URLs and the second failing, the list ends with
				// two bitmaps.
				try {
					bitmapData = await client.DownloadDataTaskAsync (url);
				} catch (Exception ex) {
					Console.WriteLine (ex.ToString ());

				}

				if (bitmapData == null)
					continue;

				string dir = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);


				// Files are named by URL index, and FileMode.Create overwrites any file of that
				// name left by an earlier run.
				string fileName = "downloaded" + i + ".png";

				string filePath = System.IO.Path.Combine (dir, fileName);
				using (var stream = new FileStream (filePath, FileMode.Create)) {

					await stream.WriteAsync (bitmapData, 0, bitmapData.Length);
				}

				Bitmap mBitmap;
				var options = new BitmapFactory.Options ();
				// With InJustDecodeBounds set, the first decode only reads the image size into
				// options and builds no pixels; clearing the flag lets the second decode build the
				// full bitmap.
				options.InJustDecodeBounds = true;
				await BitmapFactory.DecodeFileAsync (filePath, options);
				options.InJustDecodeBounds = false;

				mBitmap = await BitmapFactory.DecodeFileAsync (filePath, options);
				Console.WriteLine ("Loaded!");

				downloadedImage.Add (mBitmap);

				// The adapter is created and attached on the first successful image; later images
				// only need a refresh because the list is shared.
				if (imageAdapter == null) {
					imageAdapter = new ImageAdapter (this, downloadedImage, width, height);
					mGallery.Adapter = imageAdapter;
				} else {

					imageAdapter.NotifyDataSetChanged ();

				}
				// Hidden as soon as one image is ready, not after the whole loop.
				progress.Visibility = ViewStates.Gone;
			}
		}
		
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.CarGalleryScreen); 
		
			position = Intent.GetIntExtra ("Picture", 1);

			int id = Intent.Extras.GetInt ("CarID", -1);

			car = CarManager.GetCarFullDetailsCDS (id);
			try{
			downloadAsync ().ContinueWith (t => { if (t.IsFaulted) Finish (); }, TaskScheduler.FromCurrentSynchronizationContext ());
				}catch{
				Finish();
				}
			mGallery = FindViewById<Gallery> (Resource.Id.GalleryWidget);
			progress = FindViewById<ProgressBar> (Resource.Id.ProgressBar);

			

		}

		protected override void OnStart ()
		{
			base.OnStart ();
			// Starts this screen's analytics session and sets hits to be sent every 5 seconds;
			// OnStop ends the session.
			EasyTracker.GetInstance (this).ActivityStart (this);
			GAServiceManager.Instance.SetLocalDispatchPeriod (5);
		}

		protected override void OnStop ()
		{
			base.OnStop ();
			EasyTracker.GetInstance (this).ActivityStop (this);
		}
	}
}
