/*
 * Declares the WCF contract the viewer calls to render reports and to fetch document info, pages,
 * thumbnails, search results, images and exports. Most operations come in two forms: one addressed
 * by a string id, and a FullRequest form that carries the report name plus a parameters string and
 * its parametersType instead. Failures come back through an out ExceptionDetailBase rather than
 * the return value, so callers must check it alongside the result.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GarteTo.Reporting.Silverlight.Server.Export;
using GarteTo.Reporting.Silverlight.Server.Cache;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.Silverlight.Server
{
    /// <summary>
    /// ServiceKnownType lets NoCachedDocumentExceptionDetail be sent where the contract declares
    /// ExceptionDetailBase; without it, that derived type could not be serialized into the out
    /// error.
    /// </summary>
    [ServiceContractAttribute]
    [ServiceKnownType(typeof(NoCachedDocumentExceptionDetail))]
    public interface IReportService
    {
        [OperationContract]
        ReportParametersInfo GetReportParametersInfo(string reportName, string parameters, string parametersType, out ExceptionDetailBase reportError);

        [OperationContract]
        DocumentInfo GetDocumentInfo(
            string id,
            out ExceptionDetailBase ReportError);

        [OperationContract]
        DocumentInfo GetDocumentInfoFullRequest(
            string parameters, string parametersType,
            string reportName,
            out ExceptionDetailBase ReportError);

        /// <summary>
        /// Render takes typed parameters as a dictionary, while RenderStringParameters takes them
        /// as a string plus a type name, matching the FullRequest operations.
        /// </summary>
        [OperationContract]
        string Render(IDictionary<string, object> parameters, string reportName, out ExceptionDetailBase ReportError);

        [OperationContract]
        string RenderStringParameters(string parameters, string parametersType, string reportName, out ExceptionDetailBase ReportError);

        [OperationContract]
        PageInfo GetPageInfo(string id, int pageNumber, out ExceptionDetailBase ReportError);

        [OperationContract]
        PageInfo GetPageInfoFullRequest(
            string parameters, string parametersType,
            string reportName,
            int pageNumber,
            out ExceptionDetailBase ReportError);

        /// <summary>
        /// The specific-client variants add a XamlClient argument naming the target client; the
        /// plain forms take none.
        /// </summary>
        [OperationContract]
        PageInfo GetPageInfoForSpecificClient(
            string id,
            int pageNumber,
            XamlClient client,
            out ExceptionDetailBase ReportError);

        [OperationContract]
        PageInfo GetPageInfoForSpecificClientFullRequest(
            string parameters, string parametersType,
            string reportName,
            int pageNumber,
            XamlClient client,
            out ExceptionDetailBase ReportError);

        [OperationContract]
        void Init();

        [OperationContract]
        SearchResult Find(string id, FindOptions findOptions, out ExceptionDetailBase ReportError);

        [OperationContract]
        SearchResult FindFullRequest(
            string parameters, string parametersType,
            string reportName,
            FindOptions findOptions,
            out ExceptionDetailBase ReportError);

        [OperationContract]
        List<string> GetReportsList();

        [OperationContract]
        List<EncodingDescriptor> GetEncodings();

        /// <summary>
        /// Unlike GetPageInfo, pageNumber comes before id here, so positional callers must follow
        /// this order.
        /// </summary>
        [OperationContract]
        ThumbnailInfo GetPageThumbnail(
            int pageNumber,
            string id,
            out ExceptionDetailBase ReportError);

        [OperationContract]
        ThumbnailInfo GetPageThumbnailFullRequest(
            string parameters, string parametersType,
            string reportName,
            int pageNumber,
            out ExceptionDetailBase ReportError);

        /// <summary>
        /// ExportToStream has no out error parameter, unlike its FullRequest form.
        /// </summary>
        [OperationContract]
        ExportResult ExportToStream(string id, string format, Dictionary<string, object> options);


        [OperationContract]
        ExportResult ExportToStreamFullRequest(
            string parameters, string parametersType,
            string reportName,
            string format,
            Dictionary<string, object> options,
            out ExceptionDetailBase reportError);
            
        [OperationContract]
		byte[] GetImageByResourceID(string id, string resourceID, out ExceptionDetailBase ReportError);

        [OperationContract]
        List<ExportFilterDefinition> GetExportFilters(out ExceptionDetailBase ReportError);
    }
}
