// Stand-in for the BugSense SDK's BugSense.Model.ExceptionManager: writes session and crash entries to the crash log and prints each.
using System;
using System.IO;

namespace BugSense.Model
{
	public class ExceptionManager
	{
		internal void Write (string log, string line, Exception e)
		{
			line = DateTime.Now.ToString ("s") + " " + line;
			lock (this) {
				Directory.CreateDirectory (Path.GetDirectoryName (log));
				File.AppendAllText (log, line + Environment.NewLine + (e == null ? "" : e + Environment.NewLine));
			}
			Console.WriteLine ("BugSense: " + line + " (" + log + ")");
		}
	}
}
