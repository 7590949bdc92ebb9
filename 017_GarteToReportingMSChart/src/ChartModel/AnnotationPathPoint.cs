using System;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.MSChart.ChartModel.Utilities;

namespace GarteTo.Reporting.MSChart.ChartModel
{
    /// <summary>
    /// Point of a polyline or polygon annotation path that reports can save and copy.
    /// </summary>
    [DoNotRecreatePropertyObject]
    [TotallyXSerializable]
    public class AnnotationPathPoint : System.Windows.Forms.DataVisualization.Charting.AnnotationPathPoint, ICloneable
    {
        #region ICloneable Members

        public object Clone()
        {
            return CopyObjectHelper.CopyObject(this);
        }

        #endregion
    }
}
