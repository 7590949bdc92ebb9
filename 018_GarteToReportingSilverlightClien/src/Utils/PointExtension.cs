/*
 * Component-wise arithmetic extension methods on Point that take another Point, a Size (whose
 * Width and Height act as X and Y offsets) or scalars; each returns a new Point and leaves its
 * input unchanged.
 */
using System.Windows;

namespace GarteTo.Reporting.Silverlight.Client.Utils
{
    internal static class PointExtension
    {
        internal static Point Substract(this Point p1, Point p2)
        {
            return new Point { X = p1.X - p2.X, Y = p1.Y - p2.Y };
        }
        /// <summary>
        /// Subtracts Width from X and Height from Y; for example, (50, 40) minus a 20 by 10 size
        /// gives (30, 30).
        /// </summary>
        internal static Point Substract(this Point p1, Size p2)
        {
            return new Point { X = p1.X - p2.Width, Y = p1.Y - p2.Height };
        }
        internal static Point Add(this Point p1, Point p2)
        {
            return new Point { X = p1.X + p2.X, Y = p1.Y + p2.Y };
        }

        internal static Point AddY(this Point p1, double p2)
        {
            return new Point { Y = p1.Y + p2, X = p1.X };
        }

        internal static Point AddX(this Point p1, double p2)
        {
            return new Point { X = p1.X + p2, Y = p1.Y };
        }

        internal static Point AddXY(this Point p1, double x, double y)
        {
            return new Point { X = p1.X + x, Y = p1.Y + y };
        }

        internal static Point Add(this Point p1, Size p2)
        {
            return new Point { X = p1.X + p2.Width, Y = p1.Y + p2.Height };
        }

        internal static Point Multiply(this Point p1, double value)
        {
            return new Point { X = p1.X * value, Y = p1.Y * value };
        }

        /// <summary>
        /// Division by zero is not guarded; with double arithmetic (3, 0) divided by 0 gives (+∞,
        /// NaN).
        /// </summary>
        internal static Point Divide(this Point p1, double value)
        {
            return new Point { X = p1.X / value, Y = p1.Y / value };
        }
    }
}
