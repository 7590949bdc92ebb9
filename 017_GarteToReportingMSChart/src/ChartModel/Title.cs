using System;
using System.ComponentModel;
using GarteTo.Reporting.MSChart.ChartModel.Utilities;
using GarteTo.Reporting.MSChart.ChartModel.Design;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms.Design;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarteTo.Reporting.MSChart.ChartModel
{
    [TotallyXSerializable]
    [DoNotRecreatePropertyObject]
    [CollectionItemName("Name")]
    public class Title : System.Windows.Forms.DataVisualization.Charting.Title, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the Title class.
        /// </summary>
        public Title() : base()
        {
            // Every constructor calls this, so whichever one is used, each title gets its own
            // position object.
            InitComponent();
        }

        /// <summary>
        /// Initializes a new instance of the Title class using values passed in as parameters.
        /// </summary>
        /// <param name="text">The text that is displayed within the title box.</param>
        public Title(string text) : base(text)
        {
            InitComponent();
        }

        /// <summary>
        /// Initializes a new instance of the Title class using the values passed in as parameters.
        /// </summary>
        /// <param name="text">The text that is displayed within the title box.</param>
        /// <param name="docking">A constant value that specifies where the title is docked with respect to the chart image. The docking can be inside the chart area, outside the chart area, or outside the chart image.</param>
        public Title(string text, Docking docking) :base(text, docking)
        {
            InitComponent();
        }

        /// <summary>
        /// Initializes a new instance of the Title class using the values passed in as parameters.
        /// </summary>
        /// <param name="text">The text that is displayed within the title box.</param>
        /// <param name="docking">A constant value that specifies where the title is docked with respect to the chart image. The docking can be inside the chart area, outside the chart area, or outside the chart image.</param>
        /// <param name="font">The font of the title that is displayed.</param>
        /// <param name="color">The color of the title that is displayed.</param>
        public Title(string text, Docking docking,
                  System.Drawing.Font font,
                  System.Drawing.Color color)
            : base(text, docking, font, color)
        {
            InitComponent();
        }

        private void InitComponent()
        {
            // A fresh position is given to each title so that clones and new titles never share
            // layout state.
            this.Position = new ElementPosition();
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a new copy of a Title.
        /// </summary>
        /// <returns>A copy of a Title.</returns>
        public object Clone()
        {
            return CopyObjectHelper.CopyObject(this);
        }

        #endregion

        /// <summary>
        /// Gets or sets the image used as a background for the <see cref="Title"></see> object.
        /// If it is set to None, no background will be visible.
        /// </summary>
        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.ImageItemConverter, GarteTo.Reporting.MSChart")]
        public new string BackImage
        {
            get
            {
                return base.BackImage;
            }
            set
            {
                // The picker's "(none)" entry maps to an empty string, which clears the
                // background; any other value is passed on unchanged.
                if (value == "(none)")
                    base.BackImage = string.Empty;
                else
                    base.BackImage = value;
            }
        }

        /// <summary>
        /// Gets or sets the tooltip text assigned to the anchor.
        /// </summary>
        [Browsable(false)]
        public string ToolTip { get; set; }
    }
}
