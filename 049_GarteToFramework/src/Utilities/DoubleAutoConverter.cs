/*
 * Type converter for double properties where NaN means automatic. NaN is shown and entered as the
 * text Auto, and any other value is parsed and formatted as a double with the given culture.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace GarteTo.Framework.Utilities
{
    [ExcludeDocumentation]
    public class DoubleAutoConverter : TypeConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // NaN is the only standard value, so Auto is the single offered choice. Because the
            // list is non-exclusive, other numbers can still be typed in.
            return new StandardValuesCollection(new double[] { double.NaN });
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                string s = (string)value;
                // The match is exact and case-sensitive, so text such as auto goes to
                // double.Parse, which throws FormatException on it.
                if (s == "Auto")
                    return double.NaN;
                else
                    return double.Parse(s, culture);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            double val = (double)value;
            if (destinationType == typeof(string))
            {
                // NaN is tested with IsNaN because NaN never equals itself, so val == double.NaN
                // would always be false.
                if (Double.IsNaN(val))
                    return "Auto";
                else
                    return val.ToString(culture);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
