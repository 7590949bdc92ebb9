/*
 * Wraps an export filter so a service can write a report document into a memory stream and
 * describe the download in the current WCF web response. Subclasses must set exportFilter and
 * contentType in their constructors, because every member here uses exportFilter. Export writes
 * the document, then sets the response headers from the written length, then rewinds the stream so
 * the caller reads it from the start. ExportDocument does the same writing and rewinding but
 * leaves the response alone.
 */
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;

namespace GarteTo.Reporting.Silverlight.Server
{
    internal class BaseExportFilterStrategy
    {
        protected const string contentDisposition = "Content-Disposition";
        protected string contentDispositionFormat = "attachment; filename={0}.{1}";
        protected string contentType;
        protected ExportFilter exportFilter;

        public virtual void Export(Document doc, MemoryStream ms)
        {
            exportFilter.Export(doc, ms);
            // Length is read after the filter has written, so ContentLength covers the whole
            // export.
            SetWebOperationContext(ms.Length, doc.Name);
            ms.Position = 0;
        }

        public string MimeType
        {
            get
            {
                return exportFilter.MimeType;
            }
        }

        public ExportFilter Filter
        {
            get
            {
                return exportFilter;
            }
        }

        public virtual MemoryStream ExportDocument(Document doc)
        {
            var resultStream = new MemoryStream();
            exportFilter.Export(doc, resultStream);
            resultStream.Position = 0;
            return resultStream;
        }

        protected virtual void SetWebOperationContext(long streamLength, string documentName)
        {
            WebOperationContext.Current.OutgoingResponse.Headers.Add(contentDisposition, GetContentDisposition(documentName));
            WebOperationContext.Current.OutgoingResponse.ContentType = contentType;
            WebOperationContext.Current.OutgoingResponse.ContentLength = streamLength;
        }

        protected string GetContentDisposition(string documentName)
        {
            return string.Format(contentDispositionFormat, documentName, exportFilter.GetFilterFileExtension());
        }
    }
}
