/*
 * Lists the formats a report can be exported to. Members tagged with SpecificName carry an
 * explicit name string, for example Html carries html4.0.
 */
using GarteTo.ReportingServices.Viewer.Client.Utils;

namespace GarteTo.ReportingServices.Viewer.Client
{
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
