using System;
using System.IO;
using System.ServiceModel.Web;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.Export.Html;
using GarteTo.Reporting.Export.Html.Adapters;
using GarteTo.Reporting.WebViewer.Server.Export.Html;

namespace GarteTo.Reporting.WebViewer.Server
{
    /// <summary>
    /// Html export filter.
    /// </summary>
    public class HtmlExportFilterStrategy : BaseExportFilterStrategy
    {
        private string _docId;
        private IServiceProvider _serviceProvider;

        /// <summary>
        /// Create a new instance of this export filter
        /// </summary>
        /// <param name="docId"></param>
        public HtmlExportFilterStrategy(string docId, IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
            _docId = docId;
            this.exportFilter  = new HtmlExportFilter();
            // Uses the same accuracy rule as HtmlRenderer, so the export matches the viewer.
            if (!GlobalRenderingSettings.UseDefaultHtmlExportAccuracy)
                ((HtmlExportFilter)(this.exportFilter)).Accuracy = Accuracy.Mid;
            // Adapters are registered once per process; later calls do nothing.
            PictureHtmlAdapter.Register();
            

        }

        
        /// <summary>
        /// Document export.
        /// </summary>
        /// <param name="document">Report document for export.</param>
        /// <param name="exportedDocument">Stream object, to which resulting document will be written.</param>
        public override void Export(Document document, MemoryStream exportedDocument)
        {
           
            // This writes through SlHtmlContext, so image and fill URLs point back to the service
            // for _docId instead of embedded images.
            var context = new SlHtmlContext(_serviceProvider, exportedDocument, (HtmlExportFilter)(this.exportFilter), _docId);
            ((HtmlExportFilter)(this.exportFilter)).Export(document, context);
            // The stream is rewound before the headers are set, because this override reads
            // Length.
            exportedDocument.Position = 0;

            // This uses document.Name, unlike the base class, which prefers Title.
            SetWebOperationContext(exportedDocument.Length, document.Name);

        }

        /// <summary>
        /// Sets parameters of content disposition.
        /// </summary>
        /// <param name="streamLength">Stream length.</param>
        /// <param name="documentName">File name.</param>
        protected override void SetWebOperationContext(long streamLength, string documentName)
        {
            // Only the content type is set; no Content-Disposition or ContentLength, and nothing
            // under plain ASP.NET.
            if (WebOperationContext.Current != null)
            {
                WebOperationContext.Current.OutgoingResponse.ContentType = exportFilter.MimeType;
            }
        }
    }
}
