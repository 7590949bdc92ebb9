/*
 * An image annotation for the report model. It installs the model's AnnotationSmartLabelStyle,
 * clones itself through CopyObjectHelper and hides its tooltip from the property grid. It
 * overrides Image so the name is picked from the chart's image list.
 */
#region Using directives.

using System;
using System.ComponentModel;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Reporting.MSChart.ChartModel.Design;
using GarteTo.Reporting.MSChart.ChartModel.Utilities;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [TotallyXSerializable("AnnotationGroup", "AnnotationType", "Right", "Bottom")]
    [DoNotRecreatePropertyObject]
    [CollectionItemName("Name")]
    public class ImageAnnotation : System.Windows.Forms.DataVisualization.Charting.ImageAnnotation, ICloneable
    {
        public ImageAnnotation()
        {            
            // Set in the constructor so every instance, including copies built with this
            // constructor, holds the model's smart-label type.
            this.SmartLabelStyle = new GarteTo.Reporting.MSChart.ChartModel.AnnotationSmartLabelStyle();
        }

        #region ICloneable Members

        public object Clone()
        {
            return CopyObjectHelper.CopyObject(this);
        }
        #endregion       


        [Browsable(false)]
        public string ToolTip
        {
            get;
            set;
        }

        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.ImageItemConverter, GarteTo.Reporting.MSChart")]
        public override string Image
        {
            get { return base.Image; }
            set
            {
                // Because Image is overridden here, the "(none)" to empty-string mapping also
                // applies when the property is set through a base-type reference.
                if (value == "(none)")
                    base.Image = String.Empty;
                else
                    base.Image = value;
            }
        }
    }
}
