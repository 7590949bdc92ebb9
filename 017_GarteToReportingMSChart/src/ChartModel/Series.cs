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
    /// <summary>
    /// Series that reports can save and copy. Its points are stored as the report-side DataPoint,
    /// and its custom properties are edited through a CustomPropertiesExtender.
    /// </summary>
    [CollectionItemName("Name")]
    [DoNotRecreatePropertyObject]
    [TotallyXSerializable("Item")]
    public class Series : System.Windows.Forms.DataVisualization.Charting.Series, ICloneable
    {
        public Series()
        {
            InitComponent();
        }

        public Series(string name) : base(name)
        {
            InitComponent();
        }

        private void InitComponent()
        {
            // Replaces the label and empty point settings with the report's serializable types.
            this.SmartLabelStyle = new SmartLabelStyle();
            this.EmptyPointStyle = new DataPointCustomProperties();
        }

        #region ICloneable Members

        public object Clone()
        {
            return CopyObjectHelper.CopyObject(this);
        }

        #endregion

        /// <summary>
        /// New points are created as the report-side DataPoint.
        /// </summary>
        [TypeWrap(typeof(System.Windows.Forms.DataVisualization.Charting.DataPoint), typeof(DataPoint))]
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        public new System.Windows.Forms.DataVisualization.Charting.DataPointCollection Points
        {
            get { return base.Points; }
        }

        /// <summary>
        /// The chart type's own settings. The base CustomProperties string, which holds them, is
        /// the one the serializer saves, because this property is read-only.
        /// </summary>
        public new CustomPropertiesExtender CustomProperties
        {
            get { return new CustomPropertiesExtender(this); }
        }

        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.SeriesAreaNameConverter, GarteTo.Reporting.MSChart")]
        public new string ChartArea
        {
            get { return base.ChartArea; }
            set { base.ChartArea = value; }
        }

        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.DataSourceItemConverter, GarteTo.Reporting.MSChart")]
        public new string XValueMember
        {
            get { return base.XValueMember; }
            set { base.XValueMember = value; }
        }

        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.DataSourceItemConverter, GarteTo.Reporting.MSChart")]
        public new string YValueMembers
        {
            get { return base.YValueMembers; }
            set { base.YValueMembers = value; }
        }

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

        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.ImageItemConverter, GarteTo.Reporting.MSChart")]
        public new string MarkerImage
        {
            get { return base.MarkerImage; }
            set
            {
                if (value == "(none)")
                    base.MarkerImage = String.Empty;
                else
                    base.MarkerImage = value;
            }
        }
    }
}
