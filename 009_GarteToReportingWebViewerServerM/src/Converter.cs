using System;

namespace GarteTo.Reporting.WebViewer.Server.Mvc {
    /// <summary>
    /// Maps the export format names accepted by the Export action to the Content-Type sent with the
    /// file.
    /// </summary>
    internal class Converter {
        public static string ExportFormatToContentType(string format){
            switch (format) {
                case "excel":
                    return "application/vnd.ms-excel";
                case "pdf":
                    return "application/pdf";
                case "html":
                    return "text/html";
                case "rtf":
                    return "application/rtf";
                case "xps":
                    return "application/xps";
                case "xlsx":
                    return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                // Unknown or null formats give an empty content type rather than throwing, so any
                // format the service accepts still downloads.
                default:
                    return "";
            }
        }
    }
}
