using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.MSChart.ChartModel
{
    /// <summary>
    /// 3D settings of a chart area that the report serializer saves and keeps in place when
    /// loading.
    /// </summary>
    [DoNotRecreatePropertyObject]
    [TotallyXSerializable]
    public class ChartArea3DStyle : System.Windows.Forms.DataVisualization.Charting.ChartArea3DStyle
    {
    }
}
