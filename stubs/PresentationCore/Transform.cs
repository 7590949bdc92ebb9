// Stand-in for WPF's System.Windows.Media.Transform (PresentationCore), which Mono does not ship.
// The Reporting Services WPF viewer's search result holds the transform of the page element it found.
namespace System.Windows.Media
{
	/// <summary>
	/// A 2D transformation given by its matrix.
	/// </summary>
	public abstract class Transform
	{
		/// <summary>
		/// The transformation's matrix.
		/// </summary>
		public abstract Matrix Value { get; }

		/// <summary>
		/// The smallest rectangle that holds the transformed corners of rect.
		/// </summary>
		public Rect TransformBounds(Rect rect)
		{
			Matrix matrix = Value;
			Rect result = new Rect(matrix.Transform(rect.TopLeft), matrix.Transform(rect.TopRight));
			result.Union(matrix.Transform(rect.BottomLeft));
			result.Union(matrix.Transform(rect.BottomRight));
			return result;
		}
	}
}
