/*
 * Holds the PDF417 bar code options (column count, row count, error level and encoding mode) as a
 * serializable settings object, and offers a static check that tests a data string against a
 * chosen set of options. The instance properties store values without any range check; the limits
 * live in IsValidSettings, which returns a localized message for the first rule broken, or null
 * when every check passes. Equals, GetHashCode and ToString all read the same four properties.
 */
using System;
using System.Text;
using System.ComponentModel;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Utilities;
using GarteTo.Framework.Localization;
using System.Drawing.Design;

namespace GarteTo.Framework.Drawing
{
	[TypeConverter(typeof(GenericTypeConverter))]
	public class Pdf417Settings
	{
		/// <summary>
		/// Leaves the field initializers in place, so a new instance has 3 columns, 5 rows, error
		/// level 0 and text mode, matching the DefaultValue attributes.
		/// </summary>
		public Pdf417Settings()
		{
		}

		[LocalizableDescription("Reporting.Descriptions", "Pdf417Settings.ColumnsCount", "Determines the number of columns.")]
		[XSerializable]
		[DefaultValue(3)]
		public int ColumnsCount
		{
			get
			{
				return this.columnsCount;
			}

			set
			{
				// Any int is stored here, negatives included; ranges such as 3 to 30 columns are
				// checked only by IsValidSettings, not by the setters.
				if (this.columnsCount != value)
				{	
					this.columnsCount = value;
				}
			}
		}

		[LocalizableDescription("Reporting.Descriptions", "Pdf417Settings.RowsCount", "Determines the number of rows.")]
		[XSerializable]
		[DefaultValue(5)]
		public int RowsCount
		{
			get
			{
				return this.rowsCount;
			}

			set
			{
				if (this.rowsCount != value)
				{
					this.rowsCount = value;
				}
			}
		}

		[DefaultValue(0)]
		[XSerializable]
		[LocalizableDescription("Reporting.Descriptions", "Pdf417Settings.ErrorLevel", "Determines the error correction level.")]
		public int ErrorLevel
		{
			get
			{
				return this.errorLevel;
			}

			set
			{
				if (this.errorLevel != value)
				{
					this.errorLevel = value;
				}
			}
		}

		[XSerializable]
		[LocalizableDescription("Reporting.Descriptions", "Pdf417Settings.Type", "Determines the type of bar code.")]
		[DefaultValue(PDF417BarCode.TypeBarCode.TextMode)]
		public PDF417BarCode.TypeBarCode Type
		{
			get
			{
				return this.typeBarCode;
			}

			set
			{
				if (this.typeBarCode != value)
				{
					this.typeBarCode = value;
				}
			}
		}

		public override string ToString()
		{
			// With the defaults this gives "3; 0; 5; TextMode"; the order is columns, error level,
			// rows, then type.
			return this.ColumnsCount.ToString() + "; " + this.ErrorLevel + "; " + this.RowsCount.ToString() + "; " + this.Type.ToString();
		}

		public override bool Equals(object obj)
		{
			// Any object that is not a Pdf417Settings, null included, compares unequal; otherwise
			// all four properties must match.
			Pdf417Settings setting = obj as Pdf417Settings;
			if (setting == null) return false;

			if (ColumnsCount != setting.ColumnsCount) return false;			
			if (ErrorLevel != setting.ErrorLevel) return false;
			if (Type != setting.Type) return false;
			if (RowsCount != setting.RowsCount) return false;

			return true;
		}

		public override int GetHashCode()
		{
			// XOR of the four values. With the defaults, 3 ^ 0 ^ 5 gives 6 before the type is
			// mixed in. Settings equal under Equals share every input, so they always hash alike.
			return ColumnsCount ^ ErrorLevel ^ RowsCount ^ (int)Type;
		}

