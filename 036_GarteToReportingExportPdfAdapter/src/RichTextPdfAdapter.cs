using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Writers.Pdf;

namespace GarteTo.Reporting.Export.Pdf.Adapters
{
    public class RichTextPdfAdapter : BoxPdfAdapter
    {
        public RichTextPdfAdapter(ReportControl control)
            : base(control)
        {
        }

        /// <summary>
        /// Рисует содержимое.
        /// </summary>
        public override void RenderContent(PdfWriter pdfWriter)
        {
            var m_control = control as RichText;
            if (m_control.Text.Length > 0)
            {
                // ContentRectangle already stands at the element's place on the page; the text
                // is laid out from the corner of that area.
                VectorRectangle clientArea = ContentRectangle;
                // Windows line breaks are collapsed to a single carriage return before drawing, so
                // each "\r\n" pair yields one line break instead of being split into two
                // characters.
                pdfWriter.OutText(m_control.Text.Replace("\r\n", "\r"), clientArea, new VectorRectangle(new Vector(0, 0), clientArea.Size),
                	 new FontDescriptor("Arial", 12f), System.Drawing.Color.Black, 0);
            }
        }
    }
}
