using System;
using System.ComponentModel;
using System.Drawing.Design;
using GarteTo.Reporting.MSChart.ChartModel.Utilities;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms.Design;
using Charting = System.Windows.Forms.DataVisualization.Charting;

namespace GarteTo.Reporting.MSChart.ChartModel
{
    /// <summary>
    /// Annotation group that reports can save and copy. Its members are edited and stored as the
    /// report-side annotation types.
    /// </summary>
    [TotallyXSerializable(TrackAssosiatedProperties = new string[] { "AnnotationGroup", "AnnotationType", "Right", "Bottom" })]
    [DoNotRecreatePropertyObject]
    [CollectionItemName("Name")]
    public class AnnotationGroup : Charting.AnnotationGroup, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationGroup"/> class.
        /// </summary>
        public AnnotationGroup()
        {
            // Each annotation gets its own smart label style, so a clone does not share it.
            this.SmartLabelStyle = new AnnotationSmartLabelStyle();
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a new copy of an AnnotationGroup; its members are copied one by one.
        /// </summary>
        /// <returns>A copy of an AnnotationGroup.</returns>
        public object Clone()
        {
            return CopyObjectHelper.CopyObject(this);
        }

        #endregion

        /// <summary>
        /// Gets the annotations of the group.
        /// </summary>
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        [TypeWrap(new Type[] { typeof(Charting.ArrowAnnotation), typeof(ArrowAnnotation)},
                    new Type[] { typeof(Charting.TextAnnotation), typeof(TextAnnotation)},
                    new Type[] { typeof(Charting.CalloutAnnotation), typeof(CalloutAnnotation)},
                    new Type[] { typeof(Charting.AnnotationGroup), typeof(AnnotationGroup)},
                    new Type[] { typeof(Charting.ImageAnnotation), typeof(ImageAnnotation)},
                    new Type[] { typeof(Charting.LineAnnotation), typeof(LineAnnotation)},
                    new Type[] { typeof(Charting.VerticalLineAnnotation), typeof(VerticalLineAnnotation)},
                    new Type[] { typeof(Charting.HorizontalLineAnnotation), typeof(HorizontalLineAnnotation)},
                    new Type[] { typeof(Charting.PolylineAnnotation), typeof(PolylineAnnotation)},
                    new Type[] { typeof(Charting.PolygonAnnotation), typeof(PolygonAnnotation)},
                    new Type[] { typeof(Charting.RectangleAnnotation), typeof(RectangleAnnotation)},
                    new Type[] { typeof(Charting.EllipseAnnotation), typeof(EllipseAnnotation)},
                    new Type[] { typeof(Charting.Border3DAnnotation), typeof(Border3DAnnotation) })]
        public new Charting.AnnotationCollection Annotations
        {
            get { return base.Annotations; }
        }

        /// <summary>
        /// Gets or sets the tooltip text assigned to the anchor.
        /// </summary>
        [Browsable(false)]
        public string ToolTip { get; set; }
    }
}
