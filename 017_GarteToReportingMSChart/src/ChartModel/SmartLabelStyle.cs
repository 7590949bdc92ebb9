/*
 * A smart-label style subclass for the report model with no members of its own. It exists so the
 * model's attributes apply to this object.
 */
#region Using directives.

using GarteTo.Reporting.MSChart.ChartModel.Utilities;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms.Design;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [DoNotRecreatePropertyObject]
    [TotallyXSerializable]
    public class SmartLabelStyle : System.Windows.Forms.DataVisualization.Charting.SmartLabelStyle
    {
    }
}
