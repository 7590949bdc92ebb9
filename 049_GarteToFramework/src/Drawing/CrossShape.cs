using System.Drawing.Drawing2D;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Represents a cross shape. 
	/// </summary>
	public class CrossShape : PolygonShape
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
			Vector[] result = new Vector[12];
			// The arms are 30% of the size wide: 15% on each side of the centre line. For a width
			// of 100, the vertical arm runs from x = 35 to x = 65.
			double crossWidth = 0.15;
			Vector deltaCrossX = new Vector(size.X * crossWidth, 0);
			Vector deltaCrossY = new Vector(0, size.Y * crossWidth);
			// The array is filled out of order, but the indices trace the outline clockwise from
			// the top-left corner of the top arm, through the four inner corners, back to its
			// top-right corner.
			result[0] = location + new Vector(size.X / 2, 0) - deltaCrossX;
			result[11] = location + size / 2 - deltaCrossX - deltaCrossY;
			result[10] = location + new Vector(0, size.Y / 2) - deltaCrossY;
			result[9] = location + new Vector(0, size.Y / 2) + deltaCrossY;
			result[8] = location + size / 2 - deltaCrossX + deltaCrossY;
			result[7] = location + new Vector(size.X / 2, size.Y) - deltaCrossX;
			result[6] = location + new Vector(size.X / 2, size.Y) + deltaCrossX;
			result[5] = location + size / 2 + deltaCrossX + deltaCrossY;
			result[4] = location + new Vector(size.X, size.Y / 2) + deltaCrossY;
			result[3] = location + new Vector(size.X, size.Y / 2) - deltaCrossY;
			result[2] = location + size / 2 + deltaCrossX - deltaCrossY;
			result[1] = location + new Vector(size.X / 2, 0) + deltaCrossX;
			return result;
		}

		/// <summary>
		/// Creates duplicate of current shape
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			return new CrossShape();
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
