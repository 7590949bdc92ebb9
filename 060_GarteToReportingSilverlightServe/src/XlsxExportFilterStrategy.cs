using GarteTo.Reporting.Export.OpenXML;
using System.ServiceModel.Web;
using System.ServiceModel;

namespace GarteTo.Reporting.Silverlight.Server
{
    /// <summary>
    /// This ExcelExportFilter comes from the OpenXML namespace, not the one
    /// ExcelExportFilterStrategy uses.
    /// </summary>
    internal class XlsxExportFilterStrategy : BaseExportFilterStrategy
    {
        public XlsxExportFilterStrategy()
        {
            exportFilter = new ExcelExportFilter();
            contentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
        }

        /// <summary>
        /// Sets only the content type. No attachment header or length is sent.
        /// </summary>
        protected override void SetWebOperationContext(long streamLength, string documentName)
        {
            WebOperationContext.Current.OutgoingResponse.ContentType = contentType;
        }
    } 
}
