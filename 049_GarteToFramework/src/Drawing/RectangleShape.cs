using System.Drawing.Drawing2D;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Represents a rectangle shape
	/// </summary>
	public class RectangleShape : PolygonShape
	{
		#region Methods
		/// <summary>
		/// Gets an array of points of figure
		/// </summary>
		/// <param name="location">The location of figure</param>
		/// <param name="size">The size of figure</param>
		/// <returns>An array of points of figure</returns>
		public override Vector[] GetPoints(Vector location, Vector size)
		{
			// Corners go clockwise starting at the top-right: top-right, bottom-right,
			// bottom-left, then top-left.
			return new Vector[] {
				location + new Vector(size.X, 0),
				location + size,
				location + new Vector(0, size.Y),
				location };
		}

		/// <summary>
		/// Creates duplicate of current shape
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			return new RectangleShape();
		}

		/// <summary>
		/// Tests whether two shape objects are equivalent
		/// </summary>
		/// <param name="obj">An object to compare</param>
		/// <returns>true if two objects are equivalent and false in other case</returns>
		public override bool Equals(object obj)
		{
			// The shape has no state, so any two instances of exactly this type are equal; a
			// subclass instance is not, because the types are compared.
			if (obj == null) return false;
			if (GetType() != obj.GetType()) return false;
			return true;
		}

		/// <summary>
		/// Returns a hash code
		/// </summary>
		/// <returns>A 32-bit signed integer hash code</returns>
		public override int GetHashCode()
		{
			// Equal rectangles may still get different hash codes unless the base class hashes by
			// type.
			return base.GetHashCode();
		}
		#endregion // Methods
	}
}
