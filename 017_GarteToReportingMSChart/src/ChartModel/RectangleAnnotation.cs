using System;
using System.ComponentModel;
using GarteTo.Reporting.MSChart.ChartModel.Utilities;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms.Design;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarteTo.Reporting.MSChart.ChartModel
{
    /// <summary>
    /// The tracked names list base annotation properties that serialization handles together with
    /// this element.
    /// </summary>
    [TotallyXSerializable(TrackAssosiatedProperties = new string[] { "AnnotationGroup", "AnnotationType", "Right", "Bottom" })]
    [DoNotRecreatePropertyObject]
    [CollectionItemName("Name")]
    public class RectangleAnnotation : System.Windows.Forms.DataVisualization.Charting.RectangleAnnotation, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RectangleAnnotation"/> class.
        /// </summary>
        public RectangleAnnotation()
        {
            // Each annotation gets its own smart label style, so a clone does not share label
            // settings with its source.
            this.SmartLabelStyle = new AnnotationSmartLabelStyle();
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a new copy of a RectangleAnnotation.
        /// </summary>
        /// <returns>A copy of a RectangleAnnotation.</returns>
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
