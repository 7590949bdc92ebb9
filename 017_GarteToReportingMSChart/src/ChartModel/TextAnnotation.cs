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
    public class TextAnnotation : System.Windows.Forms.DataVisualization.Charting.TextAnnotation, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TextAnnotation"/> class.
        /// </summary>
        public TextAnnotation()
        {
            // Each annotation gets its own smart label style, so a clone does not share it.
            this.SmartLabelStyle = new AnnotationSmartLabelStyle();
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a new copy of a TextAnnotation.
        /// </summary>
        /// <returns>A copy of a TextAnnotation.</returns>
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
