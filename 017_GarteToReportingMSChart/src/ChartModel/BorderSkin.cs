#region Using directives.

using System.ComponentModel;
using System.Drawing;
using GarteTo.Framework.Serialization;
using Charting = System.Windows.Forms.DataVisualization.Charting;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel
{
    /// <summary>
    /// Edits and saves the border skin of a chart. Every member reads and writes the wrapped skin,
    /// and having no parameterless constructor, the serializer loads into the wrapper it is given.
    /// </summary>
    [TotallyXSerializable]
    public class BorderSkin
    {
        /// <summary>
        /// Every property reads and writes this chart skin directly, so changes made through the
        /// wrapper reach the chart at once and no value is kept here.
        /// </summary>
        private Charting.BorderSkin _skin;

        /// <summary>
        /// Wraps the given border skin.
        /// </summary>
        public BorderSkin(Charting.BorderSkin skin)
        {
            // A null skin is not rejected here; it fails with NullReferenceException at the first
            // property access or at ToString.
            _skin = skin;
        }

        /// <summary>
        /// Like every property here, this passes the value through unchanged with no check of its
        /// own.
        /// </summary>
        public Charting.BorderSkinStyle SkinStyle
        {
            get { return _skin.SkinStyle; }
            set { _skin.SkinStyle = value; }
        }

        public Color PageColor
        {
            get { return _skin.PageColor; }
            set { _skin.PageColor = value; }
        }

        public Color BackColor
        {
            get { return _skin.BackColor; }
            set { _skin.BackColor = value; }
        }

        public Color BackSecondaryColor
        {
            get { return _skin.BackSecondaryColor; }
            set { _skin.BackSecondaryColor = value; }
        }

        public Charting.GradientStyle BackGradientStyle
        {
            get { return _skin.BackGradientStyle; }
            set { _skin.BackGradientStyle = value; }
        }

        public Charting.ChartHatchStyle BackHatchStyle
        {
            get { return _skin.BackHatchStyle; }
            set { _skin.BackHatchStyle = value; }
        }

        /// <summary>
        /// The converter is named by string, so its type is looked up by name only when the
        /// property grid asks for it.
        /// </summary>
        [TypeConverter("GarteTo.Reporting.MSChart.ChartModel.Design.ImageItemConverter, GarteTo.Reporting.MSChart")]
        public string BackImage
        {
            // After "(none)" is set this returns the empty string, not "(none)", so the picker
            // text never reaches the skin.
            get { return _skin.BackImage; }
            set
            {
                // The picker's "(none)" is stored as an empty string.
                if (value == "(none)")
                    _skin.BackImage = string.Empty;
                else
                    _skin.BackImage = value;
            }
        }

        public Charting.ChartImageWrapMode BackImageWrapMode
        {
            get { return _skin.BackImageWrapMode; }
            set { _skin.BackImageWrapMode = value; }
        }

        public Color BackImageTransparentColor
        {
            get { return _skin.BackImageTransparentColor; }
            set { _skin.BackImageTransparentColor = value; }
        }

        public Charting.ChartImageAlignmentStyle BackImageAlignment
        {
            get { return _skin.BackImageAlignment; }
            set { _skin.BackImageAlignment = value; }
        }

        public Color BorderColor
        {
            get { return _skin.BorderColor; }
            set { _skin.BorderColor = value; }
        }

        public Charting.ChartDashStyle BorderDashStyle
        {
            get { return _skin.BorderDashStyle; }
            set { _skin.BorderDashStyle = value; }
        }

        public int BorderWidth
        {
            get { return _skin.BorderWidth; }
            set { _skin.BorderWidth = value; }
        }

        /// <summary>
        /// Shows the skin style in the property grid's collapsed row.
        /// </summary>
        public override string ToString()
        {
            return _skin.SkinStyle.ToString();
        }
    }
}
