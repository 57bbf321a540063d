// Stand-in for the Android OS under Xamarin.Android (and its Android.Runtime glue): one UI thread, the activity stack and lifecycle, the app's resources, layouts and assets, preferences, device settings and crash handling.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Net;
using Android.Net.Wifi;
using Android.Telephony;
using Android.Util;
using Android.Views;
using Android.Widget;

[assembly: InternalsVisibleTo("Device")]

namespace Android.Runtime
{
	public class RaiseThrowableEventArgs : EventArgs
	{
		/// <summary>
		/// There is no Handled property here, unlike Xamarin.Android's class, where a handler can
		/// set Handled. Here Crash closes the app after the handlers run, whatever they do.
		/// </summary>
		internal RaiseThrowableEventArgs(Exception exception) { Exception = exception; }

		public Exception Exception { get; private set; }
	}

	// The app's crash handlers: each hears of an exception that escaped app code on the UI thread.
	public static class AndroidEnvironment
	{
		public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

		// The handlers die with the app's process.
		internal static void Clear() { UnhandledExceptionRaiser = null; }

		internal static void Raise(Exception e)
		{
			var handlers = UnhandledExceptionRaiser;
			if (handlers == null)
				return;
			foreach (EventHandler<RaiseThrowableEventArgs> h in handlers.GetInvocationList())
				try { h(null, new RaiseThrowableEventArgs(e)); }
				catch (Exception x) { Console.WriteLine("crash handler failed: " + x); }
		}
	}

	public static class ResourceIdManager
	{
		// Called from the static constructors of an app's Resource classes.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdateIdValues() { Host.UpdateIdValues(Assembly.GetCallingAssembly()); }
	}

	public static class JavaObjectExtensions
	{
		/// <summary>
		/// A plain C# cast, so it throws InvalidCastException when the managed object does not
		/// implement T. Xamarin.Android's JavaCast checks the Java-side type instead and can return
		/// a wrapper for an interface that only the Java object implements.
		/// </summary>
		public static T JavaCast<T>(this Java.Lang.Object instance) where T : class { return (T)(object)instance; }
	}

	internal static class Host
	{
		internal static Assembly App;
		internal static string AppName, DataDir, SettingsPath, Closed;
		internal static int Session;
		internal static Application AppContext;
		internal static readonly List<Activity> Stack = new List<Activity>();
		internal static readonly List<Dialog> Dialogs = new List<Dialog>();
		static readonly List<string> notices = new List<string>();
		static BlockingCollection<Action> queue;
		static Thread ui;
		static IWebProxy oldProxy, oldHttpProxy;

		internal static Activity Top { get { return Stack.Count > 0 ? Stack[Stack.Count - 1] : null; } }

		internal static bool OnUiThread { get { return Thread.CurrentThread == ui; } }

		// ---- app session ----

		internal static void Start(Assembly app, string settings, string data)
		{
			Stop();
			SettingsPath = Path.GetFullPath(settings);
			ReadSettings(SettingsPath);
			App = app;
			AppName = app.GetName().Name;
			DataDir = Path.Combine(Path.GetFullPath(data), AppName);
			var files = Path.Combine(DataDir, "files");
			foreach (var d in new[] { files, Path.Combine(DataDir, "shared_prefs"), Path.Combine(DataDir, "logs") })
				Directory.CreateDirectory(d);
			// .NET on Linux takes SpecialFolder.Personal from XDG_DOCUMENTS_DIR, else $HOME/Documents.
			Environment.SetEnvironmentVariable("HOME", files);
			Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", files);
			try { Directory.CreateDirectory("/sdcard"); }
			catch (Exception e) { Console.WriteLine("phone: no external storage: " + e.Message); }
			oldProxy = WebRequest.DefaultWebProxy;
			oldHttpProxy = HttpClient.DefaultProxy;
			WebRequest.DefaultWebProxy = HttpClient.DefaultProxy = new PhoneProxy();
			Session++;
			Closed = null;
			AppContext = new Application();
			var q = queue = new BlockingCollection<Action>();
			ui = new Thread(() => {
				SynchronizationContext.SetSynchronizationContext(new UiContext(q));
				foreach (var a in q.GetConsumingEnumerable())
					Run(a);
			}) { IsBackground = true, Name = "UI" };
			ui.Start();
			Invoke(() => {
				ApplyLocale();
				UpdateIdValues(App);
				var main = Types(App).FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
				if (main == null)
					throw new InvalidOperationException(AppName + " has no [Activity(MainLauncher = true)]");
				DoStart(new Intent(AppContext, main), null, -1);
				return 0;
			});
		}

