/*
 * Lists the dealers for the make id passed in the "make" extra, one row per dealer, and dials a
 * dealer's phone when its row is tapped. OnCreate takes the rows from the default Dealers table,
 * copies their phone numbers into an array indexed like the list, and hands the rows to
 * DealerListAdapter. ListAdapterDealer is a simpler adapter that shows one string per row from an
 * array.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using TorriRel.BL.Managers;
using Android.Content.PM;
using TorriRel.Adapters;
using TorriRel.BL;
using Android.Net;
using Google.Analytics.Tracking;

namespace TorriRel
{
	[Activity (Label = "CarDealerList",ScreenOrientation=ScreenOrientation.Portrait )]			
	public class CarDealerList : ListActivity
	{


		protected string[] phoneNumbers;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.DealerList);

			// Uses make id 1 when the extra is absent.
			int makeId = Intent.GetIntExtra ("make", 1);

			Dealers dealers = new Dealers ();

			List<Dealer> listDealers = dealers.getDealer (makeId);

			string[] items = new string[listDealers.Count];

			// Filled in the same order as listDealers, which the adapter also shows, so a tapped
			// row's position indexes its number.
			phoneNumbers = new string[listDealers.Count];
			for (int i =0; i<listDealers.Count; i++) {
				items [i] = listDealers [i].city;
				phoneNumbers [i] = listDealers [i].phone;
			
			}
			ImageButton helpButton = FindViewById<ImageButton> (Resource.Id.helpButton);
			// The help button only closes this screen.
			helpButton.Click+= delegate(object sender, EventArgs e) {

				Finish();
			
				};
			var listView = FindViewById<ListView>(Android.Resource.Id.List);
			listView.Adapter=new DealerListAdapter (this, listDealers);
			ListView.ItemClick+= delegate(object sender, AdapterView.ItemClickEventArgs e) 
			{

				var number = phoneNumbers[e.Position];

				// ActionView on a tel: URI opens the dialer with the number filled in and does not
				// place the call.
				var uri = Android.Net.Uri.Parse("tel:" + number); 
		
			var intent = new Intent(Intent.ActionView, uri); 
			
				StartActivity(intent);



			};
		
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
	public class ListAdapterDealer : BaseAdapter<string>
	{
		      
		protected string[] items;

		protected Activity context;
		public ListAdapterDealer(Activity context, string[] items)

		{
			this.context = context;
			this.items = items;
		}

		public override string this[int position] {  
			get { return items[position]; }
		}

		
		public override int Count {
			get { return items.Length; }
		}
		
		public override long GetItemId(int position)
		{
			return position;
		}
		
		
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView;


			// Reuses a recycled row view when one is passed in and inflates the row layout only
			// otherwise, then writes the item into its TextViewPhone text.
			if (view == null)
				view = context.LayoutInflater.Inflate(Resource.Layout.CarDealerItemlist,null) ;
			view.FindViewById<TextView>(Resource.Id.TextViewPhone).Text = items[position];

			return view;
		}
	}


}
