/*
 * Extends the chart data point for the report model. Image properties take names from the chart's
 * image list, with "(none)" turned into an empty string. Three tooltip strings are kept out of the
 * property grid. Copies are made through the parent overload of Clone, which passes the owning
 * series on to DataPointFactory. CopyObjectHelper finds that factory through the UseFactory
 * attribute, because the base type can only be built with a Series argument.
 */
#region Using directives.

using System;
using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Reporting.MSChart.ChartModel.Design;
using GarteTo.Reporting.MSChart.ChartModel.Utilities;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [DoNotRecreatePropertyObject]
    [TotallyXSerializable("Item")]
    [UseFactory(typeof(DataPointFactory))]
    public class DataPoint : System.Windows.Forms.DataVisualization.Charting.DataPoint, IExtendedCloneable
    {
        public DataPoint(Series series) : base(series)
        {
        }

        #region ICloneable Members

        public object Clone()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IExtendedCloneable Members

        /// <summary>
        /// CopyObjectHelper passes parent to DataPointFactory.Create, which uses it as the new
        /// point's series. This class declares no parameterless constructor, so the factory's
        /// result is the object CopyObjectHelper keeps.
        /// </summary>
        public object Clone(object parent)
        {
            return CopyObjectHelper.CopyObject(this, parent);
        }

        #endregion

        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.ImageItemConverter, GarteTo.Reporting.MSChart")]
        public string BackImage
        {
            get { return base.BackImage; }
            set
            {
                // Same mapping as MarkerImage: the "(none)" dropdown entry clears the image.
                if (value == "(none)")
                    base.BackImage = String.Empty;
                else
                    base.BackImage = value;
            }
        }

        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.ImageItemConverter, GarteTo.Reporting.MSChart")]
        public string MarkerImage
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

        /// <summary>
        /// Hidden from the property grid but still a public writable property, so CopyObjectHelper
        /// copies it along with the rest.
        /// </summary>
        [Browsable(false)]
        public string ToolTip
        {
            get;
            set;
        }

        [Browsable(false)]
        public string LabelToolTip
        {
            get;
            set;
        }

        [Browsable(false)]
        public string LegendToolTip
        {
            get;
            set;
        }
    }

    internal class DataPointFactory : IObjectFactory
    {
        /// <summary>
        /// A parent that is not a Series becomes null through the as cast, and that null is passed
        /// on to the DataPoint constructor.
        /// </summary>
        public object Create(object parentInstance)
        {
            return new DataPoint(parentInstance as Series);
        }
    }
}
