namespace GarteTo.ReportingServices.Viewer.WPF.Utils
{
    using System.Windows;

    /// <summary>
    /// Item for <see cref="GarteTo.ReportingServices.Viewer.WPF.Utils.SizeExtension"/>
    /// </summary>
    internal static class SizeExtension
    {
        /// <summary>
        /// Divide size by value
        /// </summary>
        /// <param name="p1">size</param>
        /// <param name="value">value</param>
        /// <returns>result size</returns>
        internal static Size Divide(
            this Size p1,
            double value)
        {
            // Each dimension is divided, e.g. 200x100 divided by 4 gives 50x25. A negative divisor
            // makes the Size setters throw, because Size rejects negative dimensions.
            return new Size
            {
                Width = p1.Width / value,
                Height = p1.Height / value
            };
        }

        /// <summary>
        /// Get center point for size
        /// </summary>
        /// <param name="s">Size</param>
        /// <returns>Center point</returns>
        internal static Point GetCenter(this Size s)
        {
            // The centre is relative to the size's own origin, e.g. 200x100 gives (100,50).
            return new Point(s.Width / 2.0, s.Height / 2.0);
        }
    }
}
