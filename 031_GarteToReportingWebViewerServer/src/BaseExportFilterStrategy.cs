using System;
using System.IO;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.WebViewer.Server.Export.Html;
using System.ServiceModel.Web;
using System.Web;

namespace GarteTo.Reporting.WebViewer.Server
{
    /// <summary>
    /// Base class of the export filters
    /// </summary>
    public abstract class BaseExportFilterStrategy
    {
        /// <summary>
        /// Constantа for content disposition
        /// </summary>
        protected const string contentDisposition = "Content-Disposition";

        /// <summary>
        /// Object serving for export
        /// </summary>
        protected ExportFilter exportFilter;

        /// <summary>
        /// Content disposition format, contains two parameters for setting: 
        /// <list type="bullet">
        /// <item>
        /// <description>file name to be saved;</description>
        /// </item>
        /// <item>
        /// <description>mime-type</description>
        /// </item>
        /// </list>
        /// </summary>
        protected string contentDispositionFormat = "inline; filename={0}.{1}";

        /// <summary>
        /// Export report document
        /// </summary>
        /// <param name="document">report document for export</param>
        /// <param name="exportedDocument">stream which resulted document will be stored in</param>
        public virtual void Export(Document document, MemoryStream exportedDocument)
        {
            // The export runs before the headers are set, so ContentLength can use the final
            // stream length.
            exportFilter.Export(document, exportedDocument);

            string documentName;
            //setup content disposition
            if (!String.IsNullOrEmpty(document.Title))
            {
                documentName = document.Title;
            }
            else
            {
                documentName = document.Name;
            }
            SetWebOperationContext(exportedDocument.Length, documentName);
            // Rewinds the stream so the caller can send it from the start.
            exportedDocument.Position = 0;
        }

        /// <summary>
        /// Sets parameters of content disposition
        /// </summary>
        /// <param name="streamLength">doсument stream length</param>
        /// <param name="documentName">file name</param>
        protected virtual void SetWebOperationContext(long streamLength, string documentName)
        {
            // A WCF Web HTTP context takes priority over ASP.NET. Only the WCF branch sets
            // ContentLength. With neither context present, no headers are set.
            if (WebOperationContext.Current != null)
            {
                WebOperationContext.Current.OutgoingResponse.Headers.Add(contentDisposition, GetContentDisposition(documentName));
                WebOperationContext.Current.OutgoingResponse.ContentType = exportFilter.MimeType;
                WebOperationContext.Current.OutgoingResponse.ContentLength = streamLength;
            }
            else if (HttpContext.Current != null)
            {
                HttpContext.Current.Response.AddHeader(contentDisposition, GetContentDisposition(documentName));
                HttpContext.Current.Response.ContentType = exportFilter.MimeType;
            }
        }

        /// <summary>
        /// Calculates correct content disposition value, including file extension and mime-type
        /// </summary>
        /// <param name="documentName"></param>
        /// <returns></returns>
        protected string GetContentDisposition(string documentName)
        {
            // For example, document "Sales" with extension "pdf" gives "inline;
            // filename=Sales.pdf". The name is not quoted or escaped.
            return string.Format(contentDispositionFormat, documentName, exportFilter.GetFilterFileExtension());
        }

        /// <summary>
        /// Range of pages for export
        /// </summary>
        public string PagesRange { get => exportFilter.PagesRange;
            set => exportFilter.PagesRange = value;
        }
    }
}