		internal static void Stop()
		{
			var q = queue;
			if (q == null)
				return;
			q.CompleteAdding();
			if (!OnUiThread)
				ui.Join(10000);
			queue = null;
			ui = null;
			Close(null);
			lock (prefs) prefs.Clear();
			lock (notices) notices.Clear();
			WebRequest.DefaultWebProxy = oldProxy;
			HttpClient.DefaultProxy = oldHttpProxy;
			App = null;
			AppContext = null;
			names = null;
			files = null;
			strings = null;
			SettingsPath = null;
		}

		// Closes the app at once, as the OS kills its process: no more lifecycle calls.
		internal static void Close(string why)
		{
			Closed = why;
			AndroidEnvironment.Clear();
			Session++;
			Stack.Clear();
			Dialogs.Clear();
		}

		internal static void Notice(string line)
		{
			lock (notices) notices.Add(line);
		}

		internal static List<string> TakeNotices()
		{
			lock (notices) {
				var l = notices.ToList();
				notices.Clear();
				return l;
			}
		}

		// ---- the UI thread ----

		internal static bool Post(Action a)
		{
			var q = queue;
			try {
				q?.Add(a);
				return q != null;
			} catch (InvalidOperationException) {
				return false;
			}
		}

		internal static T Invoke<T>(Func<T> f)
		{
			if (OnUiThread)
				return f();
			if (queue == null)
				throw new InvalidOperationException("no app is running");
			var done = new ManualResetEventSlim();
			T r = default(T);
			Post(() => { try { r = f(); } finally { done.Set(); } });
			if (!done.Wait(60000))
				throw new TimeoutException("the app is not responding: its UI thread is busy");
			return r;
		}

		// Waits until the work queued so far, and the work it queues, is done.
		internal static void Idle()
		{
			var q = queue;
			for (int i = 0; i < 100 && q != null && Invoke(() => q.Count) > 0; i++) { }
		}

