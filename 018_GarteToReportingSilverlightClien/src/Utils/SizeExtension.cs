/*
 * Helpers on Size: dividing both sides by a value, and GetCenter, which for 200 by 100 returns the
 * point (100, 50).
 */
using System.Windows;

namespace GarteTo.Reporting.Silverlight.Client.Utils
{
    internal static class SizeExtension
    {
        internal static Size Divide(this Size p1, double value)
        {
            return new Size {Width = p1.Width / value, Height = p1.Height / value};
        }

        internal static Point GetCenter(this Size s) { return new Point(s.Width/2.0, s.Height/2.0); }

    }
}
