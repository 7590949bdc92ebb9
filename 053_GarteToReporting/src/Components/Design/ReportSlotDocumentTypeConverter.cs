/*
 * Makes a report slot's document appear in a property grid as the fixed text "Document" with no
 * expandable sub-properties. Other conversions go to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using GarteTo.Framework;

namespace GarteTo.Reporting.Components.Design
{
    [ExcludeDocumentation]
    public class ReportSlotDocumentTypeConverter : TypeConverter
    {
        public override PropertyDescriptorCollection
        GetProperties(ITypeDescriptorContext context, Object value, Attribute[] attributes)
        {
            // An empty collection means the grid shows no child properties under this value.
            return new PropertyDescriptorCollection(null);
        }

        public override Object ConvertTo(
            ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
        {
            if (destinationType == typeof(String))
                return "Document";
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
