using System;
using Windows.Foundation;
using Windows.UI.Xaml.Media;

namespace GarteTo.Controls
{
	/// <summary>
	/// Number, angle and matrix helpers shared by the controls.
	/// </summary>
	internal static class MathHelper
	{
		/// <summary>
		/// Differences below this count as zero.
		/// </summary>
		private const double Epsilon = 1e-10;

		public static bool IsZero(double value)
		{
			return Math.Abs(value) < Epsilon;
		}

		public static bool Equal(double value1, double value2)
		{
			return IsZero(value1 - value2);
		}

		/// <summary>
		/// Keeps value within min and max; min wins when max is below it.
		/// </summary>
		public static double Clamp(double value, double min, double max)
		{
			return Math.Max(min, Math.Min(value, max));
		}

		public static double ToDegrees(double radians)
		{
			return radians * 180 / Math.PI;
		}

		public static double Min(params double[] values)
		{
			double result = values[0];
			foreach (var value in values)
				result = Math.Min(result, value);
			return result;
		}

		public static double Max(params double[] values)
		{
			double result = values[0];
			foreach (var value in values)
				result = Math.Max(result, value);
			return result;
		}

		/// <summary>
		/// True when a is smaller than b in width or height by more than epsilon.
		/// </summary>
		public static bool IsOneDimensionSmaller(Size a, Size b, double epsilon)
		{
			return a.Width < b.Width - epsilon || a.Height < b.Height - epsilon;
		}

		/// <summary>
		/// The affine matrix of a transform, read from where it takes the origin and the two unit
		/// points; no transform gives the identity.
		/// </summary>
		public static Matrix ConvertTransformToMatrix(Transform transform)
		{
			if (transform == null)
				return Matrix.Identity;
			var matrixTransform = transform as MatrixTransform;
			if (matrixTransform != null)
				return matrixTransform.Matrix;
			var origin = transform.TransformPoint(new Point(0, 0));
			var unitX = transform.TransformPoint(new Point(1, 0));
			var unitY = transform.TransformPoint(new Point(0, 1));
			return new Matrix(unitX.X - origin.X, unitX.Y - origin.Y, unitY.X - origin.X, unitY.Y - origin.Y, origin.X, origin.Y);
		}
	}
}