		static void Run(Action a)
		{
			try {
				a();
				Settle();
			} catch (Exception e) {
				Crash(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
			}
		}

		internal static void Crash(Exception e)
		{
			AndroidEnvironment.Raise(e);
			Console.WriteLine("FATAL EXCEPTION: main\n" + e);
			Notice("crash " + e.GetType().FullName + ": " + e.Message);
			Close("crashed");
		}

		class UiContext : SynchronizationContext
		{
			readonly BlockingCollection<Action> q;

			public UiContext(BlockingCollection<Action> q) { this.q = q; }

			public override void Post(SendOrPostCallback d, object state)
			{
				try { q.Add(() => d(state)); }
				catch (InvalidOperationException) { }
			}

			public override void Send(SendOrPostCallback d, object state)
			{
				if (OnUiThread)
					d(state);
				else
					Invoke(() => { d(state); return 0; });
			}

			public override SynchronizationContext CreateCopy() { return this; }
		}

		// After each piece of UI work, as a layout pass would: lists fetch their rows from their
		// adapters, and a spinner whose selection differs from the last one it reported fires
		// ItemSelected, one at a time until nothing changes.
		static void Settle()
		{
			for (int n = 0; n < 1000 && Top != null; n++) {
				var views = Visible(false);
				var dirty = views.OfType<AdapterView>().Where(v => v.dirty).ToList();
				foreach (var v in dirty)
					v.Layout();
				if (dirty.Count > 0)
					continue;
				var spinner = views.OfType<Spinner>().FirstOrDefault(s => s.Unreported);
				if (spinner == null)
					return;
				spinner.Report();
			}
		}

		internal static List<Dialog> ShownDialogs()
		{
			var top = Top;
			return Dialogs.Where(d => d.owner != null && (d.owner == top || d.owner.parent == top)).ToList();
		}

		// Views on screen in layout order: dialogs first (the last shown on top), then the top activity.
		// Gone views and their children are left out; so are invisible ones when only tappable ones count.
		internal static List<View> Visible(bool tappable)
		{
			var l = new List<View>();
			var dialogs = ShownDialogs();
			if (tappable && dialogs.Count > 0)
				Collect(dialogs.Last().decor, l, true);
			else {
				foreach (var d in dialogs)
					Collect(d.decor, l, tappable);
				if (Top != null)
					Collect(Top.decor, l, tappable);
			}
			return l;
		}

		static void Collect(View v, List<View> l, bool tappable)
		{
			if (v.Visibility == ViewStates.Gone || tappable && v.Visibility == ViewStates.Invisible)
				return;
			l.Add(v);
			if (v is ViewGroup g)
				foreach (var c in g.children.ToList())
					Collect(c, l, tappable);
		}

		// ---- activities ----

		internal static void StartActivity(Intent intent, Activity caller, int requestCode)
		{
			// An implicit intent is only recorded as a notice and nothing starts. On Android it is
			// resolved against installed apps, and startActivity throws ActivityNotFoundException
			// when none matches.
			if (intent.component == null) {
				Notice("intent " + intent.Describe());
				return;
			}
			int s = Session;
			Post(() => { if (s == Session) DoStart(intent, caller, requestCode); });
		}

		internal static void DoStart(Intent intent, Activity caller, int requestCode)
		{
			var t = intent.component;
			// Android throws ActivityNotFoundException here, and also for an activity the manifest
			// does not declare. This stub accepts any Activity subclass, with or without
			// [Activity], and throws InvalidOperationException, which ends in Crash when it runs
			// on the UI thread.
			if (!typeof(Activity).IsAssignableFrom(t))
				throw new InvalidOperationException("Unable to find explicit activity class " + t.FullName);
			var top = Top;
			Activity a = null;
			var cleared = new List<Activity>();
			int i = Stack.FindLastIndex(x => x.GetType() == t);
			if (i >= 0 && (intent.flags & ActivityFlags.ClearTop) != 0) {
				// Standard launch mode: the old instance goes too and a new one is created.
				cleared = Stack.GetRange(i, Stack.Count - i);
				Stack.RemoveRange(i, Stack.Count - i);
			} else if (i >= 0 && (intent.flags & ActivityFlags.ReorderToFront) != 0) {
				a = Stack[i];
				Stack.RemoveAt(i);
				Stack.Add(a);
			}
			if (top != null && top != a)
				Pause(top);
			if (a == null) {
				a = New(t, intent);
				a.noHistory = (intent.flags & ActivityFlags.NoHistory) != 0 || t.GetCustomAttribute<ActivityAttribute>()?.NoHistory == true;
				if (requestCode >= 0) {
					a.resultTo = caller;
					a.requestCode = requestCode;
				}
				Stack.Add(a);
				a.DoCreate();
			}
			if (!a.finishing)
				Resume(a);
			if (top != null && top != a) {
				StopA(top);
				if (top.noHistory && !cleared.Contains(top))
					Finished(top);
			}
			foreach (var c in cleared)
				Finished(c);
		}

		static Activity New(Type t, Intent intent)
		{
			var a = (Activity)Activator.CreateInstance(t);
			a.Intent = intent;
			a.session = Session;
			return a;
		}

		internal static Activity NewChild(TabActivity parent, Intent intent)
		{
			var a = New(intent.component, intent);
			a.parent = parent;
			a.DoCreate();
			return a;
		}

		internal static void DoFinish(Activity a)
		{
			if (!Stack.Contains(a))
				return;
			bool wasTop = Top == a;
			if (wasTop)
				Pause(a);
			Stack.Remove(a);
			Result(a);
			if (wasTop && Top != null && !Top.finishing)
				Resume(Top);
			Destroy(a);
		}

		static void Finished(Activity a)
		{
			Stack.Remove(a);
			a.finishing = true;
			Result(a);
			Destroy(a);
		}

		static void Result(Activity a)
		{
			var to = a.resultTo;
			a.resultTo = null;
			if (to != null && to.state != Activity.St.Destroyed)
				to.DoActivityResult(a.requestCode, a.resultCode, a.resultData);
		}

		internal static void Back()
		{
			// The top dialog is always dismissed, not cancelled. Android instead calls cancel,
			// which fires the cancel listener first, and leaves a dialog made non-cancelable open
			// on Back.
			var d = ShownDialogs().LastOrDefault();
			if (d != null)
				d.Dismiss();
			else if (Top != null)
				Top.OnBackPressed();
		}

		static IEnumerable<Activity> Children(Activity a)
		{
			return a is TabActivity t && t.host != null ? t.host.tabs.Select(x => x.activity).Where(x => x != null) : Enumerable.Empty<Activity>();
		}

		internal static void Resume(Activity a)
		{
			if (a.state == Activity.St.Created || a.state == Activity.St.Stopped)
				a.DoStart();
			if (a.state == Activity.St.Started || a.state == Activity.St.Paused)
				a.DoResume();
			if (a is TabActivity t && t.host?.CurrentActivity != null)
				Resume(t.host.CurrentActivity);
		}

		internal static void Pause(Activity a)
		{
			if (a.state == Activity.St.Resumed)
				a.DoPause();
			if (a is TabActivity t && t.host?.CurrentActivity != null)
				Pause(t.host.CurrentActivity);
		}

		static void StopA(Activity a)
		{
			Pause(a);
			if (a.state == Activity.St.Paused || a.state == Activity.St.Started)
				a.DoStop();
			foreach (var c in Children(a))
				StopA(c);
		}

		static void Destroy(Activity a)
		{
			StopA(a);
			a.finishing = true;
			Dialogs.RemoveAll(d => d.owner == a);
			if (a.state != Activity.St.Destroyed)
				a.DoDestroy();
			foreach (var c in Children(a))
				Destroy(c);
		}

		// ---- resources ----

		static Dictionary<int, (string kind, string name)> names;
		static Dictionary<string, int> ids;
		static Dictionary<string, string> files;
		static Dictionary<string, string> strings;
		static readonly HashSet<Assembly> updated = new HashSet<Assembly>();

		internal static Type[] Types(Assembly a)
		{
			try { return a.GetTypes(); }
			catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
		}

		static Type ResourceClass(Assembly a)
		{
			return Types(a).FirstOrDefault(t => t.Name == "Resource" && !t.IsNested && t.GetMethod("UpdateIdValues", Type.EmptyTypes) != null);
		}

		// Once per app: lets the app copy its ids into the libraries' Resource classes.
		internal static void UpdateIdValues(Assembly a)
		{
			if (a == typeof(Host).Assembly)
				a = App;
			if (a == null)
				return;
			lock (updated)
				if (!updated.Add(a))
					return;
			ResourceClass(a)?.GetMethod("UpdateIdValues", Type.EmptyTypes).Invoke(null, null);
		}

		static void LoadIds()
		{
			if (names != null)
				return;
			var n = new Dictionary<int, (string, string)>();
			ids = new Dictionary<string, int>();
			void Add(Type r, string prefix)
			{
				if (r != null)
					foreach (var k in r.GetNestedTypes())
						foreach (var f in k.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int))) {
							int v = (int)(f.IsLiteral ? f.GetRawConstantValue() : f.GetValue(null));
							string kind = k.Name.ToLowerInvariant(), name = prefix + (prefix == "" ? f.Name : f.Name.ToLowerInvariant());
							n[v] = (kind, name);
							ids[kind + "/" + name] = v;
						}
			}
			Add(typeof(Android.Resource), "android:");
			Add(ResourceClass(App), "");
			names = n;
		}

