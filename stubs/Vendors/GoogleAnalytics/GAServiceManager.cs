// Stand-in for Google Analytics' Google.Analytics.Tracking.ServiceManager and GAServiceManager: queued hits are sent to the app's analytics log every local dispatch period.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Google.Analytics.Tracking
{
	public abstract class ServiceManager
	{
		public abstract void SetLocalDispatchPeriod (int seconds);
	}

	public class GAServiceManager : ServiceManager
	{
		public static GAServiceManager Instance { get; } = new GAServiceManager ();

		readonly List<KeyValuePair<string, string>> hits = new List<KeyValuePair<string, string>> ();
		Timer timer;
		int period;

		internal void Queue (string log, string hit)
		{
			lock (hits)
				hits.Add (new KeyValuePair<string, string> (log, hit));
		}

		public override void SetLocalDispatchPeriod (int seconds)
		{
			lock (hits) {
				if (seconds == period)
					return;
				period = seconds;
				if (timer != null)
					timer.Dispose ();
				timer = seconds > 0 ? new Timer (_ => Dispatch (), null, seconds * 1000, seconds * 1000) : null;
			}
		}

		/// <summary>
		/// Hits go to their log file and the console in this stub, where Google Analytics sends
		/// them to its servers.
		/// </summary>
		void Dispatch ()
		{
			lock (hits) {
				foreach (var hit in hits) {
					Directory.CreateDirectory (Path.GetDirectoryName (hit.Key));
					File.AppendAllText (hit.Key, hit.Value + Environment.NewLine);
					Console.WriteLine ("Analytics: " + hit.Value);
				}
				hits.Clear ();
			}
		}
	}
}
