/*
 * Extends the chart's named image with a hand-written clone and a display string, so the item
 * shows by its Name in collection editors and lists.
 */
using System;
using System.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms.Design;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [DoNotRecreatePropertyObject]
    [CollectionItemName("Name")]
    [TotallyXSerializable]
    public class NamedImage : System.Windows.Forms.DataVisualization.Charting.NamedImage, ICloneable
    {
        #region ICloneable Members

        /// <summary>
        /// Creates a new copy of NamedImage.
        /// </summary>
        /// <returns>A copy of NamedImage.</returns>
        public object Clone()
        {
            NamedImage newNamedImage = new NamedImage();
            // Image and Tag are assigned as they stand, without cloning them here. Only the name
            // goes through string.Copy.
            newNamedImage.Image = Image;
            newNamedImage.Name = string.Copy(this.Name);
            newNamedImage.Tag = this.Tag;
            return newNamedImage;
        }

        #endregion

        public override string ToString()
        {
            return this.Name;
        }
    }
}
