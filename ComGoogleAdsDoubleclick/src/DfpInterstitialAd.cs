/*
 * Wraps a Java interstitial ad class so managed code can build it and receive its app events. Both
 * constructors create the Java peer through JNI. When the managed type is exactly this class they
 * call its constructor by cached method ID; for a subclass they create the instance by the managed
 * type instead. The class handle and method IDs are looked up once and kept in static fields. The
 * AppEvent event installs a single listener implementor through SetAppEventListener, and
 * n_SetAppEventListener routes Java calls to that method into the managed virtual.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Ads.Doubleclick
{

	[global::Android.Runtime.Register ("com/google/ads/doubleclick/DfpInterstitialAd", DoNotGenerateAcw=true)]
	public class DfpInterstitialAd : InterstitialAd {
		/// <summary>
		/// Filled on first use through the ref argument of FindClass in class_ref, so later reads
		/// skip the lookup.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/ads/doubleclick/DfpInterstitialAd", ref java_class_handle);
			}
		}

		/// <summary>
		/// The base uses ThresholdClass and ThresholdType to tell a bound instance from a managed
		/// subclass; SetAppEventListener compares GetType against ThresholdType.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DfpInterstitialAd); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer states whether this wrapper takes
		/// ownership of the reference.
		/// </summary>
		protected DfpInterstitialAd (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Landroid_app_Activity_Ljava_lang_String_;
		[global::Android.Runtime.Register (".ctor", "(Landroid/app/Activity;Ljava/lang/String;)V", "")]
		public DfpInterstitialAd (global::Android.App.Activity p0, string p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means the base already attached a peer, so no second Java object
			// is created.
			if (Handle != IntPtr.Zero)
				return;

			// This local string reference is deleted on both creation paths once the Java
			// constructor has run.
			var native_p1 = JNIEnv.NewString (p1);
			// A managed subclass needs its Java instance created from its own type, so the peer
			// matches the wrapper; the class_ref path below would create a plain
			// DfpInterstitialAd.
			if (GetType () != typeof (DfpInterstitialAd)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/app/Activity;Ljava/lang/String;)V", new JValue (p0), new JValue (native_p1)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/app/Activity;Ljava/lang/String;)V", new JValue (p0), new JValue (native_p1));
				JNIEnv.DeleteLocalRef (native_p1);
				return;
			}

			if (id_ctor_Landroid_app_Activity_Ljava_lang_String_ == IntPtr.Zero)
				id_ctor_Landroid_app_Activity_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/app/Activity;Ljava/lang/String;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_app_Activity_Ljava_lang_String_, new JValue (p0), new JValue (native_p1)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_app_Activity_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static IntPtr id_ctor_Landroid_app_Activity_Ljava_lang_String_Z;
		[global::Android.Runtime.Register (".ctor", "(Landroid/app/Activity;Ljava/lang/String;Z)V", "")]
		public DfpInterstitialAd (global::Android.App.Activity p0, string p1, bool p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same steps as the two-argument constructor, with p2 also passed to the Java
			// constructor as a boolean.
			if (Handle != IntPtr.Zero)
				return;

			var native_p1 = JNIEnv.NewString (p1);
			if (GetType () != typeof (DfpInterstitialAd)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/app/Activity;Ljava/lang/String;Z)V", new JValue (p0), new JValue (native_p1), new JValue (p2)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/app/Activity;Ljava/lang/String;Z)V", new JValue (p0), new JValue (native_p1), new JValue (p2));
				JNIEnv.DeleteLocalRef (native_p1);
				return;
			}

			if (id_ctor_Landroid_app_Activity_Ljava_lang_String_Z == IntPtr.Zero)
				id_ctor_Landroid_app_Activity_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/app/Activity;Ljava/lang/String;Z)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_app_Activity_Ljava_lang_String_Z, new JValue (p0), new JValue (native_p1), new JValue (p2)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_app_Activity_Ljava_lang_String_Z, new JValue (p0), new JValue (native_p1), new JValue (p2));
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Held weakly, so the event field does not keep the implementor alive by itself.
		/// </summary>
		WeakReference weak_implementor_SetAppEventListener;
		public event EventHandler<AppEventEventArgs> AppEvent {
			// Reuses the implementor while it is still alive, or else creates one with
			// __CreateIAppEventListenerImplementor and passes it to SetAppEventListener, then
			// attaches value.
			add { Java.Interop.EventHelper.AddEventHandler<IAppEventListener, IAppEventListenerImplementor>(ref weak_implementor_SetAppEventListener, __CreateIAppEventListenerImplementor, SetAppEventListener, (__h) => __h.Handler += value); }
			// Once the implementor reports no handlers through __IsEmpty, the Java listener is
			// cleared by passing null.
			remove { Java.Interop.EventHelper.RemoveEventHandler<IAppEventListener, IAppEventListenerImplementor>(ref weak_implementor_SetAppEventListener, IAppEventListenerImplementor.__IsEmpty, (__v) => SetAppEventListener (null), (__h) => __h.Handler -= value); }
		}

		static Delegate cb_setAppEventListener_Lcom_google_ads_AppEventListener_;
		/// <summary>
		/// Builds the native-callable delegate once and caches it; the Register attribute on
		/// SetAppEventListener names this method.
		/// </summary>
		static Delegate GetSetAppEventListener_Lcom_google_ads_AppEventListener_Handler ()
		{
			if (cb_setAppEventListener_Lcom_google_ads_AppEventListener_ == null)
				cb_setAppEventListener_Lcom_google_ads_AppEventListener_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n_SetAppEventListener_Lcom_google_ads_AppEventListener_);
			return cb_setAppEventListener_Lcom_google_ads_AppEventListener_;
		}

		/// <summary>
		/// Converts the Java receiver and listener without taking ownership, then calls the virtual
		/// method so a managed override runs.
		/// </summary>
		static void n_SetAppEventListener_Lcom_google_ads_AppEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Ads.Doubleclick.DfpInterstitialAd __this = global::Java.Lang.Object.GetObject<global::Com.Google.Ads.Doubleclick.DfpInterstitialAd> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IAppEventListener p0 = global::Java.Lang.Object.GetObject<IAppEventListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetAppEventListener (p0);
		}

		static IntPtr id_setAppEventListener_Lcom_google_ads_AppEventListener_;
		[Register ("setAppEventListener", "(Lcom/google/ads/AppEventListener;)V", "GetSetAppEventListener_Lcom_google_ads_AppEventListener_Handler")]
		public virtual void SetAppEventListener (IAppEventListener p0)
		{
			if (id_setAppEventListener_Lcom_google_ads_AppEventListener_ == IntPtr.Zero)
				id_setAppEventListener_Lcom_google_ads_AppEventListener_ = JNIEnv.GetMethodID (class_ref, "setAppEventListener", "(Lcom/google/ads/AppEventListener;)V");
			// An exact instance uses a normal virtual call. A subclass calls the Java class's own
			// implementation nonvirtually, so the call does not dispatch back into the managed
			// override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setAppEventListener_Lcom_google_ads_AppEventListener_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAppEventListener", "(Lcom/google/ads/AppEventListener;)V"), new JValue (p0));
		}

		/// <summary>
		/// Factory passed to AddEventHandler; each implementor is given this ad as its owner.
		/// </summary>
		IAppEventListenerImplementor __CreateIAppEventListenerImplementor ()
		{
			return new IAppEventListenerImplementor (this);
		}
	}
}
