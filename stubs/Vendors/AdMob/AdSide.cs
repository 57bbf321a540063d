// Stand-in for the Java side of Google AdMob behind the binding: the classes com/google/ads/InterstitialAd and com/google/ads/doubleclick/DfpInterstitialAd on the host's JNI stand-in, and the ad that sends app events.
using System;
using Android.Runtime;

namespace Com.Google.Ads
{
	public static class AdSide
	{
		internal static void DefineClasses ()
		{
			var dfp = Jvm.Define ("com/google/ads/doubleclick/DfpInterstitialAd", Jvm.Define ("com/google/ads/InterstitialAd", Jvm.Class ("java/lang/Object")));
			dfp.Methods ["<init>(Landroid/app/Activity;Ljava/lang/String;)V"] = (self, a) => Init (self, a, null);
			dfp.Methods ["<init>(Landroid/app/Activity;Ljava/lang/String;Z)V"] = (self, a) => Init (self, a, a [2]);
			dfp.Methods ["setAppEventListener(Lcom/google/ads/AppEventListener;)V"] = (self, a) => self.Fields ["listener"] = a [0];
		}

		static void Init (JObject self, object[] a, object flag)
		{
			self.Fields ["activity"] = a [0];
			self.Fields ["adUnitId"] = ((JObject) a [1]).Str;
			self.Fields ["flag"] = flag;
		}

		// The ad's creative sends an app event: the listener the ad holds hears it; with none it is dropped.
		public static void SendAppEvent (InterstitialAd ad, string name, string info)
		{
			var listener = Listener (ad);
			if (listener != null)
				((IAppEventListener) listener.Peer).OnAppEvent (ad, name, info);
		}

		public static bool HoldsListener (InterstitialAd ad)
		{
			return Listener (ad) != null;
		}

		// What the Java object holds: its class, activity, ad unit id, the flag of the three-argument constructor, and the listener.
		public static string Describe (InterstitialAd ad)
		{
			var o = Jvm.Obj (ad.Handle);
			var flag = o.Fields ["flag"];
			return o.Class.Name + " for " + ((JObject) o.Fields ["activity"]).Peer.GetType ().Name + ", ad unit " + o.Fields ["adUnitId"]
				+ (flag == null ? "" : (bool) flag ? ", true" : ", false") + ", listener " + (HoldsListener (ad) ? "held" : "none");
		}

		static JObject Listener (InterstitialAd ad)
		{
			return Jvm.Obj (ad.Handle).Fields.TryGetValue ("listener", out var l) ? (JObject) l : null;
		}
	}
}
