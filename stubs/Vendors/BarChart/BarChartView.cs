// Stand-in for the BarChart library's BarChart.BarChartView: a chart view whose screen text lists each bar of its ItemsSource (legend, value, colour, caption).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;

namespace BarChart
{
	public class BarChartView : View
	{
		public BarChartView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		/// <summary>
		/// Grid, bar offset, bar width and auto levels change nothing in this stub, whereas the
		/// library draws with them.
		/// </summary>
		public bool GridHidden { get; set; }
		public bool LegendHidden { get; set; }
		public bool LevelsHidden { get; set; }
		public bool AutoLevelsEnabled { get; set; }
		public float BarOffset { get; set; }
		public float BarWidth { get; set; }
		public float MinimumValue { get; set; }
		public float MaximumValue { get; set; }
		public IEnumerable<BarModel> ItemsSource { get; set; }

		public override string HostDescribe ()
		{
			var bars = (ItemsSource ?? Enumerable.Empty<BarModel> ()).Select (b =>
				(LegendHidden ? "" : b.Legend + ": ") + b.Value.ToString (CultureInfo.InvariantCulture)
				+ string.Format (" #{0:X2}{1:X2}{2:X2}{3:X2}", b.Color.A, b.Color.R, b.Color.G, b.Color.B)
				+ (b.ValueCaptionHidden || string.IsNullOrEmpty (b.ValueCaption) ? "" : " " + b.ValueCaption));
			string levels = LevelsHidden ? "" : string.Format (CultureInfo.InvariantCulture, "levels {0}..{1} ", MinimumValue, MaximumValue);
			return levels + "bars [" + string.Join (", ", bars) + "]";
		}
	}
}
