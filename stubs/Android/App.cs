// Stand-in for Xamarin.Android's Android.App (Activity, ListActivity, TabActivity, Dialog, Application, ActivityAttribute) and the framework ids of Android.Resource.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android
{
	public sealed class Resource
	{
		public sealed class Id
		{
			public const int List = 16908298;
			public const int Tabcontent = 16908305;
			public const int Tabhost = 16908306;
			public const int Tabs = 16908307;
			public const int Text1 = 16908308;
		}

		public sealed class Layout
		{
			public const int SimpleListItem1 = 17367043;
		}
	}
}

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public bool NoHistory { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
	}

	public enum Result
	{
		Canceled = 0,
		Ok = -1
	}

	public class Application : Context
	{
		internal Application() { }

		public static Context Context { get { return Host.AppContext; } }
	}

	public class Activity : Context
	{
		internal enum St { New, Created, Started, Resumed, Paused, Stopped, Destroyed }

		internal St state;
		internal int session, requestCode = -1;
		internal bool finishing, noHistory;
		internal Activity resultTo;
		internal TabActivity parent;
		internal Result resultCode = Result.Canceled;
		internal Intent resultData;
		DecorView window;

		internal DecorView decor { get { return window ?? (window = new DecorView(this)); } }

		public Intent Intent { get; set; }

		public LayoutInflater LayoutInflater { get { return new LayoutInflater(this); } }

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnStop() { }
		protected virtual void OnDestroy() { }
		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

		public virtual void OnBackPressed() { Finish(); }

		/// <summary>
		/// OnCreate always receives null in this stub, whereas Android passes the saved-state
		/// Bundle when it recreates an activity.
		/// </summary>
		internal void DoCreate() { state = St.Created; OnCreate(null); }
		internal void DoStart() { state = St.Started; OnStart(); }
		internal void DoResume() { state = St.Resumed; OnResume(); }
		internal void DoPause() { state = St.Paused; OnPause(); }
		internal void DoStop() { state = St.Stopped; OnStop(); }
		internal void DoDestroy() { state = St.Destroyed; OnDestroy(); }
		internal void DoActivityResult(int code, Result result, Intent data) { OnActivityResult(code, result, data); }

		public void SetContentView(int layoutResID) { SetContentView(Host.Inflate(this, layoutResID)); }

		public void SetContentView(View view)
		{
			decor.RemoveAllViews();
			decor.AddView(view);
		}

		public View FindViewById(int id) { return decor.FindViewById(id); }

		public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }

		// As on Android, the activity goes later, once the current piece of UI work is done.
		public void Finish()
		{
			if (parent != null) {
				parent.Finish();
				return;
			}
			if (finishing)
				return;
			finishing = true;
			int s = session;
			Host.Post(() => { if (s == Host.Session) Host.DoFinish(this); });
		}

		public void StartActivityForResult(Intent intent, int requestCode) { Host.StartActivity(intent, this, requestCode); }

		public void SetResult(Result resultCode) { SetResult(resultCode, null); }

		public void SetResult(Result resultCode, Intent data)
		{
			this.resultCode = resultCode;
			resultData = data;
		}

		public void RunOnUiThread(Action action)
		{
			if (Host.OnUiThread) {
				action();
				return;
			}
			int s = session;
			Host.Post(() => { if (s == Host.Session) action(); });
		}
	}

	public class ListActivity : Activity
	{
		public ListView ListView
		{
			get {
				if (decor.children.Count == 0)
					SetContentView(new ListView(this) { Id = Android.Resource.Id.List });
				return FindViewById<ListView>(Android.Resource.Id.List) ?? throw new InvalidOperationException("Your content must have a ListView whose id attribute is 'android.R.id.list'");
			}
		}

		public BaseAdapter ListAdapter
		{
			get { return ListView.Adapter; }
			set { ListView.Adapter = value; }
		}
	}

	// Each tab hosts an activity of its own, kept once created.
	public class TabActivity : Activity
	{
		internal TabHost host;

		public TabHost TabHost
		{
			get {
				// This stub throws when the content holds no TabHost, even when no content has
				// been set, whereas Android's TabActivity first sets a default tab layout in that
				// case.
				var t = FindViewById<TabHost>(Android.Resource.Id.Tabhost) ?? throw new InvalidOperationException("Your content must have a TabHost whose id attribute is 'android.R.id.tabhost'");
				t.owner = this;
				return host = t;
			}
		}
	}

	public class Dialog : Java.Lang.Object
	{
		internal readonly Activity owner;
		internal readonly DecorView decor;
		readonly Context context;

		public Dialog(Context context)
		{
			this.context = context;
			owner = context as Activity;
			decor = new DecorView(context);
		}

		public bool RequestWindowFeature(int featureId)
		{
			if (decor.children.Count > 0)
				throw new InvalidOperationException("requestFeature() must be called before adding content");
			return true;
		}

		public void SetContentView(int layoutResID)
		{
			decor.RemoveAllViews();
			decor.AddView(Host.Inflate(context, layoutResID));
		}

		public View FindViewById(int id) { return decor.FindViewById(id); }

		public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }

		public void Show()
		{
			if (!Host.Dialogs.Contains(this))
				Host.Dialogs.Add(this);
		}

		public void Dismiss() { Host.Dialogs.Remove(this); }
	}
}
