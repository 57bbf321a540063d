/*
 * Launcher splash activity that starts a crash-reporting session, copies a bundled SQLite database
 * from the app assets into the personal folder if no copy is there yet, and then opens CarsScreen.
 * The database paths are static properties that the static install, backup and logging helpers
 * share. OnStart and OnStop report the activity's start and stop to analytics.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Util;
using Android.Content.PM;
using TorriRel.DL.SQLite;
using Google.Analytics.Tracking;
using BugSense;
using BugSense.Model;

namespace TorriRel.Androids.Screens
{
	/// <summary>
	/// NoHistory keeps this activity off the back stack, so pressing back from CarsScreen does not
	/// return here.
	/// </summary>
	[Activity(Label = "@string/ApplicationName", MainLauncher = true, Icon = "@drawable/icon", Theme = "@style/Theme.Splash", NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
	public class SplashScreen : Activity
	{
	
			 public static  string DatabaseFilePath
			{
				get
				{
					// InstallDBFromAssets and BackupDatabase both use this path. Changing the file
					// name makes the app treat the database as not yet installed.
					var sqliteFilename = "minezoMobile_db_11.db3";
					var documentsPath =System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal); // Documents folder
					var path = System.IO.Path.Combine (documentsPath, sqliteFilename);
					
					return path;

				}
			}
			public static  string DatabaseFilePathClean
			{
				get
				{
					var sqliteFilename = "clean.db3";
					var documentsPath =System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal); // Documents folder
					var path = System.IO.Path.Combine (documentsPath, sqliteFilename);
					
					return path;

				}
			}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			BugSenseHandler.Instance.InitAndStartSession(new ExceptionManager(), ApplicationContext, "YOUR_BUGSENSE_API_KEY"); 
			base.OnCreate(savedInstanceState);
			// The copy runs synchronously before CarsScreen is started, so it finishes before the
			// next screen can open the database.
			InstallDBFromAssets("minezoMobile_db_backup.png");

			StartActivity(typeof(CarsScreen));
			
		}
		 public void InstallDBFromAssets(string assetsDbName)
           {

                string dstPath = DatabaseFilePath;
			             // An existing file is never overwritten. A changed asset only takes
			             // effect once this file is missing.
			             if (!File.Exists(DatabaseFilePath))
			             {
						     
						       try
						       {

									// Opens a connection to the clean database path and closes it
									// at once, before the copy begins.
									new SQLiteConnection(DatabaseFilePathClean, false).Close();
									Stream myInput = this.Assets.Open(assetsDbName);

								        Stream myOutput = new FileStream(dstPath,FileMode.OpenOrCreate);
								        byte[] buffer = new byte[1024];
								        int length;
									// Copies in chunks until Read returns 0 at the end of the
									// stream. For example, a 2500-byte asset is written as 1024,
									// 1024 and 452 bytes.
									while ((length = myInput.Read(buffer, 0, buffer.Length)) > 0)

								        {

								            myOutput.Write(buffer, 0, length);
								        }

								        myOutput.Flush();
								        myOutput.Close();
								        myInput.Close();

						            if(File.Exists(DatabaseFilePath))
						            {
							LogDebug("MAIN copying db " + assetsDbName + " successfull");

									}
			            		}
						       catch (Exception ex)
						       {
							LogDebug("MAIN copying db " + assetsDbName + " failed " + ex);
							// Removes a partial copy so that the next launch retries the install
							// instead of finding a file and skipping it.
							File.Delete(dstPath);
						       }

			             }
						else
						{
							LogDebug("MAIN db " + assetsDbName + " installed ");

				}
				

		
		}
		public static void BackupDatabase()
	{
			// Any earlier backup is deleted first, because File.Copy without overwrite throws when
			// the target already exists.
			if(File.Exists(DatabaseFilePath))
			{	 if(File.Exists("/sdcard/minezoMobile_db_backup.db3"))
				    {
						File.Delete("/sdcard/minezoMobile_db_backup.db3");

					}
				    string externalPath = "/sdcard/minezoMobile_db_backup.db3";
				File.Copy(DatabaseFilePath,externalPath);

			}


	
	
	}
	public static void LogDebug(string message)
	{
		Console.WriteLine(message);
		// The message goes to both the console and the Android log under the TorriRel tag.
		Log.Debug("TorriRel", message);
} 
/// <summary>
/// Sets the analytics local dispatch period to 5 on every start.
/// </summary>
protected override void OnStart() 
        { base.OnStart(); EasyTracker.GetInstance(this).ActivityStart(this); GAServiceManager.Instance.SetLocalDispatchPeriod(5); }

protected override void OnStop() 
        { base.OnStop(); EasyTracker.GetInstance(this).ActivityStop(this); }
}
}
