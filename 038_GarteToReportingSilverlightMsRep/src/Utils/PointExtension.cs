/*
 * Component-wise arithmetic on Point, where a Size counts as an offset of Width and Height. Each
 * helper builds and returns a new Point.
 */
using System.Windows;

namespace GarteTo.ReportingServices.Viewer.Client.Utils
{
    internal static class PointExtension
    {
        internal static Point Substract(this Point p1, Point p2)
        {
            return new Point
                       {
                           X = p1.X - p2.X,
                           Y = p1.Y - p2.Y
                       };
        }

        /// <summary>
        /// For example, (10, 5) less a 4 by 2 size gives (6, 3).
        /// </summary>
        internal static Point Substract(this Point p1, Size p2)
        {
            return new Point
            {
                X = p1.X - p2.Width,
                Y = p1.Y - p2.Height
            };
        }

        internal static Point Add(this Point p1, Point p2)
        {
            return new Point
                       {
                           X = p1.X + p2.X,
                           Y = p1.Y + p2.Y
                       };
        }

        /// <summary>
        /// Only Y changes; X is copied from p1.
        /// </summary>
        internal static Point AddY(this Point p1, double p2)
        {
            return new Point
            {
                Y = p1.Y + p2,
                X = p1.X
            };
        }

        internal static Point AddX(this Point p1, double p2)
        {
            return new Point
            {
                X = p1.X + p2,
                Y = p1.Y
            };
        }

        internal static Point AddXY(this Point p1, double x, double y)
        {
            return new Point
            {
                X = p1.X + x,
                Y = p1.Y + y
            };
        }

        internal static Point Add(this Point p1, Size p2)
        {
            return new Point
            {
                X = p1.X + p2.Width,
                Y = p1.Y + p2.Height
            };
        }

        /// <summary>
        /// Scales both coordinates, so (3, -2) times 2 gives (6, -4).
        /// </summary>
        internal static Point Multiply(this Point p1, double value)
        {
            return new Point
                       {
                           X = p1.X * value,
                           Y = p1.Y * value
                       };
        }

        /// <summary>
        /// Uses double division, so a zero value gives infinities or NaN rather than an exception.
        /// </summary>
        internal static Point Divide(this Point p1, double value)
        {
            return new Point
            {
                X = p1.X / value,
                Y = p1.Y / value
            };
        }
    }
}
