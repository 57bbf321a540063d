// Stand-in for Google AdMob's binding base Com.Google.Ads.InterstitialAd: the managed peer of com/google/ads/InterstitialAd.
using System;
using Android.Runtime;

namespace Com.Google.Ads
{
	[Register ("com/google/ads/InterstitialAd", DoNotGenerateAcw=true)]
	public class InterstitialAd : Java.Lang.Object
	{
		protected static IntPtr java_class_handle;
		protected static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/google/ads/InterstitialAd", ref java_class_handle); }
		}

		// The SDK's Java classes are on the class path once its binding is loaded.
		static InterstitialAd ()
		{
			AdSide.DefineClasses ();
		}

		protected InterstitialAd (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
