// Stand-in for Google Analytics' Google.Analytics.Tracking.EasyTracker: each activity start and stop queues a screen hit for GAServiceManager to send.
using System;
using System.IO;
using Android.App;
using Android.Content;

namespace Google.Analytics.Tracking
{
	public class EasyTracker
	{
		static readonly EasyTracker instance = new EasyTracker ();

		public static EasyTracker GetInstance (Context context)
		{
			return instance;
		}

		public void ActivityStart (Activity activity)
		{
			Hit (activity, "activity_start");
		}

		public void ActivityStop (Activity activity)
		{
			Hit (activity, "activity_stop");
		}

		static void Hit (Activity activity, string kind)
		{
			string log = Path.Combine (activity.ApplicationInfo.DataDir, "logs", "analytics.log");
			GAServiceManager.Instance.Queue (log, DateTime.Now.ToString ("s") + " screen " + kind + " " + activity.GetType ().FullName);
		}
	}
}
