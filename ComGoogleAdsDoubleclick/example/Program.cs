// Example of the DFP interstitial binding on the stand-in Android host: an ad for an activity, its AppEvent handler, two app events from the ad.
using System;
using Android.App;
using Com.Google.Ads;
using Com.Google.Ads.Doubleclick;

var ad = new DfpInterstitialAd (new Activity (), "/1234/example_interstitial");
Console.WriteLine ("created: " + AdSide.Describe (ad));

EventHandler<AppEventEventArgs> handler = (sender, e) => Console.WriteLine ("AppEvent: " + e.Name + " = " + e.Info);
ad.AppEvent += handler;
Console.WriteLine ("handler added: " + AdSide.Describe (ad));

AdSide.SendAppEvent (ad, "color", "red");
AdSide.SendAppEvent (ad, "reward", "10 coins");

ad.AppEvent -= handler;
Console.WriteLine ("handler removed: " + AdSide.Describe (ad));
