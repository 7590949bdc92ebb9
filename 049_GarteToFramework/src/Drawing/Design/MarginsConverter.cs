/*
 * Converts Margins values to and from text for property editing, and exposes the four sides as
 * sub-properties. When the context offers an IMeasureUnitService, text is shown in that service's
 * unit with its short name. Typed text is then read as four numbers plus an optional unit name and
 * converted to the internal unit. Without the service, Margins' own parsing and formatting are
 * used. Scanning relies on one pointer that the number reader advances and the separator skipper
 * returns, so the reads must run in the order top, bottom, left, right.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Text;
using System.Collections;

namespace GarteTo.Framework.Drawing.Design
{
	internal class MarginsConverter : TypeConverter
	{
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(typeof(Margins), attributes);
			// Sorting by this name list makes the four sides appear in this fixed order.
			return descriptors.Sort(new string[] { "Top", "Bottom", "Left", "Right" });
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			// Each entry must be a boxed double stored under its side name; a missing key or a
			// value of another type makes the cast throw.
			return new Margins((double)propertyValues["Top"],
				(double)propertyValues["Bottom"],
				(double)propertyValues["Left"],
				(double)propertyValues["Right"]);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string)) return true;
			return base.CanConvertTo(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string)) return true;
			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Получает подстроку числа до первого символа, не входящего в число: " 23.5; -3.64; 53.8; 41.73 mm" -> "23.5"
		/// </summary>
		private string GetNumber(string inputString, ref int pointer, string separator)
		{
			StringBuilder _sb = new StringBuilder();
			// Only digits, the culture's decimal separator and '-' are taken, so the loop stops on
			// a space, ';' or letter and leaves pointer there. If the first character is none of
			// these, the result is empty and pointer does not move.
			while (pointer < inputString.Length && (char.IsDigit(inputString[pointer])
				|| (inputString[pointer].ToString() == separator
				|| inputString[pointer] == '-')))
				_sb.Append(inputString[pointer++], 1);

			return _sb.ToString();
		}

		/// <summary>
		/// Пропускает пробелы и разделители.
		/// Пример: " ; 21" -> 3
		/// </summary>
		private int PassInsignificantSymbols(string s, int pointer)
		{
			while (pointer < s.Length && (s[pointer] == ' ' || s[pointer] == ';'))
				pointer++;

			return pointer;
		}

		/// <summary>
		/// Сканирует строку на наличие чисел, разделенных точкой с запятой, а также 
		/// обозначения измерения.
		/// Пример: "11.4; -34.3; 24.0; 5.93 mm", output: ["11.4", "-34.3", "24.0", "5.93", "mm"]
		/// </summary>
		private void ScanString(ref string top, ref string bottom, ref string left, ref string right, ref string units, string s, string separator)
		{
			int pointer = 0;
			top = GetNumber(s, ref pointer, separator);
			pointer = PassInsignificantSymbols(s, pointer);
			bottom = GetNumber(s, ref pointer, separator);
			pointer = PassInsignificantSymbols(s, pointer);
			left = GetNumber(s, ref pointer, separator);
			pointer = PassInsignificantSymbols(s, pointer);
			right = GetNumber(s, ref pointer, separator);

			// After the fourth number only spaces are skipped before the unit letters are
			// collected, and the name is lower-cased, so "MM" becomes "mm".
			StringBuilder sb = new StringBuilder();
			while (pointer < s.Length && s[pointer] == ' ')
				pointer++;

			while (pointer < s.Length && char.IsLetter(s[pointer]))
				sb.Append(s[pointer++], 1);

			units = sb.ToString().ToLower();
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				IMeasureUnitService mus = null;
				if (context != null)
					mus = (IMeasureUnitService)context.GetService(typeof(IMeasureUnitService));

				if (mus == null)
					return Margins.Parse((string)value, culture);

				string top = string.Empty, bottom = string.Empty, left = string.Empty, right = string.Empty, units = string.Empty;
				ScanString(ref top, ref bottom, ref left, ref right, ref units, (string)value, culture.NumberFormat.NumberDecimalSeparator);

				// Both branches rebuild the same "; "-joined text for Margins.Parse and differ
				// only in the source unit: a unit typed in the string takes precedence over the
				// service's unit.
				if (units != string.Empty)
				{
					Margins margins = Margins.Parse(top + "; " + bottom + "; " + left + "; " + right, culture);
					return margins.ConvertUnits(Unit.FromName(units), Unit.InternalUnit);
				}
				else
				{
					Margins margins = Margins.Parse(top + "; " + bottom + "; " + left + "; " + right, culture);
					return margins.ConvertUnits(mus.MeasureUnit, Unit.InternalUnit);
				}
			}

			return base.ConvertFrom(context, culture, value);
		}
		
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// The cast runs before the destination check, so value must be a Margins for every
			// destination type.
			Margins margins = (Margins)value;
			if (destinationType == typeof(string))
			{
				IMeasureUnitService mus = null;
				if (context != null)
					mus = (IMeasureUnitService)context.GetService(typeof(IMeasureUnitService));

				if (mus == null)
					return margins.ToString(culture);

				margins = margins.ConvertUnits(Unit.InternalUnit, mus.MeasureUnit);
				// Rounding to three decimals keeps conversion noise out of the displayed text,
				// e.g. 12.34567 becomes 12.346.
				double top = Math.Round(margins.Top, 3);
				double bottom = Math.Round(margins.Bottom, 3);
				double left = Math.Round(margins.Left, 3);
				double right = Math.Round(margins.Right, 3);
				margins = new Margins(top, bottom, left, right);
				return margins.ToString(culture) + " " + mus.MeasureUnit.ShortName;
			}
			else
				return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
