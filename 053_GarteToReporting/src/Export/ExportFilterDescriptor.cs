/*
 * States whether an export filter can write to a stream, to a file, or to both. Both flags default
 * to false and are fixed at construction, because their setters are private.
 */
namespace GarteTo.Reporting.Export
{
    public class ExportFilterDescriptor
    {
        public ExportFilterDescriptor(bool supportsExportToStream = false, bool supportsExportToFile = false)
        {
            SupportsExportToFile = supportsExportToFile;
            SupportsExportToStream = supportsExportToStream;
        }

        public bool SupportsExportToStream { get; private set; }
        public bool SupportsExportToFile { get; private set; }
    }
}
