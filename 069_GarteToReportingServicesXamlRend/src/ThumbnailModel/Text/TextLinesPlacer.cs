using System.Collections.Generic;
using System.Drawing;
using GarteTo.ReportingServices.XamlRendering.Utilities;

namespace GarteTo.ReportingServices.XamlRendering.ThumbnailModel.Text
{
    /// <summary>
    /// Vertical alignment of a text box's text.
    /// </summary>
    public enum TextVerticalAlignment
    {
        Top,
        Middle,
        Bottom
    }

    /// <summary>
    /// Places the paragraphs of a text box one under another and aligns the block vertically in the
    /// bounds.
    /// </summary>
    public class TextLinesPlacer
    {
        public TextLinesPlacer(List<Paragraph> paragraphs, TextVerticalAlignment verticalAlignment)
        {
            _paragraphs = paragraphs;
            _verticalAlignment = verticalAlignment;
        }

        /// <summary>
        /// Paragraphs stack from bounds.Y, each advancing by its height and its top and bottom
        /// padding; each gets the full bounds height, not what remains.
        /// </summary>
        public List<FragmentPosition> PlaceFragments(Graphics graphics, RectangleF bounds)
        {
            var result = new List<FragmentPosition>();
            float top = bounds.Y;
            foreach (var paragraph in _paragraphs)
            {
                var placer = new ParagraphPlacer(paragraph);
                result.AddRange(placer.PlaceFragments(graphics, new RectangleF(bounds.X, top, bounds.Width, bounds.Height)));
                top += paragraph.Padding.Top + placer.Height + paragraph.Padding.Bottom;
            }

            // Example: bounds 10 to 110, text ending at 70, gives a shift of 20 for Middle and 40
            // for Bottom. Text taller than the bounds gives a negative shift, moving it above
            // bounds.Y.
            float shift = 0;
            if (_verticalAlignment == TextVerticalAlignment.Middle)
            {
                shift = (bounds.Bottom - top) / 2;
            }
            else if (_verticalAlignment == TextVerticalAlignment.Bottom)
            {
                shift = bounds.Bottom - top;
            }
            foreach (var item in result)
            {
                item.Y += shift;
            }
            return result;
        }

        private readonly List<Paragraph> _paragraphs;
        private readonly TextVerticalAlignment _verticalAlignment;
    }
}
