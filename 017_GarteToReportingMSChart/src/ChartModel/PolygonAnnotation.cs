using System;
using System.ComponentModel;
using System.Drawing.Design;
using GarteTo.Reporting.MSChart.ChartModel.Utilities;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Framework.Serialization;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [TotallyXSerializable(TrackAssosiatedProperties = new string[] { "AnnotationGroup", "AnnotationType", "Right", "Bottom" })]
    [DoNotRecreatePropertyObject]
    [CollectionItemName("Name")]
    public class PolygonAnnotation : System.Windows.Forms.DataVisualization.Charting.PolygonAnnotation, ICloneable
    {
        // Wraps the base point collection so the property grid edits the same points the chart
        // draws.
        AnnotationPathPointCollection _graphicsPathPoints;
        /// <summary>
        /// Initializes a new instance of the <see cref="PolygonAnnotation"/> class.
        /// </summary>
        public PolygonAnnotation()
        {
            // The wrapper must be built after the base class has created its own point collection,
            // since it wraps that instance.
            _graphicsPathPoints = new AnnotationPathPointCollection(base.GraphicsPathPoints);
            this.SmartLabelStyle = new AnnotationSmartLabelStyle();
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a new copy of a PolygonAnnotation.
        /// </summary>
        /// <returns>A copy of a PolygonAnnotation.</returns>
        public object Clone()
        {
            // The object copy also carries path points, which are cleared and copied again one by
            // one so the copy never shares point objects with the source.
            PolygonAnnotation copy = CopyObjectHelper.CopyObject(this) as PolygonAnnotation;
            copy.GraphicsPathPoints.Clear();
            // Points are read from this annotation's wrapper and added through the copy's wrapper,
            // keeping the copy's base collection in step.
            foreach (object o in _graphicsPathPoints)
                copy.GraphicsPathPoints.Add(CopyObjectHelper.CopyObject(o));
            return copy;
        }

        #endregion

        /// <summary>
        /// Gets the coordinates of the points that make up the path of the polygon.
        /// </summary>
        [TypeWrap(typeof(object), typeof(ChartModel.AnnotationPathPoint))]
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        public new AnnotationPathPointCollection GraphicsPathPoints
        {
            // Hides the base property so designers see the wrapped collection together with the
            // point type and editor given above.
            get { return _graphicsPathPoints; }
        }

        /// <summary>
        /// Gets or sets the tooltip text assigned to the anchor.
        /// </summary>
        [Browsable(false)]
        public string ToolTip { get; set; }
    }
}
