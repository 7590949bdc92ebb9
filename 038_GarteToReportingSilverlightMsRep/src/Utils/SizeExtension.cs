/*
 * Scales a Size down by a factor and finds the midpoint of a Size.
 */
using System.Windows;

namespace GarteTo.ReportingServices.Viewer.Client.Utils
{
    internal static class SizeExtension
    {
        internal static Size Divide(this Size p1, double value)
        {
            return new Size
            {
                Width = p1.Width / value,
                Height = p1.Height / value
            };
        }

        /// <summary>
        /// The midpoint is measured from the size's own origin, so 200 by 100 gives (100, 50).
        /// </summary>
        internal static Point GetCenter(this Size s)
        {
            return new Point(s.Width / 2, s.Height / 2);
        }
    }
}
