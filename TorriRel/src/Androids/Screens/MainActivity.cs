/*
 * Posts a car's make, model, engine, price and first photo to the user's Facebook feed after the
 * user signs in. OnCreate loads the car by the "CarID" extra and opens the web-view login screen
 * for a result. OnActivityResult builds a client from the returned access token, checks it with a
 * request for "me", and posts only if that request succeeds. The screen closes as soon as login
 * returns, while the check and the post go on in the background.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Facebook;
using BugSense;

using Android.Content.PM;
using TorriRel.BL.Managers;
using TorriRel.BL;
using Google.Analytics.Tracking;

namespace TorriRel.Androids.Screens
{
	[Activity (Label = "Facebook", ScreenOrientation = ScreenOrientation.Portrait)]
	public class MainActivity : Activity
	{
		private const string AppId = "YOUR_FACEBOOK_APP_ID";
		private const string ExtendedPermissions = "user_about_me,read_stream,publish_stream";

		private FacebookClient fb;
		private string accessToken;
		/// <summary>
		/// Set only after the "me" request succeeds, and it gates HandlePostHiToWall.
		/// </summary>
		private bool isLoggedIn;
		private Car car;
		private string currency;
		private int id;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			currency = Resources.GetString (Resource.String.currency);

			id = Intent.Extras.GetInt ("CarID", -1);
			car = CarManager.GetCarFullDetailsCDS (id);

			var intent = new Intent (this, typeof(FBWebViewAuthActivity));
			// NoHistory keeps the login screen off the back stack once the user leaves it.
			intent.SetFlags (ActivityFlags.NoHistory);
			intent.PutExtra ("AppId", AppId);
			intent.PutExtra ("ExtendedPermissions", ExtendedPermissions);
			StartActivityForResult (intent, 0);
		}

		public override void OnBackPressed ()
		{
			Finish ();
		}

		private void HandlePostHiToWall ()
		{
			if (isLoggedIn) {
				// The price is followed by the localized currency string, and the picture is the
				// first photo URL, so the car needs at least one photo.
				var parameters = new {
					name = car.MakeFull.Makename + " " + car.ModelFull.Modelname,
					caption = car.Engine,
					description = car.Price.ToString () + " " + currency,
					picture = car.PhotosFullURLs [0]
				};
				fb.PostTaskAsync ("me/feed", parameters);
			}
		}

		protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);

			switch (resultCode) {
			case Result.Ok:
				accessToken = data.GetStringExtra ("AccessToken");
				string userId = data.GetStringExtra ("UserId");
				string error = data.GetStringExtra ("Exception");

				fb = new FacebookClient (accessToken);

				// The check runs from a new thread and the post from its continuation, so neither
				// waits on this activity, which finishes right away.
				new System.Threading.Thread (() => {
					fb.GetTaskAsync ("me").ContinueWith (t => {
						if (!t.IsFaulted) {
							isLoggedIn = true;
							HandlePostHiToWall ();
						}
					});
				}).Start ();
				Finish ();
				break;
			// Any result code other than Ok or Canceled leaves the screen open.
			case Result.Canceled:
				Finish ();
				break;
			}
		}

		protected override void OnStart ()
		{
			base.OnStart ();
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
