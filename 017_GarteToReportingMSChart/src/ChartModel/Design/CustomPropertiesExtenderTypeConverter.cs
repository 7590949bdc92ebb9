/*
 * Shows a series' custom properties in the property grid as one expandable entry with fixed text.
 * GetProperties adds a 2D or 3D attribute based on the series' chart area and lets TypeDescriptor
 * filter the extender's properties by it. It then keeps only the names that the extender reports
 * as supported.
 */
#region Using directives.

using System;
using System.ComponentModel;
using GarteTo.Reporting.Designer;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel.Design
{
    public class CustomPropertiesExtenderTypeConverter : System.ComponentModel.TypeConverter
    {
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
            object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection result = new PropertyDescriptorCollection(null);
            Attribute[] attrs = attributes;
            IReportDesignerService reportDesignerService =
                context.GetService(typeof(IReportDesignerService)) as IReportDesignerService;

            if (reportDesignerService != null)
            {
                MicrosoftChart chart = reportDesignerService.ReportControl as MicrosoftChart;

                // With no designer service or no chart areas, attrs stays the caller's array and
                // no 2D/3D filter is added.
                if (chart.ChartAreas.Count > 0)
                {
                    // Copies the caller's filter attributes into an array with one extra slot for
                    // the 2D/3D attribute.
                    attrs = new Attribute[attributes.Length + 1];
                    for (int i = 0; i < attributes.Length; i++)
                    {
                        attrs[i] = attributes[i];
                    }

                    // A series with an empty ChartArea falls back to the chart's first area.
                    string areaName = (context.Instance as Series).ChartArea;
                    if (string.IsNullOrEmpty(areaName))
                        areaName = chart.ChartAreas[0].Name;

                    // TypeDescriptor.GetProperties returns only the properties that match every
                    // attribute in attrs, so this choice hides the properties of the other
                    // dimension.
                    attrs[attributes.Length] = chart.ChartAreas[areaName].Area3DStyle.Enable3D
                                                   ? (Attribute)new Attributes.Support3DAttribute()
                                                   : new Attributes.Support2DAttribute();
                }
            }

            PropertyDescriptorCollection allProperties =
                System.ComponentModel.TypeDescriptor.GetProperties(value, attrs);

            foreach (System.ComponentModel.PropertyDescriptor p in allProperties)
            {
                // A second filter: the extender itself decides which of the remaining names apply.
                if ((value as CustomPropertiesExtender).IsPropertySupported(p.Name))
                    result.Add(p);
            }
            return result;
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return ((destinationType == typeof(string)) || base.CanConvertTo(context, destinationType));
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // The grid cell shows this text whatever the value holds.
                return "(Custom Properties)";
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
