// Stand-in for the Facebook SDK's Facebook.FacebookClient: a graph client for "me" and "me/feed", backed by the tokens the login screen issued and an in-memory feed per user.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Facebook
{
	public class FacebookClient
	{
		static readonly Dictionary<string, string> users = new Dictionary<string, string> ();
		static readonly Dictionary<string, List<string>> feeds = new Dictionary<string, List<string>> ();

		readonly string accessToken;

		public FacebookClient (string accessToken)
		{
			this.accessToken = accessToken;
		}

		internal static string Issue (string userId)
		{
			string token = Guid.NewGuid ().ToString ("N");
			lock (users)
				users [token] = userId;
			return token;
		}

		string User ()
		{
			lock (users)
				if (accessToken != null && users.TryGetValue (accessToken, out string user))
					return user;
			// A missing or unknown token throws InvalidOperationException in this stub, where the
			// Facebook SDK throws FacebookOAuthException.
			throw new InvalidOperationException ("Invalid OAuth access token.");
		}

		List<string> Feed (string user)
		{
			if (!feeds.TryGetValue (user, out List<string> feed))
				feeds [user] = feed = new List<string> ();
			return feed;
		}

		public Task<object> GetTaskAsync (string path)
		{
			return Task.Run<object> (() => {
				string user = User ();
				if (path == "me")
					return new Dictionary<string, object> { { "id", user } };
				// Only me and me/feed are known here, where the Facebook SDK sends any path to the
				// Graph API.
				throw new ArgumentException ("Unknown path: " + path);
			});
		}

		public Task<object> PostTaskAsync (string path, object parameters)
		{
			return Task.Run<object> (() => {
				string user = User ();
				if (path != "me/feed")
					throw new ArgumentException ("Unknown path: " + path);
				string post = string.Join ("; ", parameters.GetType ().GetProperties ().Select (p => p.Name + "=" + p.GetValue (parameters)));
				lock (feeds)
					Feed (user).Add (post);
				Console.WriteLine ("Facebook: posted to " + user + "'s feed: " + post);
				return new Dictionary<string, object> { { "id", user + "_" + Guid.NewGuid ().ToString ("N") } };
			});
		}
	}
}
