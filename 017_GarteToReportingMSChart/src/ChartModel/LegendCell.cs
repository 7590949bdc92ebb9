/*
 * A legend cell for the report model. It is cloned through CopyObjectHelper and has a tooltip
 * hidden from the property grid. Its Image override takes a name from the chart's image list and
 * turns "(none)" into an empty string.
 */
#region Using directives.

using System;
using System.ComponentModel;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Reporting.MSChart.ChartModel.Utilities;
using GarteTo.Reporting.MSChart.ChartModel.Design;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [DoNotRecreatePropertyObject]
    [TotallyXSerializable("Legend", "LegendItem")]
    [CollectionItemName("Name")]
    public class LegendCell : System.Windows.Forms.DataVisualization.Charting.LegendCell, ICloneable
    {
        #region ICloneable Members

        public object Clone()
        {
            return CopyObjectHelper.CopyObject(this);
        }

        #endregion

        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.ImageItemConverter, GarteTo.Reporting.MSChart")]
        public override string Image
        {
            get { return base.Image; }
            set
            {
                // As an override, this mapping also applies when the cell is reached through the
                // library's LegendCellCollection.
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