		// "id", "x" -> the app's Resource.Id.x; "id", "android:list" -> Android.Resource.Id.List.
		internal static int Id(string kind, string name)
		{
			LoadIds();
			if (ids.TryGetValue(kind + "/" + name, out int v))
				return v;
			throw new Resources.NotFoundException("no resource " + kind + "/" + name);
		}

		// An id name, or the number of an id the app set in code.
		internal static bool TryId(string name, out int id)
		{
			LoadIds();
			return ids.TryGetValue("id/" + name, out id) || int.TryParse(name, out id);
		}

		internal static string IdName(int id)
		{
			LoadIds();
			return id == 0 ? null : names.TryGetValue(id, out var k) && k.kind == "id" ? k.name : id.ToString();
		}

		static string Name(int id, string kind)
		{
			LoadIds();
			if (names.TryGetValue(id, out var k) && k.kind == kind)
				return k.name;
			throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x") + " is no " + kind);
		}

		static Dictionary<string, string> Files()
		{
			return files ?? (files = App.GetManifestResourceNames().ToDictionary(n => n.Replace('\\', '/'), n => n));
		}

		static Stream Open(string path)
		{
			return Files().TryGetValue(path, out var n) ? App.GetManifestResourceStream(n) : null;
		}

		internal static Stream OpenAsset(string path)
		{
			return Open("Assets/" + path.TrimStart('/')) ?? throw new FileNotFoundException(path);
		}

