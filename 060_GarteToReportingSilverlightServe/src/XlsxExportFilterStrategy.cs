/*
 * XLSX export strategy that maps request options onto an Open XML Excel filter; unlike the other
 * formats, the option keys are full names. Options apply only when present, and numbers only when
 * they parse. Flags are true only for "1". Unlike the base, it sets only the content type on the
 * response, with no attachment header or length.
 */
using System.Collections.Generic;
using GarteTo.Reporting.Export.OpenXML;
using GarteTo.Reporting.Export.Tracing;
using System.ServiceModel.Web;
using System.ServiceModel;

namespace GarteTo.Reporting.Silverlight.Server
{
    internal class XlsxExportFilterStrategy : BaseExportFilterStrategy
    {
        /// <summary>
        /// The options are those of the XLSX options dialog: splitSettings 0 one sheet, 1 a sheet
        /// per page, 2 per group; the two flags as "1" or "0"; the pictures' resolution and quality.
        /// </summary>
        public XlsxExportFilterStrategy(Dictionary<string, string> exportOptions)
        {
            ExcelExportFilter filter = new ExcelExportFilter();
            if (exportOptions != null)
            {
                string value;
                int number;
                if (exportOptions.TryGetValue("pagesRange", out value))
                    filter.PagesRange = value;
                if (exportOptions.TryGetValue("resolution", out value) && int.TryParse(value, out number))
                    filter.Resolution = number;
                if (exportOptions.TryGetValue("pictureQuality", out value) && int.TryParse(value, out number))
                    filter.PictureQuality = number;
                if (exportOptions.TryGetValue("splitSettings", out value) && int.TryParse(value, out number))
                    filter.SplitSettings = (SheetSplittingOptions)number;
                if (exportOptions.TryGetValue("exportWithoutPageDelimiters", out value))
                    filter.ExportWithoutPageDelimeters = value == "1";
                if (exportOptions.TryGetValue("exportAsData", out value))
                    filter.ExportAsData = value == "1";
            }
            exportFilter = filter;
            // The standard Open XML spreadsheet MIME type.
            contentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
        }

        protected override void SetWebOperationContext(long streamLength, string documentName)
        {
            WebOperationContext.Current.OutgoingResponse.ContentType = contentType;
        }
    } 
}
