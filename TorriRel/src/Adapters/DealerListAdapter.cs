/*
 * Binds a list of dealers to DealerListItem rows: one row a dealer, its city and phone.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;

namespace TorriRel.Adapters
{
	/// <summary>
	/// Keeps the list passed in, not a copy, so Count and each row read it as it stands when
	/// called.
	/// </summary>
	public class DealerListAdapter : BaseAdapter<Dealer>
	{
		protected List<Dealer> items;

		protected Activity context;
		public DealerListAdapter(Activity context, List<Dealer> items)
		{
			this.context = context;
			this.items = items;
		}

		public override Dealer this[int position] {
			get { return items[position]; }
		}

		public override int Count {
			get { return items.Count; }
		}

		/// <summary>
		/// The row ID is just the position, so it changes whenever the list order changes.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// A recycled row is reused; only a null convertView inflates a new DealerListItem, and
			// both texts are overwritten either way.
			View view = convertView;
			if (view == null)
				view = context.LayoutInflater.Inflate(Resource.Layout.DealerListItem, null);
			view.FindViewById<TextView>(Resource.Id.city).Text = items[position].city;
			view.FindViewById<TextView>(Resource.Id.telephone).Text = items[position].phone;
			return view;
		}
	}
}
