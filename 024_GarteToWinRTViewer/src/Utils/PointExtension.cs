/*
 * Component-wise arithmetic extensions for Point. Each returns a new Point and leaves the input
 * unchanged, since Point is a value type. Overloads that take a Size use Width as X and Height as
 * Y, so (10,20).Add(Size 3x4) gives (13,24). Multiply and Divide scale both coordinates by one
 * factor, and dividing by zero follows double rules, giving infinity or NaN.
 */
using Windows.Foundation;

namespace GarteTo.WinRT.Viewer.Utils
{
	internal static class PointExtension
	{
		internal static Point Substract(this Point p1, Point p2)
		{
			return new Point() { X = p1.X - p2.X, Y = p1.Y - p2.Y };
		}

		internal static Point Substract(this Point p1, Size p2)
		{
			return new Point() { X = p1.X - p2.Width, Y = p1.Y - p2.Height };
		}
		internal static Point Add(this Point p1, Point p2)
		{
			return new Point() { X = p1.X + p2.X, Y = p1.Y + p2.Y };
		}
		internal static Point AddY(this Point p1, double p2)
		{
			return new Point() { Y = p1.Y + p2, X = p1.X };
		}

		internal static Point AddX(this Point p1, double p2)
		{
			return new Point() { X = p1.X + p2, Y = p1.Y };
		}

		internal static Point AddXY(this Point p1, double x, double y)
		{
			return new Point() { X = p1.X + x, Y = p1.Y + y };
		}
		internal static Point Add(this Point p1, Size p2)
		{
			return new Point() { X = p1.X + p2.Width, Y = p1.Y + p2.Height };
		}
		internal static Point Multiply(this Point p1, double value)
		{
			return new Point() { X = p1.X * value, Y = p1.Y * value };
		}
		internal static Point Divide(this Point p1, double value)
		{
			return new Point() { X = p1.X / value, Y = p1.Y / value };
		}
	}
}
