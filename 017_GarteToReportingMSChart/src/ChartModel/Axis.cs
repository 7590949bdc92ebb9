#region Using directives.

using System;
using System.ComponentModel;
using System.Drawing.Design;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms.Design;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel
{
    /// <summary>
    /// Axis that reports can save. Its grids, tick marks and labels are the report-side types, and
    /// its strip lines and custom labels are created as such. The scale view, scroll bar and axis
    /// name follow from the chart area and are not serialized.
    /// </summary>
    [DoNotRecreatePropertyObject]
    [TotallyXSerializable("ScaleView", "ScrollBar", "Name", "AxisName")]
    public class Axis : System.Windows.Forms.DataVisualization.Charting.Axis
    {
        public Axis()
        {
            this.MajorGrid = new Grid();
            this.MinorGrid = new Grid();
            this.MajorTickMark = new TickMark();
            this.MinorTickMark = new TickMark();
            this.LabelStyle = new LabelStyle();
        }

        [TypeWrap(typeof(System.Windows.Forms.DataVisualization.Charting.StripLine), typeof(StripLine))]
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        public new System.Windows.Forms.DataVisualization.Charting.StripLinesCollection StripLines
        {
            get { return base.StripLines; }
        }

        [TypeWrap(typeof(System.Windows.Forms.DataVisualization.Charting.CustomLabel), typeof(CustomLabel))]
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        public new System.Windows.Forms.DataVisualization.Charting.CustomLabelsCollection CustomLabels
        {
            get { return base.CustomLabels; }
        }
    }
}
