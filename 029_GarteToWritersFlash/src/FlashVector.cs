/*
 * Holds a point or offset in whole twips, stored as two longs. Built from a Vector, each
 * coordinate goes through ConvertToTwips, while the (long, long) constructor takes values already
 * in twips. Equality compares both coordinates exactly, and the arithmetic operators work
 * component by component on the stored values.
 */
namespace GarteTo.Writers.Flash
{
#region Using directives

using System;
using GarteTo.Framework.Drawing;

#endregion

	public struct FlashVector
	{

		#region Instance properties

		public long X
		{
			get { return x; }
		}

		public long Y
		{
			get { return y; }
		}
		#endregion

		#region Constructors

		public FlashVector(Vector vector)
		{
			x = ConvertToTwips(vector.X);
			y = ConvertToTwips(vector.Y);
		}

		public FlashVector(long x, long y)
		{
			this.x = x;
			this.y = y;
		}

		#endregion

		#region Instance methods

		public override int GetHashCode()
		{
			// Hashes the sum of the coordinates, so (1,2) and (2,1) collide, while equal vectors
			// still hash alike.
			return (x + y).GetHashCode();
		}

		public override bool Equals(object o)
		{
			if (!(o is FlashVector))
				return false;

			FlashVector e = (FlashVector)o;
			return this == e;
		}

		public static bool operator ==(FlashVector v1, FlashVector v2)
		{
			return (v1.x == v2.x && v1.y == v2.y);
		}

		public static bool operator !=(FlashVector v1, FlashVector v2)
		{
			// Goes through Equals, which boxes v2 and then uses ==, so the result is the negation
			// of ==.
			return !v1.Equals(v2);
		}

        public static FlashVector operator+(FlashVector v1, FlashVector v2)
        {
            return new FlashVector(v1.X + v2.X, v1.Y + v2.Y);
        }

        public FlashVector Add(FlashVector v)
        {
            return this + v;
        }

        public static FlashVector operator -(FlashVector v1, FlashVector v2)
        {
            return new FlashVector(v1.X - v2.X, v1.Y - v2.Y);
        }

        public FlashVector Subtract(FlashVector v)
        {
            return this - v;
        }

        public static FlashVector operator -(FlashVector v)
        {
            return new FlashVector(-v.X, -v.Y);
        }

		public static FlashVector Empty
		{
			get { return new FlashVector(0, 0); }
		}

		public bool IsEmpty
		{
			get { return x == 0 && y == 0; }
		}

		public double Distance(FlashVector vector)
		{
			// Euclidean distance, in twips.
			return Math.Sqrt(Math.Pow(x - vector.x, 2) + Math.Pow(y - vector.y, 2));
		}
		#endregion

		#region Instance fields

		private long x;
		private long y;

		#endregion

		/// <summary>
		/// Converts from the internal unit to pixels and multiplies by 20. The cast truncates
		/// toward zero, so 1.56 pixels gives 31 twips and -0.04 pixels gives 0.
		/// </summary>
		public static long ConvertToTwips(double value)
		{
			return (long)(Unit.Convert(value, Unit.InternalUnit, Unit.Pixel) * 20);
		}
	}

}
