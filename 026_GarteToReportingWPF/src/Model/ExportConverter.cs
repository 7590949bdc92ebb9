/*
 * Extension method that maps an export format to its lowercase name, such as Pdf to "pdf". Any
 * value outside the six listed cases throws ArgumentException instead of returning a default.
 */
using GarteTo.Reporting.Xaml.Export;

namespace GarteTo.Reporting.WPF.Model
{
    public static class ExportConverter
    {
        public static string GetExportName(this ExportFormat exportFormat)
        {
            switch(exportFormat)
            {
                case ExportFormat.Excel: return "excel";
                case ExportFormat.Html: return "html";
                case ExportFormat.Pdf: return "pdf";
                case ExportFormat.Rtf: return "rtf";
                case ExportFormat.Xlsx: return "xlsx";
                case ExportFormat.Xps: return "xps";
            }
            throw new System.ArgumentException("exportFormat");
        }
    }
}
