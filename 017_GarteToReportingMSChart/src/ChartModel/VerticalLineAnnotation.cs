using System;
using System.ComponentModel;
using GarteTo.Reporting.MSChart.ChartModel.Utilities;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Framework.Serialization;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [TotallyXSerializable(TrackAssosiatedProperties = new string[] { "AnnotationGroup", "AnnotationType", "Right", "Bottom" })]
    [DoNotRecreatePropertyObject]
    [CollectionItemName("Name")]
    public class VerticalLineAnnotation : System.Windows.Forms.DataVisualization.Charting.VerticalLineAnnotation, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VerticalLineAnnotation"/> class.
        /// </summary>
        public VerticalLineAnnotation()
        {
            // Each annotation gets its own smart label style, so a clone does not share it.
            this.SmartLabelStyle = new AnnotationSmartLabelStyle();
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a new copy of a VerticalLineAnnotation.
        /// </summary>
        /// <returns>A copy of a VerticalLineAnnotation.</returns>
        public object Clone()
        {
            return CopyObjectHelper.CopyObject(this);
        }

        #endregion

        /// <summary>
        /// Gets or sets the tooltip text assigned to the anchor.
        /// </summary>
        [Browsable(false)]
        public string ToolTip { get; set; }
    }
}
