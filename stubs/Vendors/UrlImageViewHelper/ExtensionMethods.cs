// Stand-in for UrlImageViewHelper's UrlimageViewHelper.ExtensionMethods: shows the placeholder, downloads the image in the background and shows it on the UI thread (a failed download or decode keeps the placeholder).
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Widget;

namespace UrlimageViewHelper
{
	public static class ExtensionMethods
	{
		public static void SetUrlDrawable (this ImageView imageView, string url, int defaultResource)
		{
			imageView.SetImageResource (defaultResource);
			string file = System.IO.Path.Combine (imageView.Context.ApplicationInfo.DataDir, "cache", Guid.NewGuid ().ToString ("N"));
			Task.Run (async () => {
				try {
					using (var client = new WebClient ()) {
						byte[] data = await client.DownloadDataTaskAsync (url);
						Directory.CreateDirectory (System.IO.Path.GetDirectoryName (file));
						File.WriteAllBytes (file, data);
					}
					Bitmap bitmap = await BitmapFactory.DecodeFileAsync (file, new BitmapFactory.Options ());
					if (bitmap != null)
						imageView.Post (() => imageView.SetImageBitmap (bitmap));
				} catch (Exception e) {
					Console.WriteLine ("UrlImageViewHelper: " + url + ": " + e.Message);
				} finally {
					File.Delete (file);
				}
			});
		}
	}
}
