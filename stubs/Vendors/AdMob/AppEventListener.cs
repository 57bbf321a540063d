// Stand-in for Google AdMob's binding of com/google/ads/AppEventListener: IAppEventListener, its event implementor and AppEventEventArgs.
using System;
using Android.Runtime;

namespace Com.Google.Ads
{
	public interface IAppEventListener : IJavaObject
	{
		void OnAppEvent (InterstitialAd ad, string name, string info);
	}

	public class AppEventEventArgs : EventArgs
	{
		public AppEventEventArgs (string name, string info)
		{
			Name = name;
			Info = info;
		}

		public string Name { get; private set; }
		public string Info { get; private set; }
	}

	// The listener an ad's AppEvent installs: it raises Handler with the ad's owner as sender.
	public sealed class IAppEventListenerImplementor : Java.Lang.Object, IAppEventListener
	{
		readonly object sender;

		public IAppEventListenerImplementor (object sender)
		{
			this.sender = sender;
		}

		public event EventHandler<AppEventEventArgs> Handler;

		public void OnAppEvent (InterstitialAd ad, string name, string info)
		{
			var h = Handler;
			if (h != null)
				h (sender, new AppEventEventArgs (name, info));
		}

		public static bool __IsEmpty (IAppEventListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
