/*
 * An ellipse annotation for the report model. It starts with the model's
 * AnnotationSmartLabelStyle, copies itself through CopyObjectHelper and carries a tooltip that is
 * hidden from the property grid.
 */
#region Using directives.

using System;
using System.ComponentModel;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Reporting.MSChart.ChartModel.Utilities;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [TotallyXSerializable("AnnotationGroup", "AnnotationType", "Right", "Bottom")]
    [DoNotRecreatePropertyObject]
    [CollectionItemName("Name")]
    public class EllipseAnnotation : System.Windows.Forms.DataVisualization.Charting.EllipseAnnotation, ICloneable
    {
        public EllipseAnnotation()
        {            
            // Set in the constructor so the property holds the model's smart-label type from the
            // start.
            this.SmartLabelStyle = new GarteTo.Reporting.MSChart.ChartModel.AnnotationSmartLabelStyle();
        }

        #region ICloneable Members

        public object Clone()
        {
            // The copy is a new instance whose public properties are copied by reflection.
            return CopyObjectHelper.CopyObject(this);
        }

        #endregion

        [Browsable(false)]
        public string ToolTip
        {
            get;
            set;
        }
    }
}
