/*
 * Binds a list of cars to two-row list items: make and model at top left, engine at top right,
 * price at bottom left and year at bottom right. The font and region are looked up again on every
 * GetView call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Widget;
using Android.App;
using TorriRel.BL;
using Android.Views;
using Android.Graphics;

namespace TorriRel.Adapters
{
	public class ListViewAdapter : BaseAdapter<Car> 
	{
		protected Activity context;
		/// <summary>
		/// The constructor replaces this with the caller's list, held by reference; Count and the
		/// indexer read it directly.
		/// </summary>
		protected IList<Car> cars = new List<Car>();
		
		public ListViewAdapter(Activity context, IList<Car> cars) : base()
		{
			this.context = context;
			this.cars = cars;
		}
		
		public override Car this[int position] {
			
			get { return cars[position]; }
		}
		
		public override int Count {
			
			get { return cars.Count; }
		}
		
		public override long GetItemId (int position)
		{
			// Row IDs are positions, not car IDs; the activity maps taps through its own list.
			return position;
		}
		
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			
			Car item = cars[position];
			string price;
			// A recycled row is reused when one is offered. Otherwise TwoRowListItem is inflated
			// without being attached, and the ListView attaches it.
			LinearLayout view = (convertView ?? 
			                     context.LayoutInflater.Inflate(Resource.Layout.TwoRowListItem, parent, false)) as LinearLayout;
			var font = Typeface.CreateFromAsset(context.Assets, "fonts/ProximaNova-Regular.otf");
			string country = System.Globalization.RegionInfo.CurrentRegion.ToString();
			TextView upperLeft = view.FindViewById<TextView>(Resource.Id.upperLeft);
			TextView upperRight = view.FindViewById<TextView>(Resource.Id.upperRight);
			TextView bottomLeft = view.FindViewById<TextView>(Resource.Id.bottomLeft);
			TextView bottomRight = view.FindViewById<TextView>(Resource.Id.bottomRight);
			upperLeft.SetTypeface(font, TypefaceStyle.Normal);
			upperRight.SetTypeface(font, TypefaceStyle.Normal);
			bottomLeft.SetTypeface(font, TypefaceStyle.Normal);
			bottomRight.SetTypeface(font, TypefaceStyle.Normal);
			Android.Content.Res.Resources res = context.Resources;
			string zl = res.GetString(Resource.String.z_);
			
			
			if(cars != null)
			{
				BL.Car car = cars[position];	
				
				string gen = string.Empty;
				if(car.VersionGeneralFull != null)
				{
					gen =car.VersionGeneralFull.Name; 
				}
				
				string makemodel = string.Empty;
				if(car.MakeFull != null)
				{
					// This runs only when MakeFull is present, and ModelFull must then be non-null
					// too.
					makemodel = car.MakeFull.Makename +" "+ car.ModelFull.Modelname;
				}
				
				string eng = " "+car.Engine;
				
				// Price is shown only in region PL, followed by the z_ resource string; for 45000
				// the text is "45000 " plus that string. Elsewhere the field is blank.
				if (country == "PL")
				{
					price = car.Price.ToString() + " " + zl;
				}
				else
				{
					price = string.Empty;
				}
				string year = string.Empty;
				// A year of 0 leaves the field blank.
				if(car.Year != 0)
				{
					year = car.Year.ToString();
				}
				
				upperLeft.SetText(makemodel, TextView.BufferType.Normal);
				upperRight.SetText(eng, TextView.BufferType.Normal);
				bottomLeft.SetText(price, TextView.BufferType.Normal);
				bottomRight.SetText(year, TextView.BufferType.Normal);
				
			}
			else
			{
				Android.Util.Log.Info("CarListAdapter.cs", "Object Cars is NULL!!");
			}
			
			return view;
		}
	}
}
