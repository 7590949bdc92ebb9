/*
 * Plain holder for the Excel Open XML export choices; the options dialog's OK handler fills it on
 * the report viewer.
 */
namespace GarteTo.Reporting.Silverlight.Client.Export
{
    public class ExcelOpenXMLExportOtions
    {
        public string PagesRange { get; set; }
        public int PictureQuality { get; set; }
        public int Resolution { get; set; }
        public bool ExportInOnePage { get; set; }
        public bool ExportWithoutPageDelimiter { get; set; }
    }
}
