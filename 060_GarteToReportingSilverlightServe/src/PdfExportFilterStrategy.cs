using GarteTo.Reporting.Export.Pdf;

namespace GarteTo.Reporting.Silverlight.Server
{
    internal class PdfExportFilterStrategy : BaseExportFilterStrategy
    {
        /// <summary>
        /// PDF download sent as an attachment with content type application/pdf.
        /// </summary>
        public PdfExportFilterStrategy()
        {
            exportFilter = new PdfExportFilter();
            contentType = "application/pdf";
        }
    } 
}
