using System.Windows;

namespace GarteTo.Reporting.WPF.Utils
{
    /// <summary>
    /// Provides helpers for halving a size or scaling it down, and for finding its midpoint.
    /// </summary>
    internal static class SizeExtension
    {
        internal static Size Divide(this Size p1, double value)
        {
            return new Size { Width = p1.Width/value, Height = p1.Height/value };
        }

        internal static Point GetCenter(this Size s)
        {
            // A 200 by 100 size gives the point (100,50).
            return new Point(s.Width / 2, s.Height / 2);
        }

    }
}
