/*
 * Maps each ExportFormat to the lowercase name of that format, as an extension method called as
 * format.GetExportName().
 */
using System;

namespace GarteTo.Reporting.Silverlight.Client
{
    internal static class ExportConverter
    {
        internal static string GetExportName(this ExportFormat format)
        {
            switch (format)
            {
                case ExportFormat.Excel:
                    return "excel";
                case ExportFormat.Html:
                    return "html";
                case ExportFormat.Pdf:
                    return "pdf";
                case ExportFormat.Rtf:
                    return "rtf";
                case ExportFormat.Xlsx:
                    return "xlsx";
                case ExportFormat.Xps:
                    return "xps";
                case ExportFormat.Csv:
                    return "csv";
                default:
                    // Any value outside the seven listed cases, including an undefined number cast
                    // to the enum, throws ArgumentException with "format" as its message.
                    throw new ArgumentException("format");
            }
        }
    }
}
