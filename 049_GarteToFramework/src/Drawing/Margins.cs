using System;
using System.ComponentModel;
using System.Globalization;
using GarteTo.Framework.Drawing.Design;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Represents the indents of the four sides of a rectangle.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(MarginsConverter))]
	public struct Margins
	{
		private double top;
		private double bottom;
		private double left;
		private double right;

		/// <summary>
		/// Margins with all four sides equal to zero.
		/// </summary>
		public static readonly Margins Empty = new Margins(0, 0, 0, 0);

		/// <summary>
		/// Initializes a new instance of the <see cref="Margins"/> structure.
		/// </summary>
		/// <param name="top">The top indent.</param>
		/// <param name="bottom">The bottom indent.</param>
		/// <param name="left">The left indent.</param>
		/// <param name="right">The right indent.</param>
		public Margins(double top, double bottom, double left, double right)
		{
			this.top = top;
			this.bottom = bottom;
			this.left = left;
			this.right = right;
		}

		/// <summary>
		/// Gets whether all four indents are zero.
		/// </summary>
		public bool IsEmpty
		{
			get { return top == 0 && bottom == 0 && left == 0 && right == 0; }
		}

		/// <summary>
		/// Gets or sets the top indent.
		/// </summary>
		[TypeConverter(typeof(MeasuredDoubleConverter))]
		public double Top
		{
			get { return top; }
			set { top = value; }
		}

		/// <summary>
		/// Gets or sets the bottom indent.
		/// </summary>
		[TypeConverter(typeof(MeasuredDoubleConverter))]
		public double Bottom
		{
			get { return bottom; }
			set { bottom = value; }
		}

		/// <summary>
		/// Gets or sets the left indent.
		/// </summary>
		[TypeConverter(typeof(MeasuredDoubleConverter))]
		public double Left
		{
			get { return left; }
			set { left = value; }
		}

		/// <summary>
		/// Gets or sets the right indent.
		/// </summary>
		[TypeConverter(typeof(MeasuredDoubleConverter))]
		public double Right
		{
			get { return right; }
			set { right = value; }
		}

		/// <summary>
		/// Returns the margins converted from one unit to another.
		/// </summary>
		public Margins ConvertUnits(Unit fromUnit, Unit toUnit)
		{
			double ratio = fromUnit.K / toUnit.K;
			return new Margins(top * ratio, bottom * ratio, left * ratio, right * ratio);
		}

		/// <summary>
		/// Parses the text written by <see cref="ToString(CultureInfo)"/>: "top; bottom; left; right".
		/// </summary>
		/// <exception cref="FormatException">The text does not hold four numbers.</exception>
		public static Margins Parse(string s, CultureInfo culture)
		{
			if (s == null)
				throw ExceptionBuilder.ArgumentNull("s");
			string[] parts = s.Split(';');
			if (parts.Length != 4)
				throw ExceptionBuilder.InvalidFormat();
			return new Margins(double.Parse(parts[0].Trim(), culture),
				double.Parse(parts[1].Trim(), culture),
				double.Parse(parts[2].Trim(), culture),
				double.Parse(parts[3].Trim(), culture));
		}

		/// <summary>
		/// Writes the margins as "top; bottom; left; right" in the given culture.
		/// </summary>
		public string ToString(CultureInfo culture)
		{
			return top.ToString(culture) + "; " + bottom.ToString(culture) + "; " +
				left.ToString(culture) + "; " + right.ToString(culture);
		}

		/// <summary>
		/// Writes the margins as "top; bottom; left; right" in the current culture.
		/// </summary>
		public override string ToString()
		{
			return ToString(CultureInfo.CurrentCulture);
		}

		/// <exclude/>
		public override bool Equals(object obj)
		{
			if (!(obj is Margins))
				return false;
			return this == (Margins)obj;
		}

		/// <exclude/>
		public override int GetHashCode()
		{
			return top.GetHashCode() ^ bottom.GetHashCode() ^ left.GetHashCode() ^ right.GetHashCode();
		}

		/// <exclude/>
		public static bool operator ==(Margins a, Margins b)
		{
			return a.top == b.top && a.bottom == b.bottom && a.left == b.left && a.right == b.right;
		}

		/// <exclude/>
		public static bool operator !=(Margins a, Margins b)
		{
			return !(a == b);
		}
	}
}