		internal static string GetString(int id)
		{
			var name = Name(id, "string");
			if (strings == null) {
				var d = new Dictionary<string, string>();
				// Only Resources/values/ is read, so qualified folders such as values-fr or
				// values-land are never used. Android picks those by the current locale and
				// configuration.
				foreach (var file in Files().Keys.Where(k => k.StartsWith("Resources/values/") && k.EndsWith(".xml")))
					using (var st = Open(file))
						foreach (var e in XDocument.Load(st).Root.Elements("string"))
							d[(string)e.Attribute("name")] = Unescape(e.Value);
				strings = d;
			}
			if (strings.TryGetValue(name, out var s))
				return s;
			throw new Resources.NotFoundException("String resource ID #0x" + id.ToString("x") + " (" + name + ") is in no Resources/values/*.xml");
		}

		static string Unescape(string s)
		{
			s = s.Trim();
			if (s.Length > 1 && s[0] == '"' && s[s.Length - 1] == '"')
				s = s.Substring(1, s.Length - 2);
			return s.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");
		}

		// A drawable id names a file Resources/drawable*/<name>.<ext>, or Android has no such resource.
		internal static string DrawableName(int id)
		{
			var name = Name(id, "drawable");
			if (!Files().Keys.Any(k => k.StartsWith("Resources/drawable") && Path.GetFileName(k).Split('.')[0] == name))
				throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x") + " (drawable " + name + ") has no file");
			return name;
		}

		// ---- layouts ----

		static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
		static readonly Dictionary<string, Type> viewTypes = new Dictionary<string, Type>();

		internal static View Inflate(Context context, int id)
		{
			if (id == Android.Resource.Layout.SimpleListItem1)
				return new TextView(context) { Id = Android.Resource.Id.Text1 };
			var name = Name(id, "layout");
			var st = Open("Resources/layout/" + name + ".axml") ?? Open("Resources/layout/" + name + ".xml");
			if (st == null)
				throw new Resources.NotFoundException("layout " + name + " has no Resources/layout/" + name + ".axml");
			using (st)
				return Build(XDocument.Load(st, LoadOptions.SetLineInfo).Root, context, name);
		}

