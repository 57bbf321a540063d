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

            var type = Intent.GetIntExtra("make", 1);
           
            List<Dealer> d = new Dealers().getDealer(type);

            var arrayList = new string[d.Count];
            mails = new string[d.Count];

            for (int i = 0; i < d.Count; i++)
            {
                arrayList[i] = d[i].city;
                mails[i] = d[i].email;
            }

            ImageButton backButton = FindViewById<ImageButton>(Resource.Id.backButton);

            backButton.Click += (object sender, EventArgs e) =>
            {
                Finish();
            };

            ListView listView = FindViewById<ListView>(Android.Resource.Id.List);

            listView.Adapter = new DealerListAdapter(this, d);

            ListView.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {
               Context context = this;
               Resources resource=context.Resources;

               string message = resource.GetString(Resource.String.emailVisualization);
               string subject = resource.GetString(Resource.String.emailAdd);

               string track= mails[e.Position];

               ISharedPreferences pref;
               pref = GetSharedPreferences("Config File Name", FileCreationMode.Private);
               var carId = pref.GetInt("CarID", 1);

               TorriRel.BL.Car car = TorriRel.BL.Managers.CarManager.GetCarFullDetails(carId);

               string TraceString = car.MakeFull.Makename + " " + car.ModelFull.Modelname + " " + car.Engine;        

               Intent emailIntent = new Intent(Android.Content.Intent.ActionSend);
               emailIntent.PutExtra(Android.Content.Intent.ExtraEmail, new string[] { track });
               emailIntent.PutExtra(Android.Content.Intent.ExtraSubject, subject);
               emailIntent.PutExtra(Android.Content.Intent.ExtraText, message + " " + TraceString);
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
