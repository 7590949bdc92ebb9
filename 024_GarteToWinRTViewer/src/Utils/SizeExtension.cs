/*
 * Size helpers: Divide scales both dimensions by one factor, and GetCenter returns the midpoint,
 * so a 100x50 size gives (50,25).
 */
using Windows.Foundation;

namespace GarteTo.WinRT.Viewer.Utils
{
	internal static class SizeExtension
	{
		internal static Size Divide(this Size p1, double value)
		{
			return new Size() { Width = p1.Width / value, Height = p1.Height / value };
		}

		internal static Point GetCenter(this Size s)
		{
			return new Point(s.Width/2, s.Height/2);
		}
	}
}
