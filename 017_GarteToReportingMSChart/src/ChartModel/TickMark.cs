/*
 * An internal tick mark subclass that adds only the model's attributes to the chart library type.
 */
#region Using directives.

using System.Windows.Forms.DataVisualization.Charting;
using GarteTo.Framework.Serialization;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [TotallyXSerializable]
    [DoNotRecreatePropertyObject]
    internal class TickMark : System.Windows.Forms.DataVisualization.Charting.TickMark
    {
    }
}
