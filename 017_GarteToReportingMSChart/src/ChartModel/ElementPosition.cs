/*
 * A chart element position subclass that only adds the model's attributes, passing the names
 * Bottom, Right and Size to TotallyXSerializable.
 */
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [DoNotRecreatePropertyObject]
    [TotallyXSerializable("Bottom", "Right", "Size")]
    public class ElementPosition : System.Windows.Forms.DataVisualization.Charting.ElementPosition
    {
    }
}
