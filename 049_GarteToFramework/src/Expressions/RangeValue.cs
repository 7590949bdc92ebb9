/*
 * Holds a numeric interval; GetRange finds the fixed-width bucket containing a value. Equality
 * compares both bounds, while hashing and ordering use Minimum only, so equal ranges hash alike.
 */
using System;
using System.Globalization;

namespace GarteTo.Framework.Expressions
{
	public class RangeValue : IComparable
	{
		private double minimum;
		private double maximum;

		public RangeValue(double minimum, double maximum)
		{
			this.minimum = minimum;
			this.maximum = maximum;
		}

		public double Minimum 
		{
			get { return minimum; }
		}

		public double Maximum
		{
			get { return maximum; }
		}

		[ExcludeDocumentation]
		public override bool Equals(object obj)
		{
			RangeValue r = obj as RangeValue;
			if (r == null)
				return false;
			return (r.Minimum == Minimum) && (r.Maximum == Maximum);
		}

		[ExcludeDocumentation]
		public override int GetHashCode()
		{
			return Minimum.GetHashCode();
		}

		[ExcludeDocumentation]
		public override string ToString()
		{
			return 
				Minimum.ToString(CultureInfo.CurrentCulture) + " - " + 
				Maximum.ToString(CultureInfo.CurrentCulture);
		}

		public static RangeValue GetRange(double value, double rangeSize, double zeroPoint)
		{
			// Buckets start at zeroPoint and repeat every rangeSize: value 13, size 5, zero 2
			// gives floor(11 / 5) = 2, so 12 - 17. A boundary value starts its own bucket, and -1
			// with size 5 and zero 0 gives -5 - 0.
			double rangeIndex = Math.Floor((value - zeroPoint) / rangeSize);
			double rangeMin =  rangeIndex * rangeSize + zeroPoint;
			double rangeMax = (rangeIndex + 1) * rangeSize + zeroPoint;

			return new RangeValue(rangeMin, rangeMax);
		}

		#region IComparable Members

		[ExcludeDocumentation]
		int IComparable.CompareTo(object obj)
		{
			RangeValue r = obj as RangeValue;
			if (r == null)
				throw new ArgumentException("", "obj");
			return Minimum.CompareTo(r.Minimum);
		}
		#endregion
	}
}