		static View Build(XElement e, Context context, string layout)
		{
			// Only the android:id, android:text and android:visibility attributes are applied; all
			// others, such as sizes, hints or onClick, are ignored. A text reference other than
			// @string/ stays literal. Tags like include, merge or fragment find no view type and
			// throw InflateException, where Android handles them.
			string tag = e.Name.LocalName, where = "layout " + layout + " line " + ((IXmlLineInfo)e).LineNumber + ": ";
			var t = ViewType(tag) ?? throw new InflateException(where + "Error inflating class " + tag);
			var ctor = t.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
			var v = ctor != null ? (View)ctor.Invoke(new object[] { context, new AttributeSet() }) : (View)Activator.CreateInstance(t, context);
			var id = (string)e.Attribute(A + "id");
			if (id != null) {
				int slash = id.IndexOf('/');
				string name = id.Substring(slash + 1);
				if (!id.StartsWith("@") || slash < 0 || !TryId(id.StartsWith("@android:") ? "android:" + name.ToLowerInvariant() : name, out int v2))
					throw new InflateException(where + "no resource id " + id);
				v.Id = v2;
			}
			var text = (string)e.Attribute(A + "text");
			if (text != null && v is TextView tv)
				tv.Text = text.StartsWith("@string/") ? GetString(Id("string", text.Substring(8))) : text;
			var vis = (string)e.Attribute(A + "visibility");
			v.Visibility = vis == "gone" ? ViewStates.Gone : vis == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			foreach (var c in e.Elements()) {
				if (!(v is ViewGroup g))
					throw new InflateException(where + tag + " cannot hold child views");
				g.AddView(Build(c, context, layout));
			}
			return v;
		}

		// Framework widgets by short name; custom views by full type name, any case.
		static Type ViewType(string tag)
		{
			lock (viewTypes) {
				if (viewTypes.TryGetValue(tag, out var t) && t != null)
					return t;
				var own = typeof(View).Assembly;
				if (!tag.Contains('.'))
					t = own.GetType("Android.Widget." + tag) ?? own.GetType("Android.Views." + tag);
				else {
					var all = new List<Assembly> { App };
					foreach (var r in App.GetReferencedAssemblies())
						try { all.Add(Assembly.Load(r)); } catch (Exception) { }
					all.AddRange(AppDomain.CurrentDomain.GetAssemblies());
					t = all.Distinct().SelectMany(Types).FirstOrDefault(x => string.Equals(x.FullName, tag, StringComparison.OrdinalIgnoreCase));
				}
				if (t != null && (!typeof(View).IsAssignableFrom(t) || t.IsAbstract))
					t = null;
				return viewTypes[tag] = t;
			}
		}

		// ---- preferences, services, settings ----

		static readonly Dictionary<string, SharedPreferences> prefs = new Dictionary<string, SharedPreferences>();

		internal static ISharedPreferences Prefs(string name)
		{
			lock (prefs) {
				if (!prefs.TryGetValue(name, out var p))
					prefs[name] = p = new SharedPreferences(Path.Combine(DataDir, "shared_prefs", name + ".json"));
				return p;
			}
		}

		internal static Java.Lang.Object Service(string name)
		{
			switch (name) {
			case Context.WifiService: return new WifiManager();
			case Context.ConnectivityService: return new ConnectivityManager();
			case Context.TelephonyService: return new TelephonyManager();
			case Context.WindowService: return new WindowManager();
			// Any service name outside these four gives null, including ones such as location or
			// notification services, for which Android returns a manager.
			default: return null;
			}
		}

		internal static void Fill(DisplayMetrics m)
		{
			var d = Settings.Display;
			m.WidthPixels = d.Width;
			m.HeightPixels = d.Height;
			m.Density = d.Density;
		}

		internal static void ApplyLocale()
		{
			var c = new CultureInfo(Settings.Locale ?? "en-US");
			if (CultureInfo.CurrentCulture.Name == c.Name && CultureInfo.DefaultThreadCurrentCulture?.Name == c.Name)
				return;
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = c;
			CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = c;
			// RegionInfo.CurrentRegion is cached until this.
			c.ClearCachedData();
		}

