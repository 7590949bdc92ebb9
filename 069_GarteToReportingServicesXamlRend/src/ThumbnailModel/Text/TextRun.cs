using System.Drawing;

namespace GarteTo.ReportingServices.XamlRendering.ThumbnailModel.Text
{
    /// <summary>
    /// A fragment of paragraph text in one font: a word or a whitespace block.
    /// </summary>
    public class TextRun
    {
        public TextRun()
        {
            FontFamily = "Arial";
            FontSize = 10;
        }

        public string Text { get; set; }

        /// <summary>
        /// Font family name.
        /// </summary>
        public string FontFamily { get; set; }

        /// <summary>
        /// Font size in points.
        /// </summary>
        public float FontSize { get; set; }

        public FontStyle FontStyle { get; set; }

        public bool IsWhiteSpace { get; set; }

        /// <summary>
        /// Measures the fragment's text, trailing spaces included, in the units of the graphics.
        /// </summary>
        public SizeF MeasureBlock(Graphics graphics)
        {
            using (var font = new Font(FontFamily, FontSize, FontStyle, GraphicsUnit.Point))
            using (var format = (StringFormat)StringFormat.GenericTypographic.Clone())
            {
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                string text = string.IsNullOrEmpty(Text) ? (IsWhiteSpace ? " " : string.Empty) : Text;
                if (text.Length == 0)
                {
                    return new SizeF(0, font.GetHeight(graphics));
                }
                SizeF size = graphics.MeasureString(text, font, PointF.Empty, format);
                return new SizeF(size.Width, font.GetHeight(graphics));
            }
        }
    }
}
