using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;

namespace GarteTo.Framework.Drawing.Design
{
	/// <summary>
	/// Converts a <see cref="BorderLine"/> to and from the text "style; color; width", expands it
	/// in the property grid and lets the designer write it as a constructor call.
	/// </summary>
	[ExcludeDocumentation]
	public class BorderLineConverter : ExpandableObjectConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
				return true;
			return base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor))
				return true;
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text != null)
			{
				if (culture == null)
					culture = CultureInfo.CurrentCulture;
				// The text must have exactly three parts, for example "Solid; Red; 2". Any other
				// count throws.
				string[] parts = text.Split(';');
				if (parts.Length != 3)
					throw ExceptionBuilder.ArgumentHasInvalidFormat("value");
				// The style name is matched ignoring case, so "solid" works as well.
				LineStyle style = (LineStyle)Enum.Parse(typeof(LineStyle), parts[0].Trim(), true);
				Color color = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString(context, culture, parts[1].Trim());
				// The width uses the given culture, which is also the one ConvertTo writes with,
				// so the text round-trips. In a culture with a decimal comma, "1,5" is 1.5.
				double width = double.Parse(parts[2].Trim(), culture);
				return new BorderLine(style, color, width);
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (value is BorderLine)
			{
				BorderLine line = (BorderLine)value;
				if (destinationType == typeof(string))
				{
					if (culture == null)
						culture = CultureInfo.CurrentCulture;
					// The color is written without separators of the culture's list separator kind
					// clashing with ';', because ColorConverter uses ',' or the culture separator.
					return line.Style.ToString() + "; " +
						TypeDescriptor.GetConverter(typeof(Color)).ConvertToString(context, culture, line.Color) + "; " +
						line.Width.ToString(culture);
				}
				if (destinationType == typeof(InstanceDescriptor))
				{
					// The argument order must match the BorderLine constructor (LineStyle, Color,
					// double) that generated code will call.
					return new InstanceDescriptor(
						typeof(BorderLine).GetConstructor(new Type[] { typeof(LineStyle), typeof(Color), typeof(double) }),
						new object[] { line.Style, line.Color, line.Width });
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			// Tells the property grid to build a new BorderLine whenever one of its sub-properties
			// is edited.
			return true;
		}

		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			// The keys must match the BorderLine property names shown in the grid.
			return new BorderLine((LineStyle)propertyValues["Style"], (Color)propertyValues["Color"], (double)propertyValues["Width"]);
		}
	}
}
