using System.Collections.Generic;

namespace GarteTo.ReportingServices.XamlRendering.ThumbnailModel.Text
{
    /// <summary>
    /// Horizontal alignment of a paragraph's lines.
    /// </summary>
    public enum HorizontalAlignment
    {
        Left,
        Right,
        Center,
        Justify
    }

    /// <summary>
    /// A paragraph of a text box: its fragments, padding and alignment.
    /// </summary>
    public class Paragraph
    {
        public Paragraph()
        {
            TextRuns = new List<TextRun>();
            Padding = new Padding(new List<int> { 0, 0, 0, 0 });
        }

        public List<TextRun> TextRuns { get; private set; }

        public Padding Padding { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }
    }
}
