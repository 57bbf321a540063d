// Stand-in for the BarChart library's BarChart.BarModel: one bar's value, colour, legend and value caption.
namespace BarChart
{
	public class BarModel
	{
		public float Value { get; set; }
		public Android.Graphics.Color Color { get; set; }
		public string Legend { get; set; }
		public string ValueCaption { get; set; }
		public bool ValueCaptionHidden { get; set; }
	}
}
