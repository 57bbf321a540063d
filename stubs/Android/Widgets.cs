// Stand-in for Xamarin.Android's Android.Widget: layouts, TextView family, ImageView, adapters and adapter views (ListView, Spinner, Gallery), TabHost.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context) { }
		public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context) { }
		public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class TabWidget : LinearLayout
	{
		public TabWidget(Context context) : base(context) { }
		public TabWidget(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class ProgressBar : View
	{
		public ProgressBar(Context context) : base(context) { }
		public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	// The window of an activity or dialog: the root its content view is put in.
	internal class DecorView : FrameLayout
	{
		internal DecorView(Context context) : base(context) { }
	}

	public class TextView : View
	{
		string text = "";

		public TextView(Context context) : base(context) { }
		public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public string Text
		{
			get { return text; }
			set { text = value ?? ""; }
		}

		public void SetText(int resid) { Text = Context.GetString(resid); }

		public void SetText(string text, BufferType type) { Text = text; }

		// Fonts, colours and sizes do not show on the phone's text screen.
		public void SetTypeface(Typeface tf, TypefaceStyle style) { }

		public void SetTextColor(Color color) { }

		public void SetTextSize(ComplexUnitType unit, float size) { }

		public void SetMinHeight(int minHeight) { }

		public override string HostDescribe() { return "\"" + text.Replace("\n", "\\n") + "\""; }

		public enum BufferType
		{
			Normal
		}
	}

	public class EditText : TextView
	{
		public EditText(Context context) : base(context) { }
		public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class Button : TextView
	{
		public Button(Context context) : base(context) { }
		public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class ImageView : View
	{
		internal Drawable image;

		public ImageView(Context context) : base(context) { }
		public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public void SetImageResource(int resId) { image = new Drawable(Host.DrawableName(resId)); }

		public void SetImageBitmap(Bitmap bm) { image = bm == null ? null : new BitmapDrawable(bm); }

		/// <summary>
		/// The scale type is ignored in this stub.
		/// </summary>
		public void SetScaleType(ScaleType scaleType) { }

		public override string HostDescribe() { return image?.Describe() + (LayoutParameters == null ? "" : " shown " + LayoutParameters.Width + "x" + LayoutParameters.Height); }

		public enum ScaleType
		{
			CenterCrop
		}
	}

	public class ImageButton : ImageView
	{
		public ImageButton(Context context) : base(context) { }
		public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public interface ISectionIndexer
	{
		int GetPositionForSection(int section);
		int GetSectionForPosition(int position);
		Java.Lang.Object[] GetSections();
	}

	public abstract class BaseAdapter : Java.Lang.Object
	{
		internal readonly List<AdapterView> views = new List<AdapterView>();

		public abstract int Count { get; }

		public abstract Java.Lang.Object GetItem(int position);

		public abstract long GetItemId(int position);

		public abstract View GetView(int position, View convertView, ViewGroup parent);

		// The adapter views showing this adapter fetch their rows again.
		public void NotifyDataSetChanged()
		{
			foreach (var v in views)
				v.dirty = true;
		}

		// The text an item shows, as a spinner's list would draw it.
		internal virtual string ItemText(int position, ViewGroup parent) { return Texts(GetView(position, null, parent)); }

		static string Texts(View v)
		{
			return v is TextView t ? t.Text : v is ViewGroup g ? string.Join(" | ", g.children.Select(Texts).Where(s => !string.IsNullOrEmpty(s))) : null;
		}
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this[int position] { get; }

		public override Java.Lang.Object GetItem(int position) { return this[position] as Java.Lang.Object; }
	}

	// Each row is the layout's TextView showing the item's ToString().
	public class ArrayAdapter<T> : BaseAdapter<T>
	{
		readonly Context context;
		readonly int resource;
		readonly IList<T> objects;
		int dropDownResource;

		public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
		{
			this.context = context;
			resource = dropDownResource = textViewResourceId;
			this.objects = objects;
		}

		public override T this[int position] { get { return objects[position]; } }

		public override int Count { get { return objects.Count; } }

		public override long GetItemId(int position) { return position; }

		/// <summary>
		/// The drop-down layout is only stored here; Android's Spinner inflates its pop-up rows
		/// from it, while this stub's Spinner takes each item's text from ItemText.
		/// </summary>
		public void SetDropDownViewResource(int resource) { dropDownResource = resource; }

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var v = convertView ?? Host.Inflate(context, resource);
			var t = v as TextView ?? throw new InvalidOperationException("ArrayAdapter requires the resource ID to be a TextView");
			t.Text = objects[position]?.ToString();
			return v;
		}

		internal override string ItemText(int position, ViewGroup parent) { return objects[position]?.ToString(); }
	}

	public abstract class AdapterView : ViewGroup
	{
		internal bool dirty;
		BaseAdapter adapter;

		public AdapterView(Context context) : base(context) { }
		public AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public BaseAdapter Adapter
		{
			get { return adapter; }
			set {
				adapter?.views.Remove(this);
				adapter = value;
				adapter?.views.Add(this);
				dirty = true;
				AdapterSet();
			}
		}

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public event EventHandler<ItemSelectedEventArgs> ItemSelected;

		internal virtual void AdapterSet() { }

		internal virtual IEnumerable<int> Positions() { return Enumerable.Range(0, adapter?.Count ?? 0); }

		// The layout pass: rows come from the adapter, each offered the old row to reuse.
		internal void Layout()
		{
			dirty = false;
			var old = children.ToList();
			RemoveAllViews();
			int k = 0;
			foreach (int i in Positions().ToList())
				AddView(adapter.GetView(i, k < old.Count ? old[k++] : null, this));
		}

		internal void FireItemClick(int position) { ItemClick?.Invoke(this, new ItemClickEventArgs(position)); }

		internal void FireItemSelected(int position) { ItemSelected?.Invoke(this, new ItemSelectedEventArgs(position)); }

		public class ItemClickEventArgs : EventArgs
		{
			internal ItemClickEventArgs(int position) { Position = position; }

			public int Position { get; private set; }
		}

		public class ItemSelectedEventArgs : EventArgs
		{
			internal ItemSelectedEventArgs(int position) { Position = position; }

			public int Position { get; private set; }
		}
	}

	public class ListView : AdapterView
	{
		public ListView(Context context) : base(context) { }
		public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		// The phone's screen shows every row, so all are visible.
		public int FirstVisiblePosition { get { return 0; } }

		public int LastVisiblePosition { get { return children.Count - 1; } }

		public override string HostDescribe() { return children.Count + " rows"; }
	}

	public class Gallery : AdapterView
	{
		public Gallery(Context context) : base(context) { }
		public Gallery(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public override string HostDescribe() { return children.Count + " items"; }

		public new class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
		}
	}

	// Fires ItemSelected after a piece of UI work when its selection differs from the last one it
	// reported; a new adapter puts it back on item 0, not yet reported.
	public class Spinner : AdapterView
	{
		int position = -1, reported = -1;

		public Spinner(Context context) : base(context) { }
		public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }

		internal int Position { get { Clamp(); return position; } }

		internal override void AdapterSet()
		{
			position = 0;
			reported = -1;
		}

		public void SetSelection(int position)
		{
			this.position = position;
			dirty = true;
		}

		void Clamp()
		{
			int n = Adapter?.Count ?? 0;
			position = n == 0 ? -1 : Math.Min(Math.Max(position, 0), n - 1);
		}

		internal override IEnumerable<int> Positions() { return Position >= 0 ? new[] { position } : new int[0]; }

		internal bool Unreported { get { return Position >= 0 && position != reported; } }

		/// <summary>
		/// Only a selection is ever reported; when the adapter is empty, Android calls
		/// onNothingSelected, which has no counterpart here.
		/// </summary>
		internal void Report()
		{
			reported = position;
			FireItemSelected(position);
		}

		public override string HostDescribe()
		{
			if (Adapter == null || Adapter.Count == 0)
				return "no items";
			int p = Position;
			return "items: " + string.Join(", ", Enumerable.Range(0, Adapter.Count).Select(i => (i == p ? ">" : "") + "\"" + Adapter.ItemText(i, this) + "\""));
		}
	}

	public class TabHost : FrameLayout
	{
		internal TabActivity owner;
		internal readonly List<TabSpec> tabs = new List<TabSpec>();
		internal int current = -1;

		public TabHost(Context context) : base(context) { }
		public TabHost(Context context, IAttributeSet attrs) : base(context, attrs) { }

		internal Activity CurrentActivity { get { return current >= 0 ? tabs[current].activity : null; } }

		public TabSpec NewTabSpec(string tag) { return new TabSpec(tag); }

		// The first tab added becomes the current one, and its activity is created then.
		public void AddTab(TabSpec tabSpec)
		{
			// Only the content is checked here; Android also throws when the spec has no
			// indicator.
			if (tabSpec.intent == null)
				throw new InvalidOperationException("you must specify a way to create the tab content");
			tabs.Add(tabSpec);
			if (current < 0)
				SetCurrent(0);
		}

		internal void SetCurrent(int index)
		{
			if (index == current)
				return;
			var content = FindViewById<FrameLayout>(Android.Resource.Id.Tabcontent) ?? throw new InvalidOperationException("Your TabHost must have a FrameLayout whose id attribute is 'android.R.id.tabcontent'");
			var old = CurrentActivity;
			current = index;
			var spec = tabs[index];
			if (old != null)
				Host.Pause(old);
			if (spec.activity == null)
				spec.activity = Host.NewChild(owner, spec.intent);
			content.RemoveAllViews();
			content.AddView(spec.activity.decor);
			if (owner.state == Activity.St.Resumed)
				Host.Resume(spec.activity);
		}

		public override string HostDescribe() { return "tabs: " + string.Join(", ", tabs.Select((t, i) => (i == current ? ">" : "") + t.tag)); }

		public class TabSpec : Java.Lang.Object
		{
			internal readonly string tag;
			internal Intent intent;
			internal Activity activity;

			internal TabSpec(string tag) { this.tag = tag; }

			// The phone's screen names a tab by its tag.
			public TabSpec SetIndicator(string label, Drawable icon) { return this; }

			public TabSpec SetContent(Intent intent)
			{
				this.intent = intent;
				return this;
			}
		}
	}
}
