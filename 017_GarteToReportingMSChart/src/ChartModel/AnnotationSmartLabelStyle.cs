using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.MSChart.ChartModel
{
    /// <summary>
    /// Smart-label settings of an annotation that the report serializer saves and keeps in place
    /// when loading.
    /// </summary>
    [DoNotRecreatePropertyObject]
    [TotallyXSerializable]
    public class AnnotationSmartLabelStyle : System.Windows.Forms.DataVisualization.Charting.AnnotationSmartLabelStyle
    {
    }
}
