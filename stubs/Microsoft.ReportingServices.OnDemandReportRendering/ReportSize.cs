// Stand-in for the length type of the Reporting Services report object model
// (Microsoft.ReportingServices.OnDemandReportRendering).
using System;
using System.Globalization;

namespace Microsoft.ReportingServices.OnDemandReportRendering
{
	/// <summary>
	/// A length of the report definition, such as "8.5in", "2cm", "12mm", "10pt" or "1pc".
	/// </summary>
	public class ReportSize
	{
		private readonly double _millimeters;

		private ReportSize(double millimeters)
		{
			_millimeters = millimeters;
		}

		/// <summary>
		/// Reads a length written with its unit.
		/// </summary>
		public ReportSize(string size)
		{
			string text = size.Trim();
			string unit = text.Substring(text.Length - 2).ToLowerInvariant();
			double value = double.Parse(text.Substring(0, text.Length - 2), CultureInfo.InvariantCulture);
			switch (unit)
			{
				case "in":
					_millimeters = value * 25.4;
					break;
				case "cm":
					_millimeters = value * 10;
					break;
				case "mm":
					_millimeters = value;
					break;
				case "pt":
					_millimeters = value * 25.4 / 72;
					break;
				case "pc":
					_millimeters = value * 25.4 / 6;
					break;
				default:
					throw new FormatException("Unknown unit of size: " + size);
			}
		}

		public static ReportSize FromMillimeters(double millimeters)
		{
			return new ReportSize(millimeters);
		}

		public double ToMillimeters()
		{
			return _millimeters;
		}

		public override string ToString()
		{
			return _millimeters.ToString("0.###", CultureInfo.InvariantCulture) + "mm";
		}
	}
}
