/*
 * Wraps the chart library's custom axis label so the report designer can clone it and pick its
 * image from the chart's image list.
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
    [TotallyXSerializable("Axis")]
    [DoNotRecreatePropertyObject]
    [CollectionItemName("Name")]
    public class CustomLabel : System.Windows.Forms.DataVisualization.Charting.CustomLabel, ICloneable
    {
        /// <summary>
        /// The copy is built by CopyObjectHelper with no parent passed, so it is a new label whose
        /// public properties are copied one by one.
        /// </summary>
        public object Clone()
        {
            return CopyObjectHelper.CopyObject(this);
        }


        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.ImageItemConverter, GarteTo.Reporting.MSChart")]
        public string Image
        {
            get { return base.Image; }
            set
            {
                // "(none)" is the entry ImageItemConverter adds after the chart's image names;
                // storing it as an empty string clears the image instead of keeping a name that
                // matches no image.
                if (value == "(none)")
                    base.Image = String.Empty;
                else
                    base.Image = value;
            }
        }
    }
}
