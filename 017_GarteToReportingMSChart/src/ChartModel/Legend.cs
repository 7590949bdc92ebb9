/*
 * A legend for the report model. Both constructors install a model ElementPosition. Custom items
 * and cell columns are shown again with a collection editor and TypeWrap pairs that name the model
 * LegendItem and LegendCellColumn. The background image is chosen from the chart's image list,
 * with "(none)" meaning empty.
 */
#region Using directives.

using System;
using System.ComponentModel;
using System.Drawing.Design;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Reporting.MSChart.ChartModel.Design;
using GarteTo.Reporting.MSChart.ChartModel.Utilities;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [CollectionItemName("Name")]
    [DoNotRecreatePropertyObject]
    [TotallyXSerializable]
    public class Legend : System.Windows.Forms.DataVisualization.Charting.Legend, ICloneable
    {
        public Legend()
        {
            InitComponent();
        }

        public Legend(string name) : base(name)
        {
            InitComponent();
        }

        /// <summary>
        /// Shared by both constructors, so a named and an unnamed legend get the same Position
        /// type.
        /// </summary>
        private void InitComponent()
        {            
            this.Position = new ElementPosition();
        }

        #region ICloneable Members

        public object Clone()
        {
            return CopyObjectHelper.CopyObject(this);
        }

        #endregion

        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        [TypeWrap(typeof(System.Windows.Forms.DataVisualization.Charting.LegendItem), typeof(LegendItem))]
        public new System.Windows.Forms.DataVisualization.Charting.LegendItemsCollection CustomItems
        {
            get { return base.CustomItems; }
        }
        
        [TypeWrap(typeof(System.Windows.Forms.DataVisualization.Charting.LegendCellColumn),
            typeof(LegendCellColumn))]
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        public new System.Windows.Forms.DataVisualization.Charting.LegendCellColumnCollection CellColumns
        {
            get { return base.CellColumns; }
        }

        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.ImageItemConverter, GarteTo.Reporting.MSChart")]
        public new string BackImage
        {
            get { return base.BackImage; }
            set
            {
                if (value == "(none)")
                    base.BackImage = String.Empty;
                else
                    base.BackImage = value;
            }
        }
    }
}
