using System;
using System.ComponentModel;
using GarteTo.Reporting.MSChart.ChartModel.Utilities;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.MSChart.ChartModel.Design;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [TotallyXSerializable]
    [DoNotRecreatePropertyObject]
    public class StripLine : System.Windows.Forms.DataVisualization.Charting.StripLine, ICloneable
    {
        #region ICloneable Members

        /// <summary>
        /// Creates a new copy of a StripLine.
        /// </summary>
        /// <returns>A copy of a StripLine.</returns>
        public object Clone()
        {
            return CopyObjectHelper.CopyObject(this);
        }

        #endregion

        /// <summary>
        /// Gets or sets the image used as a background for the <see cref="StripLine"></see> object.
        /// If it is set to None, no background will be visible.
        /// </summary>
        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.ImageItemConverter, GarteTo.Reporting.MSChart")]
        public new string BackImage
        {
            get
            {
                return base.BackImage;
            }
            set
            {
                // "(none)" is the text the image picker shows for no image; it is stored as an
                // empty string, which the base class treats as no background.
                if (value == "(none)")
                    base.BackImage = string.Empty;
                else
                    base.BackImage = value;
            }
        }
    }
}
