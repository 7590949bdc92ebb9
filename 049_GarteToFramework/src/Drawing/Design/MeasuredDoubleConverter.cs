/*
 * Converts double lengths to and from text, using the IMeasureUnitService from the context when
 * one is available. Stored values are in the internal unit. Text shows them in the service's unit,
 * rounded to three decimals and followed by its short name. Parsing reads a leading number and an
 * optional unit name, then converts back to the internal unit from that unit, or from the
 * service's unit when no name is given.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Text;

namespace GarteTo.Framework.Drawing.Design
{
	[ExcludeDocumentation]
	public class MeasuredDoubleConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
		{
			if (type == typeof(string)) return true;
			return base.CanConvertTo(context, type);
		}

		/// <summary>
		/// Сканирует строку на наличие числа с плавающей точкой, и возможных обозначений единиц измерения.
		/// Пример: "5.93 mm", output: ["5.93", "mm"]
		/// </summary>
		private void ScanString(ref string val, ref string units, string s, string separator)
		{
			int ptr = 0;
			// Получаем число
			StringBuilder sb = new StringBuilder();
			while (ptr < s.Length && ( char.IsDigit(s[ptr]) || 
				(s[ptr].ToString() == separator || s[ptr] == '-')))
				sb.Append(s[ptr++], 1);

			val = sb.ToString();

			// Получаем обозначение единиц измерения.
			// Пропускаем пробелы
			sb = new StringBuilder();
			while (ptr < s.Length && s[ptr] == ' ')
				ptr++;

			while (ptr < s.Length && char.IsLetter(s[ptr]))
				sb.Append(s[ptr++], 1);

			units = sb.ToString().ToLower();
		}

		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			// The cast comes before the destination check, so value must be a boxed double for
			// every destination type.
			double val = (double)value;
			if ( destinationType == typeof( string ) )
			{
				IMeasureUnitService mus = null;
				if ( context != null )
					mus = (IMeasureUnitService)context.GetService( typeof( IMeasureUnitService ) );
				if ( mus == null )
					return val.ToString( culture );

				double dVal = Unit.Convert( val, Unit.InternalUnit, 	 mus.MeasureUnit );
				dVal = Math.Round(dVal, 3);
				return dVal.ToString( culture ) + " " + mus.MeasureUnit.ShortName;
			}
			else
				return base.ConvertTo( context, culture, value, destinationType );
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type type)
		{
			if (type == typeof(string)) 
				return true;

			return base.CanConvertTo(context, type);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				IMeasureUnitService mus = null;
				if (context != null) 
					mus = (IMeasureUnitService)context.GetService(typeof(IMeasureUnitService));
				// Without the service the whole text goes to double.Parse, so a unit suffix is not
				// accepted in that case.
				if (mus == null) 
					return double.Parse((string)value, culture);

				string val = string.Empty, units = string.Empty;
				ScanString(ref val, ref units, (string)value, culture.NumberFormat.NumberDecimalSeparator);
				// val is empty when the text does not begin with a digit, the decimal separator or
				// '-', and double.Parse then throws.
				double num = double.Parse(val, culture);
				if (units != string.Empty) 
					return Unit.Convert(num, Unit.FromName(units), Unit.InternalUnit);

				return Unit.Convert(num, mus.MeasureUnit, Unit.InternalUnit);
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
}
