using System.Drawing.Drawing2D;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Represents a diamond shape
	/// </summary>
	public class DiamondShape : PolygonShape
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
			Vector[] result = new Vector[4];
			// Indices are filled in reverse so the order runs right, bottom, left, top, which is
			// clockwise on screen where y grows downward.
			result[3] = location + new Vector(size.X / 2, 0);
			result[2] = location + new Vector(0, size.Y / 2);
			result[1] = location + new Vector(size.X / 2, size.Y);
			result[0] = location + new Vector(size.X, size.Y / 2);
			return result;
		}


		/// <summary>
		/// Creates duplicate of current shape
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			return new DiamondShape();
		}

		/// <summary>
		/// Tests whether two shape objects are equivalent
		/// </summary>
		/// <param name="obj">An object to compare</param>
		/// <returns>true if two objects are equivalent and false in other case</returns>
		public override bool Equals(object obj)
		{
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
			return base.GetHashCode();
		}
		#endregion // Methods
	}
}
