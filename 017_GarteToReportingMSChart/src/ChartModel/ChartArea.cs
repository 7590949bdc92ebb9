#region Using directives.

using System;
using System.ComponentModel;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Reporting.MSChart.ChartModel.Utilities;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel
{
    /// <summary>
    /// Chart area that reports can save and copy. Its positions, 3D settings and four axes are the
    /// report-side types, so they are saved with it. The axes array and the cursors are not
    /// serialized.
    /// </summary>
    [CollectionItemName("Name")]
    [DoNotRecreatePropertyObject]
    [TotallyXSerializable("Axes", "CursorX", "CursorY")]
    public class ChartArea : System.Windows.Forms.DataVisualization.Charting.ChartArea, ICloneable
    {
        public ChartArea()
        {
            InitComponent();
        }

        public ChartArea(string name) : base(name)
        {
            InitComponent();
        }

        private void InitComponent()
        {
            this.Position = new ElementPosition();
            this.InnerPlotPosition = new ElementPosition();
            this.Area3DStyle = new ChartArea3DStyle();
            this.AxisX = new Axis();
            this.AxisY = new Axis();
            this.AxisX2 = new Axis();
            this.AxisY2 = new Axis();
        }

        #region ICloneable Members

        public object Clone()
        {
            return CopyObjectHelper.CopyObject(this);
        }

        #endregion

        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.ImageItemConverter, GarteTo.Reporting.MSChart")]
        public new string BackImage
        {
            get { return base.BackImage; }
            set
            {
                // The picker's "(none)" is stored as an empty string.
                if (value == "(none)")
                    base.BackImage = String.Empty;
                else
                    base.BackImage = value;
            }
        }
    }
}
