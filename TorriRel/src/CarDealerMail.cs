/*
 * Lists the dealers for one car make and sends an email to the dealer that is tapped. OnCreate
 * takes the make ID from the intent and loads the dealers. It keeps their email addresses in an
 * array in the same order as the adapter's rows, so a tapped position indexes straight into it.
 * The email names the car whose ID is stored in shared preferences, not a car passed to this
 * screen.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Android.Content.PM;
using Android.Net;
using Android.Runtime;
using Google.Analytics.Tracking;
using TorriRel.Adapters;
using Android.Views;

namespace TorriRel
{
	[Android.App.Activity (Label = "CarDealerMail", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class CarDealerMail : ListActivity
    {
        protected string[] mails;
        protected string[] make;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            this.SetContentView(Resource.Layout.details);

            // Falls back to make 1 when the starting intent carries no make extra.
            var makeId = Intent.GetIntExtra("make", 1);
           
            List<Dealer> dealers = new Dealers().getDealer(makeId);

            var cities = new string[dealers.Count];
            // Filled in dealer order, so mails[i] is the address of the dealer shown at row i.
            mails = new string[dealers.Count];

            for (int i = 0; i < dealers.Count; i++)
            {
                cities[i] = dealers[i].city;
                mails[i] = dealers[i].email;
            }

            ImageButton backButton = FindViewById<ImageButton>(Resource.Id.backButton);

            backButton.Click += (object sender, EventArgs e) =>
            {
                Finish();
            };

            ListView listView = FindViewById<ListView>(Android.Resource.Id.List);

            listView.Adapter = new DealerListAdapter(this, dealers);

            // ListActivity's ListView property returns the view with the Android list ID. That is
            // the same list the adapter was set on above.
            ListView.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {
               Resources resource=Resources;

               string message = resource.GetString(Resource.String.emailVisualization);
               string subject = resource.GetString(Resource.String.emailAdd);

               string email= mails[e.Position];

               ISharedPreferences pref;
               pref = GetSharedPreferences("Config File Name", FileCreationMode.Private);
               // The car ID is read from the shared preferences file at click time and defaults to
               // 1 when no ID is stored.
               var carId = pref.GetInt("CarID", 1);

               TorriRel.BL.Car car = TorriRel.BL.Managers.CarManager.GetCarFullDetails(carId);

               // The email body is the localized message followed by the car's make, model and
               // engine, each separated by a space.
               string carName = car.MakeFull.Makename + " " + car.ModelFull.Modelname + " " + car.Engine;        

               Intent emailIntent = new Intent(Android.Content.Intent.ActionSend);
               emailIntent.PutExtra(Android.Content.Intent.ExtraEmail, new string[] { email });
               emailIntent.PutExtra(Android.Content.Intent.ExtraSubject, subject);
               emailIntent.PutExtra(Android.Content.Intent.ExtraText, message + " " + carName);
               // The message/rfc822 type asks Android for an app that handles email messages to
               // complete the send.
               emailIntent.SetType("message/rfc822");
               StartActivity(emailIntent);
            };
        }

        protected override void OnStart()
        {
            base.OnStart();

            EasyTracker.GetInstance(this).ActivityStart(this);

            GAServiceManager.Instance.SetLocalDispatchPeriod(5);
        }

        protected override void OnStop()
        {
            base.OnStop();

            EasyTracker.GetInstance(this).ActivityStop(this);
        }
    }
}
