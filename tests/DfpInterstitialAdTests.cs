// Tests of the DFP interstitial binding (jobs A1 and A2) on the host's JNI stand-in and the AdMob stand-in's Java side.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Runtime;
using Com.Google.Ads;
using Com.Google.Ads.Doubleclick;
using Xunit;

namespace Tests
{
    public class DfpInterstitialAdTests
    {
        /// <summary>
        /// JNI signature of setAppEventListener: one com/google/ads/AppEventListener argument and a
        /// void result; the test that calls the method from the Java side needs it to look up the
        /// method ID.
        /// </summary>
        const string SetListener = "(Lcom/google/ads/AppEventListener;)V";

        // A managed subclass: its Java object is its callable wrapper; it records each listener it is given.
        class MyAd : DfpInterstitialAd
        {
            /// <summary>
            /// Gets a null entry when the last handler is removed, as the test of two handlers
            /// checks.
            /// </summary>
            public readonly List<IAppEventListener> Given = new List<IAppEventListener>();

            public MyAd(Activity a, string unit) : base(a, unit) { }

            public MyAd(Activity a, string unit, bool flag) : base(a, unit, flag) { }

            /// <summary>
            /// Records the listener, then passes it on to the base, so the Java ad still gets it
            /// and HoldsListener stays true.
            /// </summary>
            public override void SetAppEventListener(IAppEventListener p0)
            {
                Given.Add(p0);
                base.SetAppEventListener(p0);
            }
        }

        [Fact]
        public void A1_BothConstructorsCreateTheJavaAd()
        {
            // The description reads: Java class, activity, ad unit, the flag only when the
            // three-argument constructor ran, then the listener state, which is none before any
            // handler is added.
            Assert.Equal("com/google/ads/doubleclick/DfpInterstitialAd for Activity, ad unit /1/a, listener none", AdSide.Describe(new DfpInterstitialAd(new Activity(), "/1/a")));
            Assert.Equal("com/google/ads/doubleclick/DfpInterstitialAd for Activity, ad unit /1/b, true, listener none", AdSide.Describe(new DfpInterstitialAd(new Activity(), "/1/b", true)));
        }

        [Fact]
        public void A2_AppEventReachesTheHandlerUntilItIsRemoved()
        {
            var ad = new DfpInterstitialAd(new Activity(), "/1/a");
            var got = new List<string>();
            // Records whether the sender is the ad object itself, then name=info, so the expected
            // "True color=red" checks the sender too.
            EventHandler<AppEventEventArgs> h = (s, e) => got.Add((s == ad) + " " + e.Name + "=" + e.Info);
            ad.AppEvent += h;
            Assert.True(AdSide.HoldsListener(ad));
            AdSide.SendAppEvent(ad, "color", "red");
            // Removing the only handler clears the Java listener, so the later "blue" event
            // records nothing and got keeps just the red one.
            ad.AppEvent -= h;
            Assert.False(AdSide.HoldsListener(ad));
            AdSide.SendAppEvent(ad, "color", "blue");
            Assert.Equal(new[] { "True color=red" }, got);
        }

        [Fact]
        public void SubclassCreatesItsJavaObjectFromItsTypeAndSetsTheListenerNonVirtually()
        {
            // The subclass's Java class name comes from its managed type: the namespace as a
            // package, and the nested class joined with '+'.
            Assert.Equal("Tests/DfpInterstitialAdTests+MyAd for Activity, ad unit /1/a, listener none", AdSide.Describe(new MyAd(new Activity(), "/1/a")));
            var ad = new MyAd(new Activity(), "/1/b", false);
            Assert.Equal("Tests/DfpInterstitialAdTests+MyAd for Activity, ad unit /1/b, false, listener none", AdSide.Describe(ad));
            string got = null;
            ad.AppEvent += (s, e) => got = e.Name + "=" + e.Info;
            // Adding the first handler sends one listener through the override.
            Assert.Single(ad.Given);
            AdSide.SendAppEvent(ad, "size", "big");
            Assert.Equal("size=big", got);
        }

        [Fact]
        public void JavaSideCallReachesTheManagedOverrideThroughItsConnector()
        {
            var ad = new MyAd(new Activity(), "/1/a");
            var listener = new IAppEventListenerImplementor(ad);
            IntPtr cls = IntPtr.Zero;
            JNIEnv.FindClass("com/google/ads/doubleclick/DfpInterstitialAd", ref cls);
            // Calls setAppEventListener from the Java side on the subclass's handle; the connector
            // routes it to the managed override, so Given holds the very listener passed in.
            JNIEnv.CallVoidMethod(ad.Handle, JNIEnv.GetMethodID(cls, "setAppEventListener", SetListener), new JValue(listener));
            Assert.Same(listener, Assert.Single(ad.Given));
            Assert.True(AdSide.HoldsListener(ad));
        }

        [Fact]
        public void RemovingOneOfTwoHandlersKeepsTheListenerAndRemovingTheLastClearsIt()
        {
            var ad = new MyAd(new Activity(), "/1/a");
            var got = new List<string>();
            EventHandler<AppEventEventArgs> one = (s, e) => got.Add("one " + e.Name), two = (s, e) => got.Add("two " + e.Name);
            ad.AppEvent += one;
            ad.AppEvent += two;
            // Trace: event "a" reaches both handlers; after one is removed, the listener stays and
            // "b" reaches only two; after two is removed, none is left.
            AdSide.SendAppEvent(ad, "a", "");
            ad.AppEvent -= one;
            Assert.True(AdSide.HoldsListener(ad));
            AdSide.SendAppEvent(ad, "b", "");
            ad.AppEvent -= two;
            Assert.False(AdSide.HoldsListener(ad));
            Assert.Equal(new[] { "one a", "two a", "two b" }, got);
            // Only two setter calls happen: the listener when the first handler is added, then
            // null when the last is removed; adding or removing the middle handler calls nothing.
            Assert.Equal(2, ad.Given.Count);
            Assert.Null(ad.Given[1]);
        }
    }
}
