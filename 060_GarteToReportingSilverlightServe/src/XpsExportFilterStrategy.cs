/*
 * XPS export strategy: an XPS filter sent as an attachment with content type
 * application/x-oleobject, using the base export steps.
 */
using GarteTo.Reporting.Export.Xps;

namespace GarteTo.Reporting.Silverlight.Server
{
    internal class XpsExportFilterStrategy : BaseExportFilterStrategy
    {
        public XpsExportFilterStrategy()
        {
            exportFilter = new XpsExportFilter();
            contentType = "application/x-oleobject";
        }
    }  
}
