/*
 * Lists the export formats the viewer can offer, from PDF and Office formats to images, CSV, XML
 * and a Null entry.
 */
namespace GarteTo.ReportingServices.Viewer.Core
{
    /// <summary>
    /// Exports enum
    /// </summary>
    public enum ExportsEnum
    {
#pragma warning disable 1591
        Pdf,
        Rtf,
        Html,
        Xps,
        Excel,
        Word,
        Image,
        Csv,
        Mhtml,
        Xml,
        Null,
        OpenXMLExcel,
        OpenXMLWord
#pragma warning restore 1591
    }
}
