/*
 * Exposes report-viewer operations as MVC actions and hands each one to a report service that a
 * subclass supplies through CreateReportService. The JSON actions accept only POST, pass the bound
 * request object straight to the service and return its result as JSON. The download actions
 * return the service's stream with a content type: Export picks it by format through Converter,
 * Print always uses text/html, and the image actions go through PngResult.
 */
using GarteTo.Reporting.WebViewer.Model;
using GarteTo.Reporting.WebViewer.Model.Exceptions;
using System.IO;
using System.Web;
using System.Web.Mvc;

namespace GarteTo.Reporting.WebViewer.Server.Mvc {
    public abstract class ReportServiceBaseController : Controller {
        /// <summary>
        /// Each read calls CreateReportService again and nothing is cached, so every action that
        /// reads this property gets a new service instance.
        /// </summary>
        public ReportServiceBase ReportService {
            get {
                var result = CreateReportService();
                if (result == null)
                    throw ExceptionBuilder.ReportServiceNull();
                return result;
            }
        }
        /// <summary>
        /// The default returns null, so a subclass must override it; otherwise every action fails
        /// with the exception thrown by the ReportService getter.
        /// </summary>
        protected virtual ReportServiceBase CreateReportService() {
            return null;
        }

        /// <summary>
        /// The JsonResult keeps its default request behaviour, which refuses GET, so these actions
        /// are reachable only by POST, as the attribute requires.
        /// </summary>
        [HttpPost]
        public JsonResult LoadReportParameters(LoadReportParametersRequest request) {
            JsonResult result = new JsonResult();
            // The service result is serialized as it is, so the shape of the JSON is set entirely
            // by the service's response types.
            result.Data = ReportService.LoadReportParameters(request);
            return result;
        }

        [HttpPost]
        public JsonResult LoadDocumentInfo(LoadDocumentInfoRequest request) {
            JsonResult result = new JsonResult();
            result.Data = ReportService.LoadDocumentInfo(request);
            return result;
        }
        [HttpPost]
        public JsonResult LoadDocumentMapInfo(LoadDocumentMapInfoRequest request)
        {
            JsonResult result = new JsonResult();
            result.Data = ReportService.LoadDocumentMapInfo(request);
            return result;
        }
        [HttpPost]
        public JsonResult LoadDocumentMapInfoFull(LoadDocumentMapInfoFullRequest request)
        {
            JsonResult result = new JsonResult();
            result.Data = ReportService.LoadDocumentMapInfoFull(request);
            return result;
        }

        [HttpPost]
        public JsonResult LoadPageInfo(LoadPageInfoRequest request) {
            JsonResult result = new JsonResult();
            result.Data = ReportService.LoadPageInfo(request);
            return result;
        }

        [HttpPost]
        public JsonResult LoadPageInfoFull(LoadPageInfoFullRequest request)
        {
            JsonResult result = new JsonResult();
            result.Data = ReportService.LoadPageInfoFull(request);
            return result;
        }
        [HttpPost]
        public JsonResult LoadThumbnailsInfo(LoadThumbnailsInfoRequest request)
        {
            JsonResult result = new JsonResult();
            result.Data = ReportService.LoadThumbnailsInfo(request);
            return result;
        }
        [HttpPost]
        public JsonResult LoadThumbnailsInfoFull(LoadThumbnailsInfoFullRequest request)
        {
            JsonResult result = new JsonResult();
            result.Data = ReportService.LoadThumbnailsInfoFull(request);
            return result;
        }

        [HttpPost]
        public JsonResult FindText(FindTextRequest request) {
            JsonResult result = new JsonResult();
            result.Data = ReportService.FindText(request);
            return result;
        }

        /// <summary>
        /// With no verb attribute, this action and the other download actions accept any HTTP
        /// method, and their arguments bind from the route or query string.
        /// </summary>
        public FileStreamResult Export(string documentId, string format) {
            // The content type comes from the format string: a format without a case in Converter
            // downloads as application/octet-stream.
            return new FileStreamResult(ReportService.Export(documentId, format), Converter.ExportFormatToContentType(format));
        }

        public FileStreamResult Print(string documentId) {
            // The content type is always text/html, whatever the stream holds.
            return new FileStreamResult(ReportService.Print(documentId), "text/html");
        }

        public FileStreamResult GetImage(string documentId, int pageNumber, int controlIndex) {
            // Image results go through PngResult, so a null stream becomes a 404 response instead
            // of an empty body.
            return PngResult(ReportService.GetImage(documentId, pageNumber, controlIndex));
        }

        public FileStreamResult GetThumbnailImage(string documentId, int pageNumber, int width, int height)
        {
            return PngResult(ReportService.GetThumbnailImage(documentId, pageNumber, width, height));
        }

        public FileStreamResult GetControlFill(string documentId, int pageNumber, int controlIndex)
        {
            return PngResult(ReportService.GetControlFill(documentId, pageNumber, controlIndex));
        }

        /// <summary>
        /// The service gives no stream for an unknown document, page or control: the answer is 404.
        /// </summary>
        private static FileStreamResult PngResult(Stream stream) {
            // A missing stream is turned into an HTTP 404 response instead of passing null to
            // FileStreamResult.
            if (stream == null)
                throw new HttpException(404, "The image is not found.");
            return new FileStreamResult(stream, "image/png");
        }
    }
}
