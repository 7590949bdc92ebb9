using System;
using System.Globalization;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// A unit of length. Lengths are kept in the internal unit (1/300 inch, the GDI+ Document
	/// unit); <see cref="K"/> is the size of one unit expressed in internal units.
	/// </summary>
	public sealed class Unit
	{
		private string name;
		private string shortName;
		private double k;

		/// <summary>
		/// The internal unit, 1/300 inch.
		/// </summary>
		public static readonly Unit InternalUnit = new Unit("Document", "doc", 1.0);
		/// <summary>
		/// The screen pixel, 1/96 inch.
		/// </summary>
		public static readonly Unit Pixel = new Unit("Pixel", "px", 300.0 / 96.0);
		/// <summary>
		/// The typographic point, 1/72 inch.
		/// </summary>
		public static readonly Unit Point = new Unit("Point", "pt", 300.0 / 72.0);
		/// <summary>
		/// The inch.
		/// </summary>
		public static readonly Unit Inch = new Unit("Inch", "in", 300.0);
		/// <summary>
		/// The millimeter.
		/// </summary>
		public static readonly Unit Millimeter = new Unit("Millimeter", "mm", 300.0 / 25.4);
		/// <summary>
		/// The centimeter.
		/// </summary>
		public static readonly Unit Centimeter = new Unit("Centimeter", "cm", 300.0 / 2.54);

		/// <summary>
		/// Initializes a new unit whose size is <paramref name="k"/> internal units.
		/// </summary>
		public Unit(string name, string shortName, double k)
		{
			this.name = name;
			this.shortName = shortName;
			this.k = k;
		}

		/// <summary>
		/// Gets the name of the unit.
		/// </summary>
		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// Gets the abbreviation of the unit ("mm", "in", ...).
		/// </summary>
		public string ShortName
		{
			get { return shortName; }
		}

		/// <summary>
		/// Gets the size of one unit in internal units.
		/// </summary>
		public double K
		{
			get { return k; }
		}

		/// <summary>
		/// Converts a value from one unit to another.
		/// </summary>
		public static double Convert(double value, Unit fromUnit, Unit toUnit)
		{
			if (fromUnit == null)
				throw ExceptionBuilder.ArgumentNull("fromUnit");
			if (toUnit == null)
				throw ExceptionBuilder.ArgumentNull("toUnit");
			return value * fromUnit.K / toUnit.K;
		}

		/// <summary>
		/// Converts a value given in <paramref name="unit"/> to the internal unit.
		/// </summary>
		public static double ToInternalUnit(double value, Unit unit)
		{
			return Convert(value, unit, InternalUnit);
		}

		/// <summary>
		/// Returns the units offered to the user.
		/// </summary>
		public static Unit[] GetStandardUnits()
		{
			return new Unit[] { InternalUnit, Pixel, Point, Inch, Millimeter, Centimeter };
		}

		/// <summary>
		/// Finds a unit by its name or abbreviation, ignoring case.
		/// </summary>
		/// <exception cref="ArgumentException">No unit has that name.</exception>
		public static Unit FromName(string name)
		{
			if (name == null)
				throw ExceptionBuilder.ArgumentNull("name");
			foreach (Unit unit in GetStandardUnits())
			{
				if (string.Compare(unit.Name, name, true, CultureInfo.InvariantCulture) == 0 ||
					string.Compare(unit.ShortName, name, true, CultureInfo.InvariantCulture) == 0)
					return unit;
			}
			throw ExceptionBuilder.ArgumentInvalid("name");
		}

		/// <summary>
		/// Returns the name of the unit.
		/// </summary>
		public override string ToString()
		{
			return name;
		}
	}
}
