// Stand-in for Xamarin.Android's Android.Content (Context, Intent, shared preferences), Android.Content.PM, Android.Content.Res (Resources, AssetManager) and Android.OS.Bundle.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string ConnectivityService = "connectivity";
		public const string TelephonyService = "phone";
		public const string WifiService = "wifi";
		public const string WindowService = "window";

		public Resources Resources { get { return new Resources(); } }

		public AssetManager Assets { get { return new AssetManager(); } }

		public Context ApplicationContext { get { return Application.Context; } }

		// The app's data folder (<data>/<App>): files/ is its Personal folder, shared_prefs/ and logs/ beside it.
		public ApplicationInfo ApplicationInfo { get { return new ApplicationInfo(Host.DataDir); } }

		public string GetString(int resId) { return Resources.GetString(resId); }

		public Java.Lang.Object GetSystemService(string name) { return Host.Service(name); }

		/// <summary>
		/// The mode argument is ignored in this stub, whereas Android applies it to the preferences
		/// file.
		/// </summary>
		public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) { return Host.Prefs(name); }

		public void StartActivity(Intent intent) { Host.StartActivity(intent, this as Activity, -1); }

		public void StartActivity(Type type) { StartActivity(new Intent(this, type)); }
	}

	[Flags]
	public enum ActivityFlags
	{
		ReorderToFront = 0x20000,
		ClearTop = 0x4000000,
		NewTask = 0x10000000,
		NoHistory = 0x40000000
	}

	public enum FileCreationMode
	{
		Private = 0
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";

		internal System.Type component;
		internal ActivityFlags flags;
		internal string action, mime;
		internal Android.Net.Uri data;
		internal readonly Dictionary<string, object> extras = new Dictionary<string, object>();

		public Intent() { }

		/// <summary>
		/// The package context is ignored and only the type is kept, whereas Android takes the
		/// component's package name from it.
		/// </summary>
		public Intent(Context packageContext, System.Type type) { component = type; }

		public Intent(string action) { this.action = action; }

		public Intent(string action, Android.Net.Uri uri)
		{
			this.action = action;
			data = uri;
		}

		public Bundle Extras { get { return extras.Count == 0 ? null : new Bundle(new Dictionary<string, object>(extras)); } }

		public Intent PutExtra(string name, int value) { extras[name] = value; return this; }

		public Intent PutExtra(string name, string value) { extras[name] = value; return this; }

		public Intent PutExtra(string name, string[] value) { extras[name] = value; return this; }

		public int GetIntExtra(string name, int defaultValue) { return extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue; }

		public string GetStringExtra(string name) { return extras.TryGetValue(name, out var v) ? v as string : null; }

		public Intent AddFlags(ActivityFlags flags) { this.flags |= flags; return this; }

		public Intent SetFlags(ActivityFlags flags) { this.flags = flags; return this; }

		public Intent SetClass(Context packageContext, System.Type cls) { component = cls; return this; }

		public Intent SetType(string type) { mime = type; return this; }

		internal string Describe()
		{
			var s = "action=" + action + (data != null ? " data=" + data : "") + (mime != null ? " type=" + mime : "");
			if (extras.Count > 0)
				s += " extras: " + string.Join(", ", extras.Select(e => e.Key + "=" + Show(e.Value)));
			return s;
		}

		static string Show(object v)
		{
			return v is string s ? "\"" + s + "\"" : v is string[] a ? "[" + string.Join(", ", a) + "]" : Convert.ToString(v, CultureInfo.InvariantCulture);
		}
	}

	public interface ISharedPreferences
	{
		ISharedPreferencesEditor Edit();
		int GetInt(string key, int defValue);
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutInt(string key, int value);
		bool Commit();
	}

	// Kept in <data>/<App>/shared_prefs/<name>.json.
	internal class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		readonly string file;
		readonly Dictionary<string, object> map = new Dictionary<string, object>();

		internal SharedPreferences(string file)
		{
			this.file = file;
			if (File.Exists(file))
				foreach (var p in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject())
					map[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : (object)p.Value.ToString();
		}

		public int GetInt(string key, int defValue)
		{
			// A stored value that is not an int gives defValue in this stub, unlike Android, which
			// throws ClassCastException.
			lock (map) return map.TryGetValue(key, out var v) && v is int i ? i : defValue;
		}

		public ISharedPreferencesEditor Edit() { return new Editor(this); }

		class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences prefs;
			readonly Dictionary<string, object> changes = new Dictionary<string, object>();

			public Editor(SharedPreferences prefs) { this.prefs = prefs; }

			public ISharedPreferencesEditor PutInt(string key, int value) { changes[key] = value; return this; }

			/// <summary>
			/// This stub always returns true, and a failed write throws from File.WriteAllText,
			/// whereas Android's commit returns false when the write fails.
			/// </summary>
			public bool Commit()
			{
				lock (prefs.map) {
					foreach (var c in changes)
						prefs.map[c.Key] = c.Value;
					File.WriteAllText(prefs.file, JsonSerializer.Serialize(prefs.map));
				}
				return true;
			}
		}
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation
	{
		Portrait = 1
	}

	public class ApplicationInfo : Java.Lang.Object
	{
		internal ApplicationInfo(string dataDir) { DataDir = dataDir; }

		public string DataDir { get; private set; }
	}
}

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		internal Resources() { }

		public DisplayMetrics DisplayMetrics
		{
			get {
				var m = new DisplayMetrics();
				Host.Fill(m);
				return m;
			}
		}

		public string GetString(int id) { return Host.GetString(id); }

		public Drawable GetDrawable(int id) { return new Drawable(Host.DrawableName(id)); }

		public class NotFoundException : Exception
		{
			public NotFoundException(string message) : base(message) { }
		}
	}

	public class AssetManager : Java.Lang.Object
	{
		internal AssetManager() { }

		// The app's Assets/<fileName>, embedded in its assembly.
		public Stream Open(string fileName) { return Host.OpenAsset(fileName); }
	}
}

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> map;

		internal Bundle(Dictionary<string, object> map) { this.map = map; }

		public int GetInt(string key, int defaultValue) { return map.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
	}
}
