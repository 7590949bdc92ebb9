/*
 * Fills the dropdown for data-field names. It reads the chart's DataSource name, fetches that
 * source from the designer's DataSourceManager and walks the source's navigator. Only direct
 * children that have no children of their own are listed. The list is not exclusive, so other text
 * may still be typed in.
 */
#region Using directives.

using System;
using System.ComponentModel;
using System.Collections;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.Designer;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel.Design
{
    internal class DataSourceItemConverter : StringConverter
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ArrayList values = new ArrayList();
            IReportDesignerService reportDesignerService =
                context.GetService(typeof (IReportDesignerService)) as IReportDesignerService;

            if (reportDesignerService != null)
            {
                MicrosoftChart reportControl = reportDesignerService.ReportControl as MicrosoftChart;


                // Without a designer service, a MicrosoftChart control or a DataSource name, the
                // list comes back empty.
                if (reportControl != null && !String.IsNullOrEmpty(reportControl.DataSource))
                {
                    string str = reportControl.DataSource;
                    DataNavigator navigator =
                        DataNavigator.CreateNavigator(reportDesignerService.DataSourceManager.GetDataSource(str));

                    foreach (DataNavigator nav in navigator.GetChildNavigators())
                    {
                        // Only leaf fields one level below the source are offered; nested groups
                        // and their fields are left out.
                        if (nav.GetChildNavigators().Length == 0)
                        {
                            // Each entry is the child navigator's name formatted by
                            // PathItemToString.
                            string item = DataNavigationManager.PathItemToString(nav.Name);
                            values.Add(item);
                        }
                    }
                }
            }

            return new StandardValuesCollection(values);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // A false value lets the user type a field name that is not in the list.
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
