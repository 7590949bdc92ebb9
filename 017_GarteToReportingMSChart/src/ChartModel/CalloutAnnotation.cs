using System;
using System.ComponentModel;
using GarteTo.Reporting.MSChart.ChartModel.Utilities;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms.Design;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarteTo.Reporting.MSChart.ChartModel
{
    /// <summary>
    /// Callout annotation that reports can save and copy. Group, type and derived bounds are not
    /// serialized.
    /// </summary>
    [TotallyXSerializable(TrackAssosiatedProperties = new string[] { "AnnotationGroup", "AnnotationType", "Right", "Bottom" })]
    [DoNotRecreatePropertyObject]
    [CollectionItemName("Name")]
    public class CalloutAnnotation : System.Windows.Forms.DataVisualization.Charting.CalloutAnnotation, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalloutAnnotation"/> class.
        /// </summary>
        public CalloutAnnotation()
        {
            // Each annotation gets its own smart label style, so a clone does not share it.
            this.SmartLabelStyle = new AnnotationSmartLabelStyle();
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a new copy of a CalloutAnnotation.
        /// </summary>
        /// <returns>A copy of a CalloutAnnotation.</returns>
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
