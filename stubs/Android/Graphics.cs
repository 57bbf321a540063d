// Stand-in for Xamarin.Android's Android.Graphics (Color, Typeface, Bitmap, BitmapFactory) and Android.Graphics.Drawables: bitmaps know only their size, read from the PNG or JPEG header.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Graphics.Drawables;

namespace Android.Graphics
{
	public struct Color
	{
		public Color(int r, int g, int b) : this(r, g, b, 255) { }

		public Color(int r, int g, int b, int a)
		{
			R = (byte)r;
			G = (byte)g;
			B = (byte)b;
			A = (byte)a;
		}

		public byte A { get; private set; }
		public byte R { get; private set; }
		public byte G { get; private set; }
		public byte B { get; private set; }

		public static Color Black { get { return new Color(0, 0, 0); } }
		public static Color White { get { return new Color(255, 255, 255); } }
	}

	public enum TypefaceStyle
	{
		Normal = 0
	}

	public class Typeface : Java.Lang.Object
	{
		Typeface() { }

		// The font must be among the app's assets.
		public static Typeface CreateFromAsset(AssetManager mgr, string path)
		{
			// Only checks that the asset opens and throws if it does not; the returned object
			// carries no font, whereas Android loads the typeface from the asset.
			using (mgr.Open(path)) { }
			return new Typeface();
		}
	}

	public class Bitmap : Java.Lang.Object
	{
		internal Bitmap(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; private set; }

		public int Height { get; private set; }
	}

	public class BitmapFactory : Java.Lang.Object
	{
		public class Options : Java.Lang.Object
		{
			public bool InJustDecodeBounds { get; set; }
			public int OutWidth { get; set; }
			public int OutHeight { get; set; }
		}

		public static Task<Bitmap> DecodeFileAsync(string pathName, Options opts)
		{
			return Task.Run(() => {
				if (!File.Exists(pathName))
					return null;
				using (var f = File.OpenRead(pathName))
					return Decode(f, opts);
			});
		}

		// Null when the data is no image, or when only the bounds were asked for.
		internal static Bitmap Decode(Stream stream, Options opts)
		{
			var ms = new MemoryStream();
			stream.CopyTo(ms);
			bool ok = Size(ms.ToArray(), out int w, out int h);
			if (opts != null) {
				opts.OutWidth = ok ? w : -1;
				opts.OutHeight = ok ? h : -1;
				if (opts.InJustDecodeBounds)
					return null;
			}
			return ok ? new Bitmap(w, h) : null;
		}

		/// <summary>
		/// Recognizes only PNG and JPEG headers; formats that Android's BitmapFactory also decodes,
		/// such as GIF, WebP or BMP, count as no image here and give null.
		/// </summary>
		static bool Size(byte[] b, out int w, out int h)
		{
			w = h = 0;
			if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G') {
				w = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
				h = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
				return true;
			}
			if (b.Length < 4 || b[0] != 0xFF || b[1] != 0xD8)
				return false;
			// JPEG: walk the segments to the start-of-frame one, which holds height then width.
			for (int i = 2; i + 8 < b.Length;) {
				if (b[i] != 0xFF) {
					i++;
					continue;
				}
				int m = b[i + 1];
				if (m == 0xFF || m == 0x01 || m >= 0xD0 && m <= 0xD8) {
					i += m == 0xFF ? 1 : 2;
					continue;
				}
				if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC) {
					h = b[i + 5] << 8 | b[i + 6];
					w = b[i + 7] << 8 | b[i + 8];
					return true;
				}
				i += 2 + (b[i + 2] << 8 | b[i + 3]);
			}
			return false;
		}
	}
}

namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object
	{
		internal readonly string name;
		internal Bitmap bitmap;

		internal Drawable(string name) { this.name = name; }

		internal string Describe() { return bitmap != null ? "bitmap " + bitmap.Width + "x" + bitmap.Height : name != null ? "image " + name : null; }
	}

	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable(Stream stream) : base(null) { bitmap = BitmapFactory.Decode(stream, null); }

		internal BitmapDrawable(Bitmap bitmap) : base(null) { this.bitmap = bitmap; }
	}
}