		internal static int Ip(string address)
		{
			// Android packs an IPv4 address little-endian: 192.168.1.23 has 192 in its low byte.
			return string.IsNullOrEmpty(address) ? 0 : BitConverter.ToInt32(IPAddress.Parse(address).GetAddressBytes(), 0);
		}

		static readonly JsonSerializerOptions json = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };

		// The device settings file, read again at every query so a person can edit it while the app runs.
		internal static PhoneSettings Settings
		{
			get { return ReadSettings(SettingsPath ?? throw new InvalidOperationException("no phone is running")); }
		}

		internal static PhoneSettings ReadSettings(string path)
		{
			for (int i = 0; ; i++)
				try {
					return JsonSerializer.Deserialize<PhoneSettings>(File.ReadAllText(path), json);
				} catch (Exception e) when (i < 5 && (e is JsonException || e is IOException && !(e is FileNotFoundException))) {
					Thread.Sleep(50);
				}
		}

		internal class PhoneSettings
		{
			public string Locale { get; set; }
			public string HttpProxy { get; set; }
			public string PhoneNumber { get; set; }
			public List<AccountS> Accounts { get; set; } = new List<AccountS>();
			public DisplayS Display { get; set; } = new DisplayS();
			public WifiS Wifi { get; set; } = new WifiS();
			public MobileS Mobile { get; set; } = new MobileS();
			public List<NetIf> NetworkInterfaces { get; set; } = new List<NetIf>();

			// The network in range whose SSID the phone is joined to, if Wi-Fi is on.
			internal ScanS Connected
			{
				get { return Wifi.Enabled && !string.IsNullOrEmpty(Wifi.ConnectedTo) ? Wifi.ScanResults.FirstOrDefault(r => r.Ssid == Wifi.ConnectedTo) : null; }
			}

			internal bool Online { get { return Connected != null || Mobile.Connected; } }
		}

		internal class AccountS { public string Name { get; set; } public string Type { get; set; } }
		internal class DisplayS { public int Width { get; set; } = 1080; public int Height { get; set; } = 1920; public float Density { get; set; } = 3; }
		internal class MobileS { public bool Connected { get; set; } }
		internal class NetIf { public string Name { get; set; } public string DisplayName { get; set; } public List<string> Addresses { get; set; } = new List<string>(); }
		internal class ScanS { public string Ssid { get; set; } public string Bssid { get; set; } public int Frequency { get; set; } public int Level { get; set; } public string Capabilities { get; set; } }
		internal class DhcpS { public string IpAddress { get; set; } public string Gateway { get; set; } public string Dns1 { get; set; } public string Dns2 { get; set; } public string ServerAddress { get; set; } }

		internal class WifiS
		{
			public bool Enabled { get; set; }
			public string MacAddress { get; set; }
			public string ConnectedTo { get; set; }
			public int NetworkId { get; set; }
			public string IpAddress { get; set; }
			public int LinkSpeed { get; set; }
			public DhcpS Dhcp { get; set; } = new DhcpS();
			public List<ScanS> ScanResults { get; set; } = new List<ScanS>();
		}

		// The phone's HTTP proxy: the settings' httpProxy while a network is up, else a closed
		// loopback port, so downloads fail as they do offline.
		class PhoneProxy : IWebProxy
		{
			static int closedPort;

			public ICredentials Credentials { get; set; }

			public System.Uri GetProxy(System.Uri destination)
			{
				var s = Settings;
				if (s.Online)
					return string.IsNullOrEmpty(s.HttpProxy) ? null : new System.Uri(s.HttpProxy);
				if (closedPort == 0) {
					var l = new TcpListener(IPAddress.Loopback, 0);
					l.Start();
					closedPort = ((IPEndPoint)l.LocalEndpoint).Port;
					l.Stop();
				}
				return new System.Uri("http://127.0.0.1:" + closedPort + "/");
			}

			public bool IsBypassed(System.Uri host) { return host.IsLoopback; }
		}
	}
}
