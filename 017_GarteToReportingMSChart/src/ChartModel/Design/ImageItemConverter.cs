/*
 * Fills the dropdown for every image-name property in the chart model. It lists the names of the
 * chart's named images followed by "(none)". The property setters in the model types turn "(none)"
 * into an empty string.
 */
#region Using directives.

using System.ComponentModel;
using System.Collections;
using GarteTo.Reporting.Designer;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel.Design
{
    internal class ImageItemConverter : StringConverter
    {
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ArrayList values = new ArrayList();
            IReportDesignerService reportDesignerService =
                context.GetService(typeof (IReportDesignerService)) as IReportDesignerService;

            if (reportDesignerService != null)
            {
                MicrosoftChart chart = reportDesignerService.ReportControl as MicrosoftChart;

                // With no designer service or no MicrosoftChart control, the list is empty and
                // does not even contain "(none)".
                if (chart != null)
                {
                    foreach (NamedImage image in chart.Images)
                        values.Add(image.Name);
                    // "(none)" always comes after all image names.
                    values.Add("(none)");
                }
            }

            return new StandardValuesCollection(values);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // A false value still accepts a typed name that is not in the list.
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