		/// <summary>
		/// Returns null when data can be encoded with these options, otherwise a localized message
		/// for the first failed rule. The data must be non-null, since it is read through TrimStart
		/// and Length.
		/// </summary>
		public static string IsValidSettings(string data, int rowsCount, int columnsCount, int errorLevel, PDF417BarCode.TypeBarCode typeBarCode)
		{
			string error = Language.CurrentLanguage.GetString("Pdf417Settings.Error", "Error", "Error");

			// An unknown mode is rejected first, before any other parameter is looked at.
			if ((typeBarCode != PDF417BarCode.TypeBarCode.ByteMode) && (typeBarCode != PDF417BarCode.TypeBarCode.NumericMode) && (typeBarCode != PDF417BarCode.TypeBarCode.TextMode))
			{
				return Language.CurrentLanguage.GetString("Pdf417Settings.IsValid", "Invalid type of bar code", "Invalid type of bar code");
			}

			PDF417BarCode.PDF417Logic pdfLogic = null;

			if (typeBarCode == PDF417BarCode.TypeBarCode.NumericMode)
			{
				// TrimStart strips leading digits, so anything left means a non-digit is present:
				// "12a3" leaves "a3" and fails.
				try
				{
					// An empty string has no non-digit characters, so numeric data with no digits
					// gets past this check and is rejected later by the length test.
					if (data.TrimStart('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length != 0) throw new FormatException();
				}
				catch
				{
					return Language.CurrentLanguage.GetString("Pdf417Settings.IsValid", "Invalid data string for this mode", "Invalid data string for this mode");
				}
			}

			// The encoder for the mode is built from the parameters as passed, before the range
			// checks below, and is kept for the final capacity check.
			switch (typeBarCode)
			{
				case PDF417BarCode.TypeBarCode.TextMode:
					pdfLogic = new GarteTo.Framework.Drawing.PDF417BarCode.PDF417TextMode(data, columnsCount, rowsCount, errorLevel);
					break;

				case PDF417BarCode.TypeBarCode.ByteMode:
					pdfLogic = new GarteTo.Framework.Drawing.PDF417BarCode.PDF417ByteMode(data, columnsCount, rowsCount, errorLevel);
					break;

				case PDF417BarCode.TypeBarCode.NumericMode:
					pdfLogic = new GarteTo.Framework.Drawing.PDF417BarCode.PDF417NumericMode(data, columnsCount, rowsCount, errorLevel);
					break;

				default:
					throw new ArgumentNullException();
			}
			
			// Range checks run in a fixed order: error level 0 to 8, rows 3 to 90, columns 3 to
			// 30, then non-empty data. Only the first failure is reported.
			if (errorLevel < 0 || errorLevel > 8)
			{
				return Language.CurrentLanguage.GetString("Pdf417Settings.IsValid", "Error level should be between 0 and 8", "Error level should be between 0 and 8");
			}

			if (rowsCount < 3 || rowsCount > 90)
			{
				return Language.CurrentLanguage.GetString("Pdf417Settings.IsValid", "Number of rows should be between 3 and 90", "Number of rows should be between 3 and 90");
			}

			if (columnsCount < 3 || columnsCount > 30)
			{
				return Language.CurrentLanguage.GetString("Pdf417Settings.IsValid", "Number of columns should be between 3 and 30", "Number of columns should be between 3 and 30");
			}

			if (data.Length == 0)
			{
				return Language.CurrentLanguage.GetString("Pdf417Settings.IsValid", "Invalid data string for this mode", "Invalid data string for this mode");
			}

			if (typeBarCode == PDF417BarCode.TypeBarCode.NumericMode)
			{
				try
				{
					if (data.TrimStart('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length != 0) throw new FormatException();
				}
				catch
				{
					return Language.CurrentLanguage.GetString("Pdf417Settings.IsValid", "Invalid data string for this mode", "Invalid data string for this mode");
				}
			}

			// Each mode has its own maximum length. For example, 2000 characters pass the numeric
			// limit of 2528 and the text limit of 1726 is exceeded, while in byte mode 2000
			// exceeds 1033.
			switch (typeBarCode)
			{
				case PDF417BarCode.TypeBarCode.TextMode:
					if (data.Length > 1726)
					{
						return Language.CurrentLanguage.GetString("Pdf417Settings.IsValid", "Data string is too long", "Data string is too long");
					}

					break;

				case PDF417BarCode.TypeBarCode.ByteMode:
					if (data.Length > 1033)
					{
						return Language.CurrentLanguage.GetString("Pdf417Settings.IsValid", "Data string is too long", "Data string is too long");
					}

					break;

				case PDF417BarCode.TypeBarCode.NumericMode:
					if (data.Length > 2528)
					{
						return Language.CurrentLanguage.GetString("Pdf417Settings.IsValid", "Data string is too long", "Data string is too long");
					}

					break;
			}

			// Even when every fixed limit holds, the encoder decides whether the data fits the
			// chosen columns, rows and error level.
			if (pdfLogic.IsValidData(data, columnsCount, rowsCount, errorLevel) == false)
			{
				return Language.CurrentLanguage.GetString("Pdf417Settings.IsValid", "You should change parametrs of bar code", "You should change parametrs of bar code");					
			}

			// Null, not an empty string, signals success.
			return null;
		}

		/// <summary>
		/// These initial values match the DefaultValue attributes on the properties.
		/// </summary>
		private int columnsCount = 3;
		private int rowsCount = 5;
		private int errorLevel = 0;
		private PDF417BarCode.TypeBarCode typeBarCode = PDF417BarCode.TypeBarCode.TextMode;
	}
}
