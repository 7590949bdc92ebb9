/*
 * A chart label style subclass with no members of its own, carrying only the model's attributes.
 */
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [TotallyXSerializable]
    [DoNotRecreatePropertyObject]
    public class LabelStyle: System.Windows.Forms.DataVisualization.Charting.LabelStyle
    {
    }
}
