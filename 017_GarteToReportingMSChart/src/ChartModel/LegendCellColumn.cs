/*
 * A legend cell column for the report model. It is cloned through CopyObjectHelper and carries a
 * tooltip that is kept out of the property grid. Its name is used as the item name in collection
 * editors.
 */
#region Using directives.

using System;
using System.ComponentModel;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Reporting.MSChart.ChartModel.Utilities;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [CollectionItemName("Name")]
    [TotallyXSerializable("Legend")]
    [DoNotRecreatePropertyObject]
    public class LegendCellColumn : System.Windows.Forms.DataVisualization.Charting.LegendCellColumn, ICloneable
    {
        #region ICloneable Members

        public object Clone()
        {
            return CopyObjectHelper.CopyObject(this);
        }

        #endregion

        /// <summary>
        /// Hidden from the grid but still a public writable property, so clones copy it.
        /// </summary>
        [Browsable(false)]
        public string ToolTip
        {
            get;
            set;
        }   
    }
}
