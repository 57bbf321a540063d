// Stand-in for the Facebook SDK's login screen Facebook.FBWebViewAuthActivity: shows the phone's Google account with log-in (Ok, "AccessToken", "UserId") and cancel (Canceled).
using Android.Accounts;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace Facebook
{
	[Activity (Label = "Facebook")]
	public class FBWebViewAuthActivity : Activity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			// Unlike the SDK's activity, which logs in through Facebook's page in a web view, this
			// stub uses the phone's first Google account.
			Account[] accounts = AccountManager.Get (this).GetAccountsByType ("com.google");
			string user = accounts.Length > 0 ? accounts [0].Name : null;

			var layout = new LinearLayout (this);
			layout.AddView (new TextView (this) { Text = "Log in to app " + Intent.GetStringExtra ("AppId") + " as " + (user ?? "(no account on this phone)") });
			layout.AddView (new TextView (this) { Text = "Permissions: " + Intent.GetStringExtra ("ExtendedPermissions") });
			var login = new Button (this) { Id = 1, Text = "Log in", Enabled = user != null };
			login.Click += delegate {
				var data = new Intent ();
				data.PutExtra ("AccessToken", FacebookClient.Issue (user));
				data.PutExtra ("UserId", user);
				SetResult (Result.Ok, data);
				Finish ();
			};
			var cancel = new Button (this) { Id = 2, Text = "Cancel" };
			cancel.Click += delegate {
				SetResult (Result.Canceled);
				Finish ();
			};
			layout.AddView (login);
			layout.AddView (cancel);
			SetContentView (layout);
		}
	}
}
