using GarteTo.ReportingServices.Viewer.WPF.Utils;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// Formats the viewer exports a report to. A SpecificName attribute gives the report server's
    /// format name where it differs from the member name in lower case.
    /// </summary>
    public enum ExportFormat
    {
        Word,
        Excel,
        Pdf,
        [SpecificName("html4.0")]
        Html,
        Image,
        Xml,
        Csv,
        Mhtml,
        Rtf,
        Xps,
        [SpecificName("excelopenxml")]
        OpenXMLExcel,
        [SpecificName("wordopenxml")]
        OpenXMLWord
    }
}
