using System.Drawing.Design;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Represents a triangle shape
	/// </summary>
	public class TriangleShape : PolygonShape
	{
		#region Fields
		private ShapeDirection direction;
		#endregion // Fields

		#region Properties
		/// <summary>
		/// Gets or sets a value determining the direction (orientation) of a triangle
		/// </summary>
		[LocalizableDescription("Framework.Desriptions", "TriangleShape.Direction", "Determines direction (orientation) of a triangle shape.")]
		[XSerializable]
		public ShapeDirection Direction
		{
			get { return this.direction; }
			set { this.direction = value; }
		}
		#endregion // Properties

		#region Methods
		/// <summary>
		/// Gets an array of points of figure
		/// </summary>
		/// <param name="location">The location of figure</param>
		/// <param name="size">The size of figure</param>
		/// <returns>An array of points of figure</returns>
		public override Vector[] GetPoints(Vector location, Vector size)
		{
			Vector[] result = new Vector[3];

			// The apex points in the chosen direction, and the opposite side is the base. A
			// direction not listed leaves all three points at the origin, so they all end up at
			// location.
			switch(this.direction)
			{
				case ShapeDirection.Up:
					result[0] = new Vector(0, size.Y);
					// With a size of 10 by 8, the Up apex is at (5, 0) and the base runs along y =
					// 8.
					result[1] = new Vector(size.X / 2, 0);
					result[2] = new Vector(size.X, size.Y);
					break;
				case ShapeDirection.Right:
					result[0] = new Vector(0, size.Y);
					result[1] = new Vector(0, 0);
					result[2] = new Vector(size.X, size.Y / 2);
					break;
				case ShapeDirection.Down:
					result[0] = new Vector(size.X / 2, size.Y);
					result[1] = new Vector(0, 0);
					result[2] = new Vector(size.X, 0);
					break;
				case ShapeDirection.Left:
					result[0] = new Vector(size.X, size.Y);
					result[1] = new Vector(0, size.Y / 2);
					result[2] = new Vector(size.X, 0);
					break;
			}
			// Points are built relative to the origin, then shifted by location.
			for (int i = 0; i < result.Length; i++)
				result[i] = result[i] + location;
			return result;
		}

		/// <summary>
		/// Creates duplicate of current shape
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			TriangleShape result = new TriangleShape();
			result.direction = this.direction;
			return result;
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
			TriangleShape right = (TriangleShape)obj;
			// Only the direction is compared; the hash code does not use it.
			if (right.direction != this.direction) return false;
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
