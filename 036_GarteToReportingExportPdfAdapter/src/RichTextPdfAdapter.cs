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
                // ContentRectangle is relative to the element, so its location is shifted by
                // Location to place the text on the page.
                VectorRectangle clientArea = ContentRectangle;
                clientArea.Location += Location;
                // Windows line breaks are collapsed to a single carriage return before drawing, so
                // each "\r\n" pair yields one line break instead of being split into two
                // characters.
                pdfWriter.OutText(m_control.Text.Replace("\r\n", "\r"), clientArea, clientArea,
                	 new FontDescriptor("Arial", 12f), System.Drawing.Color.Black, 0);
            }
        }
    }
}
