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
                case "png":
                    return "image/png";
                case "csv":
                    return "text/csv";
                // Unknown or null formats give a generic binary content type rather than throwing, so
                // any format the service accepts still downloads.
                default:
                    return "application/octet-stream";
            }
        }
    }
}
