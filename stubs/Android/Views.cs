// Stand-in for Xamarin.Android's Android.Views (View, ViewGroup, LayoutInflater, window manager, display) and Android.Util (attribute set, display metrics, Log).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8
	}

	public enum WindowFeatures
	{
		NoTitle = 1
	}

	public class InflateException : Exception
	{
		public InflateException(string message) : base(message) { }
	}

	public class View : Java.Lang.Object
	{
		internal ViewGroup parent;

		public View(Context context) { Context = context; }

		/// <summary>
		/// The attribute set is ignored in this stub, while Android applies the view attributes it
		/// carries in this constructor.
		/// </summary>
		public View(Context context, IAttributeSet attrs) : this(context) { }

		public Context Context { get; private set; }

		public int Id { get; set; }

		public ViewStates Visibility { get; set; }

		public bool Enabled { get; set; } = true;

		public ViewGroup.LayoutParams LayoutParameters { get; set; }

		public event EventHandler Click;

		public bool PerformClick()
		{
			if (Click == null)
				return false;
			Click(this, EventArgs.Empty);
			return true;
		}

		// Queued to the UI thread from any thread.
		public bool Post(Action action)
		{
			int s = Host.Session;
			return Host.Post(() => { if (s == Host.Session) action(); });
		}

		public View FindViewById(int id) { return Find(id); }

		public T FindViewById<T>(int id) where T : View { return (T)Find(id); }

		internal virtual View Find(int id) { return Id == id ? this : null; }

		// Backgrounds, sizes and padding do not show on the phone's text screen; a missing drawable
		// still throws.
		public void SetBackgroundResource(int resid) { Host.DrawableName(resid); }

		public void SetMinimumHeight(int minHeight) { }

		public void SetPadding(int left, int top, int right, int bottom) { }

		// The state the phone's screen prints after "<id name> <type>"; custom views override it.
		public virtual string HostDescribe() { return null; }
	}

	public abstract class ViewGroup : View
	{
		internal readonly List<View> children = new List<View>();

		public ViewGroup(Context context) : base(context) { }

		public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public void AddView(View child)
		{
			if (child.parent != null)
				throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
			child.parent = this;
			children.Add(child);
		}

		public View GetChildAt(int index) { return index >= 0 && index < children.Count ? children[index] : null; }

		public void RemoveAllViews()
		{
			foreach (var c in children)
				c.parent = null;
			children.Clear();
		}

		internal override View Find(int id)
		{
			if (Id == id)
				return this;
			foreach (var c in children) {
				var f = c.Find(id);
				if (f != null)
					return f;
			}
			return null;
		}

		public class LayoutParams : Java.Lang.Object
		{
			public LayoutParams(int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }

			public int Height { get; set; }
		}
	}

	public class LayoutInflater : Java.Lang.Object
	{
		readonly Context context;

		internal LayoutInflater(Context context) { this.context = context; }

		public View Inflate(int resource, ViewGroup root) { return Inflate(resource, root, root != null); }

		/// <summary>
		/// Given a root but attachToRoot false, Android still gives the view layout parameters made
		/// from the root; here the view comes back untouched.
		/// </summary>
		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var v = Host.Inflate(context, resource);
			if (root == null || !attachToRoot)
				return v;
			root.AddView(v);
			return root;
		}
	}

	public interface IWindowManager
	{
		Display DefaultDisplay { get; }
	}

	internal class WindowManager : Java.Lang.Object, IWindowManager
	{
		public Display DefaultDisplay { get { return new Display(); } }
	}

	public class Display : Java.Lang.Object
	{
		internal Display() { }

		public void GetMetrics(DisplayMetrics outMetrics) { Host.Fill(outMetrics); }
	}
}

namespace Android.Util
{
	public interface IAttributeSet
	{
	}

	// A layout element's attributes, handed to a custom view's (Context, IAttributeSet) constructor.
	internal class AttributeSet : Java.Lang.Object, IAttributeSet
	{
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		public int WidthPixels { get; set; }

		public int HeightPixels { get; set; }

		public float Density { get; set; }
	}

	public enum ComplexUnitType
	{
		Sp = 2
	}

	public static class Log
	{
		public static int Debug(string tag, string msg) { return Print("D", tag, msg); }

		public static int Info(string tag, string msg) { return Print("I", tag, msg); }

		/// <summary>
		/// Writes to the console instead of logcat, and returns the line's character count where
		/// Android returns the number of bytes written.
		/// </summary>
		static int Print(string priority, string tag, string msg)
		{
			var line = priority + "/" + tag + ": " + msg;
			Console.WriteLine(line);
			return line.Length;
		}
	}
}
