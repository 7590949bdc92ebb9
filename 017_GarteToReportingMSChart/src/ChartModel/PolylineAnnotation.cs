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
    public class PolylineAnnotation : System.Windows.Forms.DataVisualization.Charting.PolylineAnnotation, ICloneable
    {
        // Wraps the base point collection so the property grid edits the same points the chart
        // draws.
        AnnotationPathPointCollection _graphicsPathPoints;
        /// <summary>
        /// Initializes a new instance of the <see cref="PolylineAnnotation"/> class.
        /// </summary>
        public PolylineAnnotation()
        {
            // The wrapper must be built after the base class has created its own point collection,
            // since it wraps that instance.
            _graphicsPathPoints = new AnnotationPathPointCollection(base.GraphicsPathPoints);
            this.SmartLabelStyle = new AnnotationSmartLabelStyle();
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a new copy of a PolylineAnnotation.
        /// </summary>
        /// <returns>A copy of a PolylineAnnotation.</returns>
        public object Clone()
        {
            // The object copy may carry path points; clearing and copying them one by one keeps
            // the copy's points separate from the source's.
            PolylineAnnotation copy = CopyObjectHelper.CopyObject(this) as PolylineAnnotation;
            copy.GraphicsPathPoints.Clear();
            // Points come from this annotation's wrapper and go through the copy's wrapper into
            // its base collection.
            foreach (object o in _graphicsPathPoints)
                copy.GraphicsPathPoints.Add(CopyObjectHelper.CopyObject(o));
            return copy;
        }

        #endregion

        /// <summary>
        /// Gets the coordinates of the points that make up the path of the polyline.
        /// </summary>
        [TypeWrap(typeof(object), typeof(ChartModel.AnnotationPathPoint))]
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        public new AnnotationPathPointCollection GraphicsPathPoints
        {
            get { return _graphicsPathPoints; }
        }

        /// <summary>
        /// Gets or sets the tooltip text assigned to the anchor.
        /// </summary>
        [Browsable(false)]
        public string ToolTip { get; set; }
    }
}
