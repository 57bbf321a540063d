// Stand-in for the remote sites TorriRel calls (its photo site and its dealer-query API): a small HTTP/1.1 server on 127.0.0.1 that the phone's HTTP proxy points at.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace Web
{
	// HttpListener matches a proxy request's absolute URL against its own host, so a plain socket server takes them instead.
	public class WebServer
	{
		string queryLog; // each accepted dealer query, one request URL a line
		TcpListener listener;
		readonly object logLock = new object ();

		public static WebServer Start (string prefix, string queryLog)
		{
			Uri u = new Uri (prefix);
			IPAddress ip;
			if (!IPAddress.TryParse (u.Host, out ip))
				ip = IPAddress.Loopback;
			WebServer s = new WebServer ();
			s.queryLog = queryLog;
			s.listener = new TcpListener (ip, u.Port);
			s.listener.Start ();
			Task.Run (s.AcceptLoop);
			return s;
		}

		public void Stop ()
		{
			listener.Stop ();
		}

		async Task AcceptLoop ()
		{
			while (true) {
				TcpClient client;
				try {
					client = await listener.AcceptTcpClientAsync ();
				} catch (Exception) {
					return; // stopped
				}
				_ = Task.Run (() => Serve (client));
			}
		}

		void Serve (TcpClient client)
		{
			using (client) {
				try {
					NetworkStream stream = client.GetStream ();
					StreamReader reader = new StreamReader (stream, Encoding.Latin1);
					string[] line = (reader.ReadLine () ?? "").Split (' ');
					if (line.Length < 3)
						return;
					string host = "localhost", expect = null, header;
					int length = 0;
					while (!string.IsNullOrEmpty (header = reader.ReadLine ())) {
						int colon = header.IndexOf (':');
						if (colon < 0)
							continue;
						string name = header.Substring (0, colon).Trim ().ToLowerInvariant (), value = header.Substring (colon + 1).Trim ();
						if (name == "host")
							host = value;
						else if (name == "content-length")
							length = int.Parse (value);
						else if (name == "expect")
							expect = value;
					}
					if (length > 0 && expect != null && expect.ToLowerInvariant () == "100-continue")
						Write (stream, "HTTP/1.1 100 Continue\r\n\r\n");
					char[] body = new char[length];
					for (int read = 0, n; read < length && (n = reader.Read (body, read, length - read)) > 0; read += n) { }
					// the request target is an absolute URL through a proxy, a path when called directly
					Uri url = line[1].StartsWith ("/") ? new Uri ("http://" + host + line[1]) : new Uri (line[1]);
					Respond (stream, line[0], url);
				} catch (Exception e) {
					Console.WriteLine ("web: " + e.Message);
				}
			}
		}

		void Respond (NetworkStream stream, string method, Uri url)
		{
			string path = Uri.UnescapeDataString (url.AbsolutePath);
			if (method == "POST" && path == "/api/kna-send-dealers-queries/") {
				var q = HttpUtility.ParseQueryString (url.Query);
				long offer;
				string reason = null;
				if (!long.TryParse (q["offer_id"], out offer))
					reason = "offer_id is not a number";
				else if (string.IsNullOrEmpty (q["user_phone"]))
					reason = "user_phone is empty";
				else if (string.IsNullOrEmpty (q["user_email"]) || !q["user_email"].Contains ("@"))
					reason = "user_email is not an e-mail address";
				if (reason == null) {
					lock (logLock)
						File.AppendAllText (queryLog, url.AbsoluteUri + "\n");
					Console.WriteLine ("web: dealer query accepted: " + url.AbsoluteUri);
				}
				string json = reason == null ? "{\"status\":\"success\"}" : "{\"status\":\"error\",\"reason\":\"" + reason + "\"}";
				Send (stream, "200 OK", "application/json; charset=utf-8", Encoding.UTF8.GetBytes (json));
				return;
			}
			Stream file = method == "GET" && (path.StartsWith ("/gallery/") || path.StartsWith ("/gfx/katalog/"))
				? typeof (WebServer).Assembly.GetManifestResourceStream ("www" + path) : null;
			if (file == null) {
				Send (stream, "404 Not Found", "text/plain", Encoding.UTF8.GetBytes ("not found: " + path));
				return;
			}
			using (file) {
				MemoryStream data = new MemoryStream ();
				file.CopyTo (data);
				string ext = Path.GetExtension (path).ToLowerInvariant ();
				string type = ext == ".jpg" || ext == ".jpeg" ? "image/jpeg" : ext == ".png" ? "image/png" : ext == ".gif" ? "image/gif" : "application/octet-stream";
				Send (stream, "200 OK", type, data.ToArray ());
			}
		}

		static void Send (NetworkStream stream, string status, string type, byte[] body)
		{
			Write (stream, "HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write (body, 0, body.Length);
		}

		static void Write (NetworkStream stream, string text)
		{
			byte[] bytes = Encoding.ASCII.GetBytes (text);
			stream.Write (bytes, 0, bytes.Length);
		}
	}
}
