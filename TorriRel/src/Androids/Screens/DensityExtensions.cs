/*
 * Converts density-independent pixels to physical pixels using the current display's density.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.App;

namespace TorriRel.Androids.Screens
{
    static class DensityExtensions
    {
        static readonly DisplayMetrics displayMetrics = new DisplayMetrics();

        public static int ToPixels(this Context ctx, int dp)
        {
            IWindowManager windowManager = ctx.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            windowManager.DefaultDisplay.GetMetrics(displayMetrics);
            float density = displayMetrics.Density;

            // Adding 0.5 before the int cast rounds to the nearest pixel: 3 dp at density 1.5
            // gives 4.5 + 0.5, so 5 px. The shared static metrics are refilled on every call.
            return (int)(dp * density + 0.5f);
        }
    }
}
