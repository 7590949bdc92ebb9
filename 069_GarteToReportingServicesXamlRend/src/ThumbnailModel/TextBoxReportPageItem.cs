using System.Collections.Generic;
using System.Drawing;
using GarteTo.ReportingServices.XamlRendering.ThumbnailModel.Text;

namespace GarteTo.ReportingServices.XamlRendering.ThumbnailModel
{
    /// <summary>
    /// A text box of a page model: its paragraphs laid out in its bounds.
    /// </summary>
    public class TextBoxReportPageItem : ReportPageItem
    {
        public TextBoxReportPageItem(double x, double y, double width, double height, List<Paragraph> paragraphs, TextVerticalAlignment verticalAlignment)
            : base(x, y, width, height)
        {
            Paragraphs = paragraphs;
            VerticalAlignment = verticalAlignment;
            MeasureWidth = width;
        }

        public List<Paragraph> Paragraphs { get; private set; }

        public TextVerticalAlignment VerticalAlignment { get; private set; }

        /// <summary>
        /// The width the text wraps in when the text box height is measured.
        /// </summary>
        public double MeasureWidth { get; set; }

        public override void Paint(IPainter painter)
        {
            using (var bitmap = new Bitmap(1, 1))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                var bounds = new RectangleF((float)X, (float)Y, (float)Width, (float)Height);
                foreach (var item in new TextLinesPlacer(Paragraphs, VerticalAlignment).PlaceFragments(graphics, bounds))
                {
                    painter.DrawText(item.X, item.Y, item.Fragment);
                }
            }
        }
    }
}
