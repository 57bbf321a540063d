// Stand-in for the phone a person holds: starts an app's launcher activity on the stand-in Android host, takes touches as text commands and returns the screen as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Device
{
	public class Phone : IDisposable
	{
		static Web.WebServer web;

		// The app's data folder: files/ (its Personal folder), shared_prefs/, logs/.
		public string DataFolder { get { return Host.DataDir; } }

		// Starts the app (TorriRel or NetworkInfo) and returns its first screen. Defaults: the
		// phone.json beside this assembly, and the data/ folder beside it, which also keeps the
		// dealer queries the web stand-in accepted.
		public string Start(string app, string settings = null, string data = null)
		{
			Stop();
			settings = settings ?? Path.Combine(AppContext.BaseDirectory, "phone.json");
			data = data ?? Path.Combine(AppContext.BaseDirectory, "data");
			var proxy = Host.ReadSettings(settings).HttpProxy;
			if (!string.IsNullOrEmpty(proxy)) {
				var u = new Uri(proxy);
				if (u.IsLoopback)
					web = Web.WebServer.Start("http://" + u.Host + ":" + u.Port + "/", Path.Combine(data, "dealer-queries.log"));
			}
			Host.Start(Assembly.Load(new AssemblyName(app)), settings, data);
			return Output(null);
		}

		public void Stop()
		{
			Host.Stop();
			web?.Stop();
			web = null;
		}

		public void Dispose() { Stop(); }

		// One command: screen, tap <id>, tap <list> <row> [<id>], select <spinner> <pos>,
		// type <id> <text>, tab <tag>, back, start <Activity> [k=v ...], wait <ms>, quit.
		public string Run(string command)
		{
			var w = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			string cmd = w.Length > 0 ? w[0] : "screen";
			int n = 0, row = 0;
			Func<string> work = null;
			switch (cmd) {
			case "screen":
				break;
			case "quit":
				Stop();
				return "(phone off)";
			case "wait":
				if (w.Length < 2 || !int.TryParse(w[1], out n))
					return Output("usage: wait <ms>");
				Thread.Sleep(n);
				break;
			case "back":
				work = () => { Host.Back(); return null; };
				break;
			case "tap":
				if (w.Length == 2)
					work = () => Tap(w[1]);
				else if (w.Length >= 3 && int.TryParse(w[2], out row))
					work = () => TapRow(w[1], row, w.Length > 3 ? w[3] : null);
				break;
			case "select":
				if (w.Length == 3 && int.TryParse(w[2], out n))
					work = () => Select(w[1], n);
				break;
			case "type":
				if (w.Length >= 2)
					work = () => Type(w[1], command.Trim().Substring(command.Trim().IndexOf(w[1], 4) + w[1].Length).Trim());
				break;
			case "tab":
				if (w.Length == 2)
					work = () => Tab(w[1]);
				break;
			case "start":
				if (w.Length >= 2)
					work = () => StartActivity(w[1], w.Skip(2));
				break;
			default:
				return Output("unknown command " + cmd);
			}
			if (work == null && cmd != "screen" && cmd != "wait")
				return Output("usage: " + cmd + " ...");
			string msg = null;
			if (work != null && Host.Top == null && cmd != "start")
				msg = "no app on screen";
			else if (work != null)
				msg = Host.Invoke(() => { Host.ApplyLocale(); return work(); });
			return Output(msg);
		}

		string Output(string msg)
		{
			Host.Idle();
			string screen = Host.Invoke(Render);
			var sb = new StringBuilder();
			foreach (var n in Host.TakeNotices())
				sb.Append("* ").AppendLine(n);
			if (msg != null)
				sb.Append("! ").AppendLine(msg);
			return sb.Append(screen).ToString();
		}

		// ---- commands, run on the UI thread; a message means the touch went nowhere ----

		static View Find(string name, out string msg)
		{
			msg = null;
			int id;
			if (!Host.TryId(name.StartsWith("android:") ? "android:" + name.Substring(8).ToLowerInvariant() : name, out id)) {
				msg = "no id " + name + " in the app's Resource.Id";
				return null;
			}
			var v = Host.Visible(true).FirstOrDefault(x => x.Id == id);
			if (v == null)
				msg = "no view " + name + " on screen" + (Host.ShownDialogs().Count > 0 ? " (a dialog is open)" : "");
			return v;
		}

		static string Tap(string name)
		{
			var v = Find(name, out string msg);
			if (v == null)
				return msg;
			if (!v.Enabled)
				return name + " is disabled";
			v.PerformClick();
			return null;
		}

		static string TapRow(string name, int row, string inner)
		{
			var list = Find(name, out string msg) as AdapterView;
			if (list == null)
				return msg ?? name + " is no list";
			if (row < 0 || row >= list.children.Count)
				return name + " has no row " + row;
			var r = list.children[row];
			if (inner != null) {
				if (!Host.TryId(inner, out int id) || !(r.FindViewById(id) is View v) || v.Visibility != ViewStates.Visible)
					return "no view " + inner + " in row " + row;
				if (!v.Enabled)
					return inner + " is disabled";
				v.PerformClick();
			} else if (!r.PerformClick())
				list.FireItemClick(row);
			return null;
		}

		static string Select(string name, int position)
		{
			var s = Find(name, out string msg) as Spinner;
			if (s == null)
				return msg ?? name + " is no spinner";
			if (position < 0 || position >= (s.Adapter?.Count ?? 0))
				return name + " has no item " + position;
			s.SetSelection(position);
			return null;
		}

		static string Type(string name, string text)
		{
			var e = Find(name, out string msg) as EditText;
			if (e == null)
				return msg ?? name + " is no EditText";
			e.Text = text;
			return null;
		}

		static string Tab(string tag)
		{
			var t = Host.Visible(true).OfType<TabHost>().FirstOrDefault();
			int i = t == null ? -1 : t.tabs.FindIndex(x => x.tag == tag);
			if (i < 0)
				return "no tab " + tag + " on screen";
			t.SetCurrent(i);
			return null;
		}

		// As `am start`: an intent from outside, numbers as int extras.
		static string StartActivity(string name, IEnumerable<string> extras)
		{
			var t = Host.Types(Host.App).FirstOrDefault(x => typeof(Activity).IsAssignableFrom(x) && (x.Name == name || x.FullName == name));
			if (t == null)
				return "no activity " + name + " in " + Host.AppName;
			var intent = new Intent(Host.AppContext, t);
			foreach (var kv in extras) {
				int eq = kv.IndexOf('=');
				if (eq < 0)
					return "extra " + kv + " is no key=value";
				string k = kv.Substring(0, eq), v = kv.Substring(eq + 1);
				// Unlike am start, which takes each extra's type from its flag (--es, --ei), this
				// makes any value that parses as a number an int extra, so a string extra made
				// only of digits cannot be sent.
				if (int.TryParse(v, out int i))
					intent.PutExtra(k, i);
				else
					intent.PutExtra(k, v);
			}
			Host.Closed = null;
			Host.DoStart(intent, null, -1);
			return null;
		}

		// ---- the screen ----

		static string Render()
		{
			var top = Host.Top;
			if (top == null)
				return "(no activity" + (Host.Closed != null ? ": the app " + Host.Closed : "") + ")";
			var sb = new StringBuilder(top.GetType().Name).AppendLine();
			foreach (var d in Host.ShownDialogs()) {
				sb.AppendLine("  dialog");
				foreach (var c in d.decor.children)
					Draw(sb, c, 2, "");
			}
			foreach (var c in top.decor.children)
				Draw(sb, c, 1, "");
			return sb.ToString().TrimEnd();
		}

		static void Draw(StringBuilder sb, View v, int depth, string prefix)
		{
			sb.Append(' ', depth * 2).Append(prefix);
			var g = v as ViewGroup;
			if (v is DecorView) {
				// A tab's activity, nested where its tab content goes.
				sb.AppendLine(v.Context.GetType().Name);
			} else {
				var parts = new List<string> { Host.IdName(v.Id) ?? "-", v.GetType().Name, v.HostDescribe() };
				if (v.Visibility != ViewStates.Visible)
					parts.Add(v.Visibility == ViewStates.Gone ? "gone" : "invisible");
				if (!v.Enabled)
					parts.Add("disabled");
				sb.AppendLine(string.Join(" ", parts.Where(p => !string.IsNullOrEmpty(p))));
				if (v.Visibility != ViewStates.Visible || v is Spinner)
					return;
			}
			if (g != null)
				for (int i = 0; i < g.children.Count; i++)
					Draw(sb, g.children[i], depth + 1, v is AdapterView ? "[" + i + "] " : "");
		}
	}
}
