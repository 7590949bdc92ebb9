/*
 * Lets TypeConverter users such as property grids show an aggregate function factory as its name
 * and turn a name back into a factory. Strings are resolved through
 * AggregateFunctionsList.GetFunction, and factories are rendered with GetName. Any other source
 * type falls back to the base TypeConverter.
 */
using System;
using System.ComponentModel;

namespace GarteTo.Reporting.Designer.Wizard
{
    class AggregateFunctionFactoryTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                return AggregateFunctionsList.GetFunction(value as string);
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

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Any value that is not a factory, including null, gives an empty string. A factory
            // gives its name, whatever destinationType was asked for.
            if (!(value is GarteTo.Reporting.Data.Olap.AggregateFunctionFactory))
            {
                return string.Empty;
            }

            return (value as GarteTo.Reporting.Data.Olap.AggregateFunctionFactory).GetName();
        }

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            return base.IsValid(context, value);
        }
    }
}
