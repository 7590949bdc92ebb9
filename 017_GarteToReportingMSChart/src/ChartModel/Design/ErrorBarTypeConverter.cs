/*
 * Suggests four preset error-bar settings in a string dropdown. The list is the same in every
 * context and is not exclusive, so other text can be entered.
 */
#region Using directives.

using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;
using System.Collections;
using GarteTo.Reporting.Designer;
using ArrayList = System.Collections.ArrayList;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel.Design
{
    internal class ErrorBarTypeConverter : StringConverter
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ArrayList values = new ArrayList();

            // Each entry is a function-style text with a sample argument, meant as a starting
            // point for editing.
            values.Add("FixedValue(10)");
            values.Add("Percentage(10)");
            values.Add("StandardDeviation(1)");
            values.Add("StandardError(1)");


            return new StandardValuesCollection(values);
        }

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
