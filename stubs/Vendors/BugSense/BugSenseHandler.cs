// Stand-in for the BugSense SDK's BugSense.BugSenseHandler: starts a session and records every unhandled exception in the app's crash log.
using System;
using System.IO;
using Android.Content;
using Android.Runtime;
using BugSense.Model;

namespace BugSense
{
	public class BugSenseHandler
	{
		public static BugSenseHandler Instance { get; } = new BugSenseHandler ();

		ExceptionManager manager;
		string log;

		/// <summary>
		/// Crashes go only to logs/crashes.log and the console in this stub, where the BugSense SDK
		/// sends them to its service.
		/// </summary>
		public void InitAndStartSession (ExceptionManager exceptionManager, Context context, string apiKey)
		{
			manager = exceptionManager;
			log = Path.Combine (context.ApplicationInfo.DataDir, "logs", "crashes.log");
			AndroidEnvironment.UnhandledExceptionRaiser -= OnCrash;
			AndroidEnvironment.UnhandledExceptionRaiser += OnCrash;
			AppDomain.CurrentDomain.UnhandledException -= OnThreadCrash;
			AppDomain.CurrentDomain.UnhandledException += OnThreadCrash;
			manager.Write (log, "session started, API key " + apiKey, null);
		}

		void OnCrash (object sender, RaiseThrowableEventArgs e)
		{
			Record (e.Exception);
		}

		void OnThreadCrash (object sender, UnhandledExceptionEventArgs e)
		{
			Record (e.ExceptionObject as Exception);
		}

		void Record (Exception e)
		{
			manager.Write (log, "unhandled " + e.GetType ().FullName + ": " + e.Message, e);
		}
	}
}
