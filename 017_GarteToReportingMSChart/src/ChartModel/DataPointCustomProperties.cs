/*
 * Carries the custom properties for data points in the report model. It adds the model's
 * serialization attributes and lets both image names be chosen from the chart's image list. Each
 * setter turns the "(none)" list entry into an empty string.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.MSChart.ChartModel.Design;
#endregion

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [DoNotRecreatePropertyObject]
    [TotallyXSerializable("Item")]
    public class DataPointCustomProperties : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
    {
        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.ImageItemConverter, GarteTo.Reporting.MSChart")]
        public string BackImage
        {
            get { return base.BackImage; }
            set
            {
                // Example: choosing "(none)" stores String.Empty, while any other text, including
                // a name not in the chart's image list, is stored unchanged.
                if (value == "(none)")
                    base.BackImage = String.Empty;
                else
                    base.BackImage = value;
            }
        }

        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.ImageItemConverter, GarteTo.Reporting.MSChart")]
        public string MarkerImage
        {
            get { return base.MarkerImage; }
            set
            {
                // The same mapping as BackImage, applied to the marker image.
                if (value == "(none)")
                    base.MarkerImage = String.Empty;
                else
                    base.MarkerImage = value;
            }
        }
    }
}
