/*
 * Holds an axis-aligned rectangle as four edges in twips, each converted separately through
 * FlashVector.ConvertToTwips. Width, height and center are derived from the stored edges. Equality
 * compares all four edges exactly, and ValidateForText checks the origin and size before text use.
 */
namespace GarteTo.Writers.Flash
{
#region Using directives

using GarteTo.Framework.Drawing;

#endregion

	public struct FlashVectorRectangle
	{
		#region Statics

		/// <summary>
		/// Built from Vector.Empty for both location and size, so its edges are whatever
		/// ConvertToTwips returns for those coordinates.
		/// </summary>
		public static FlashVectorRectangle Empty
		{
			get { return new FlashVectorRectangle(Vector.Empty, Vector.Empty); }
		}
		#endregion

		#region Instance properties

		public long XMin
		{
			get { return xMin; }
		}
		public long YMin
		{
			get { return yMin; }
		}
		public long XMax
		{
			get { return xMax; }
		}
		public long YMax
		{
			get { return yMax; }
		}
		public long Width
		{
			get { return XMax - XMin; }
		}
		public long Height
		{
			get { return YMax - YMin; }
		}
		public long CenterX
		{
			// Integer division truncates: edges 3 and 6 give a center of 4.
			get { return (XMax + XMin) / 2; }
		}
		public long CenterY
		{
			get { return (YMax + YMin) / 2; }
		}

		/// <summary>
		/// True only when all four edges are zero; a zero-size rectangle at (100,100) is not empty.
		/// </summary>
		public bool IsEmpty
		{
			get { return xMin == 0 && xMax == 0 && yMin == 0 && yMax == 0; }
		}

		#endregion

		#region Instance fields

		private long xMin;
		private long yMin;
		private long xMax;
		private long yMax;
		#endregion

		#region Constructors
		/// <summary>
		/// Each edge is truncated on its own, so Width can differ by one twip from converting
		/// rect.Width directly.
		/// </summary>
		public FlashVectorRectangle(VectorRectangle rect)
		{
			xMin = FlashVector.ConvertToTwips(rect.X);
			xMax = FlashVector.ConvertToTwips(rect.Right);
			yMin = FlashVector.ConvertToTwips(rect.Y);
			yMax = FlashVector.ConvertToTwips(rect.Bottom);
		}
		/// <summary>
		/// The max edges come from location plus size, so a negative size puts a max below its min,
		/// which ValidateForText rejects.
		/// </summary>
		public FlashVectorRectangle(Vector location, Vector size)
		{
			xMin = FlashVector.ConvertToTwips(location.X);
			xMax = FlashVector.ConvertToTwips(location.X + size.X);
			yMin = FlashVector.ConvertToTwips(location.Y);
			yMax = FlashVector.ConvertToTwips(location.Y + size.Y);
		}
		#endregion
		#region Instance methods
		public override bool Equals(object obj)
		{
			if (!(obj is FlashVectorRectangle))
				return false;

			FlashVectorRectangle o = (FlashVectorRectangle)obj;

			return this == o;
		}

		public static bool operator ==(FlashVectorRectangle v1, FlashVectorRectangle v2)
		{
			return (v1.xMin == v2.xMin && v1.xMax == v2.xMax &&
				v1.yMin == v2.yMin && v1.yMax == v2.yMax);
		}

		public static bool operator !=(FlashVectorRectangle v1, FlashVectorRectangle v2)
		{
			return !(v1 == v2);
		}

		/// <summary>
		/// The location is checked first, so a rectangle with both a negative origin and an
		/// inverted size fails with the location error. A rectangle of zero width or zero height
		/// passes.
		/// </summary>
		public void ValidateForText()
		{
			if (xMin < 0 || yMin < 0)
				throw FlashExceptionBuilder.LocationMustBePositive();
			if (xMin > xMax || yMin > yMax)
				throw FlashExceptionBuilder.SizeMustBePositive();
		}

		public override int GetHashCode()
		{
			// Uses the ValueType hash instead of combining the four edges itself.
			return base.GetHashCode ();
		}
		#endregion
	}
}
