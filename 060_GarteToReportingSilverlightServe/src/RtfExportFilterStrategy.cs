/*
 * RTF export strategy: an RTF filter sent as an attachment with content type application/rtf,
 * using the base export steps.
 */
using GarteTo.Reporting.Export.Rtf;

namespace GarteTo.Reporting.Silverlight.Server
{
    internal class RtfExportFilterStrategy : BaseExportFilterStrategy
    {
        public RtfExportFilterStrategy()
        {
            exportFilter = new RtfExportFilter();
            contentType = "application/rtf";
        }
    }  
}
