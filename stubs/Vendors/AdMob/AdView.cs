// Stand-in for Google AdMob's Com.Google.Ads.AdView: a banner view that shows a banner once LoadAd is called.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Com.Google.Ads
{
	public class AdView : View
	{
		bool loaded;

		public AdView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		public void LoadAd (AdRequest request)
		{
			loaded = true;
		}

		public override string HostDescribe ()
		{
			return loaded ? "banner ad" : "no ad";
		}
	}
}
