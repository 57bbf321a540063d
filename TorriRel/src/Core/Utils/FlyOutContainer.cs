/*
 * CarDetailsScreen's side-menu container: its first child, the menu, shows only while opened.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace TorriRel.Core.Utils
{
	public class FlyOutContainer : FrameLayout
	{
		public FlyOutContainer(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		/// <summary>
		/// Reads and writes the first child's visibility, so the container must hold at least one
		/// child, the menu.
		/// </summary>
		public bool Opened {
			get { return GetChildAt(0).Visibility == ViewStates.Visible; }
			set { SetOpened(value, false); }
		}

		public bool AnimatedOpened {
			get { return Opened; }
			set { SetOpened(value, true); }
		}

		public void SetOpened(bool opened, bool animated)
		{
			// Gone rather than Invisible, so a closed menu takes no layout space.
			GetChildAt(0).Visibility = opened ? ViewStates.Visible : ViewStates.Gone;
		}

		/// <summary>
		/// The text follows Opened, so it also reads the first child's visibility.
		/// </summary>
		public override string HostDescribe()
		{
			return Opened ? "menu opened" : "menu closed";
		}
	}
}
