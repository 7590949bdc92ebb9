/*
 * A legend item for the report model. Its Cells collection is shown with a collection editor that
 * creates model LegendCell objects. The item is cloned through CopyObjectHelper, and its image
 * name comes from the chart's image list.
 */
#region Using directives.

using System;
using System.Drawing.Design;
using System.ComponentModel;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Reporting.MSChart.ChartModel.Design;
using GarteTo.Reporting.MSChart.ChartModel.Utilities;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [DoNotRecreatePropertyObject]
    [TotallyXSerializable("Legend")]
    [CollectionItemName("Name")]
    public class LegendItem : System.Windows.Forms.DataVisualization.Charting.LegendItem, ICloneable
    {
        #region ICloneable Members

        public object Clone()
        {
            return CopyObjectHelper.CopyObject(this);
        }

        #endregion

        [TypeWrap(typeof(System.Windows.Forms.DataVisualization.Charting.LegendCell), typeof(LegendCell))]
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        public new System.Windows.Forms.DataVisualization.Charting.LegendCellCollection Cells
        {
            get { return base.Cells; }
        }

        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.ImageItemConverter, GarteTo.Reporting.MSChart")]
        public string Image
        {
            get { return base.Image; }
            set
            {
                if (value == "(none)")
                    base.Image = String.Empty;
                else
                    base.Image = value;
            }
        }

        [Browsable(false)]
        public string ToolTip
        {
            get;
            set;
        }
    }
}
