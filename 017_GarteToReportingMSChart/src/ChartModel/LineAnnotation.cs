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
    /// this element; a property added to that group should be added here too.
    /// </summary>
    [TotallyXSerializable(TrackAssosiatedProperties = new string[] { "AnnotationGroup", "AnnotationType", "Right", "Bottom" })]
    [DoNotRecreatePropertyObject]
    [CollectionItemName("Name")]
    public class LineAnnotation : System.Windows.Forms.DataVisualization.Charting.LineAnnotation, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LineAnnotation"/> class.
        /// </summary>
        public LineAnnotation()
        {
            // Each annotation gets its own smart label style object, so a copy made by Clone does
            // not share label settings with the annotation it came from.
            this.SmartLabelStyle = new AnnotationSmartLabelStyle();
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a new copy of a LineAnnotation.
        /// </summary>
        /// <returns>A copy of a LineAnnotation.</returns>
        public object Clone()
        {
            // The helper copies the whole object graph, so the copy keeps the tooltip and name and
            // is separate from the source.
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
