/*
 * A chart grid subclass with no members of its own, carrying only the model's attributes.
 */
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [DoNotRecreatePropertyObject]
    [TotallyXSerializable]
    public class Grid : System.Windows.Forms.DataVisualization.Charting.Grid
    {
    }
}
