/*
 * Gives the gallery one ImageView per bitmap, sized to a fixed width and to a height that keeps
 * that bitmap's aspect ratio.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using TorriRel.BL;
using Android.Graphics;

namespace TorriRel.Adapters
{
	public class ImageAdapter : BaseAdapter
{
    Context context;
	protected int width;
	protected int height;
	protected List<Bitmap> images = new List<Bitmap> ();
    /// <summary>
    /// width is the display width and height a starting height, and the list is kept by
    /// reference, so bitmaps the caller adds later show up after a data-set-changed notice.
    /// </summary>
    public ImageAdapter(Context context,List<Bitmap> images,int width, int height) {
        this.context = context;
        this.images = images;
		this.width = width;
		this.height = height;
    }

	public override int Count {

		get { return images.Count (); }
	}

	public override Java.Lang.Object GetItem (int position)
	{
		return images [position];
	}

	public override long GetItemId (int position)
	{
		return 0;
	}

	public override View GetView (int position, View convertView, ViewGroup parent)
	{
		ImageView imageView = new ImageView (context);
		imageView.SetPadding (30, 0, 30, 0);
		imageView.SetImageBitmap (images [position]);
		// Integer arithmetic: with width = 1080 and an 800×600 bitmap, height = 1080 * 600 / 800 = 810.
		height = width * images[position].Height / images[position].Width;
		imageView.LayoutParameters = new Gallery.LayoutParams (width, height);
		imageView.SetScaleType (ImageView.ScaleType.CenterCrop);

		return imageView;
	}
		
	}
}
