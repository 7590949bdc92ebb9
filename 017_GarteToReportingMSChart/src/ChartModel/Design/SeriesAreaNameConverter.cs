/*
 * Offers the names of the chart areas in the chart being edited as drop-down choices for a string
 * property in a property grid. It finds the chart through the designer service.
 */
using System.ComponentModel;
using GarteTo.Reporting.Designer;
using System.Collections;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarteTo.Reporting.MSChart.ChartModel.Design
{
    class SeriesAreaNameConverter : StringConverter
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ArrayList values = new ArrayList();
            // With no designer service, or when the edited control is not a MicrosoftChart, the
            // list comes back empty instead of failing.
            object srvObject = context.GetService(typeof(IReportDesignerService));
            if (srvObject != null)
            {
                IReportDesignerService ChartDesignerSrv = srvObject as IReportDesignerService;
                MicrosoftChart microsoftChart = ChartDesignerSrv.ReportControl as MicrosoftChart;
                if (microsoftChart != null)
                    foreach (ChartArea ca in microsoftChart.ChartAreas)
                        values.Add(ca.Name);
            }
            return new TypeConverter.StandardValuesCollection(values);
        }

        /// <summary>
        /// False lets a typed name that matches no area still be accepted.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
