/*
 * Declares the WCF contract that a viewer client calls to open a report, supply credentials and
 * parameter values, render pages, search, sort, toggle items, export, and sign in or out. Every
 * operation except Init and InitializeRenderingOptions reports failures through an out
 * ExceptionDetailBase rather than a fault, so callers must check that value along with the return.
 * Most operations come in two forms: one keyed by a string id, and a FullRequest form that takes a
 * single FullRequestParameters object. Because out parameters travel in the reply, every operation
 * here is request-reply.
 */
namespace GarteTo.ReportingServices.Viewer.Server
{
    using System.Collections.Generic;
    using System.ServiceModel;

    using GarteTo.ReportingServices.Viewer.Core;

    /// <summary>
    /// ServiceKnownType registers these detail types with the data contract serializer, so that
    /// instances of them can be sent where the contract declares another type, such as the
    /// ExceptionDetailBase out parameters. A detail type returned there but missing from this list
    /// would fail to serialize.
    /// </summary>
    [ServiceKnownType(typeof(NoCachedDocumentExceptionDetail))]
    [ServiceKnownType(typeof(ServiceTypeNotFoundExceptionDetail))]
    [ServiceKnownType(typeof(ProcessingExceptionDetail))]
    [ServiceKnownType(typeof(ExecutionNotFoundExceptionDetail))]
    [ServiceKnownType(typeof(ExecutionOutOfCacheExceptionDetail))]
    [ServiceContract]
    public interface IReportService
    {
        /// <summary>
        /// Unlike the id-keyed operations below, LoadReport takes no id; it receives a report path
        /// and a history id instead.
        /// </summary>
        [OperationContract]
        ReportExecutionInfo LoadReport(string report, string historyID, string userLanguage, out ExceptionDetailBase ReportError);

        [OperationContract]
        ReportExecutionInfo LoadDrillthroughTarget(string id, string DrillthroughID, string acceptLanuage, out ExceptionDetailBase ReportError);

        [OperationContract]
        ReportExecutionInfo SetDataSourcesCredentials(string id, ReportDataSourceCredential[] credentials, out ExceptionDetailBase ReportError);

        [OperationContract]
        ReportExecutionInfo SetParameters(string id, string userLanguage, ReportParameterValue[] paramatersValues, string parametersLanguage, out ExceptionDetailBase ReportError);

        [OperationContract]
        ExportsEnum[] ListExportsFormats(out ExceptionDetailBase ReportError);

        /// <summary>
        /// GetDrillThroughInfo takes everything in one call: the report name, history id,
        /// credentials, parameter values and language settings, alongside both the id and the
        /// drillthrough id.
        /// </summary>
        [OperationContract]
        DrillThroughInfo GetDrillThroughInfo(
            string id,
            string reportName,
            string historyID,
            string userLanguage,
            ReportDataSourceCredential[] credentials,
            ReportParameterValue[] parametersValues,
            string parametersLanguage,
            string culture,
            string drillThroughId,
            out ExceptionDetailBase reportError);

        /// <summary>
        /// Only thumbnailSize goes into the request message. WCF leaves out parameters such as
        /// ReportError out of the request, whatever their position in the signature.
        /// </summary>
        [OperationContract]
        List<ExportFilter> GetCustomExportFilters(out ExceptionDetailBase ReportError, ThumbnailSize thumbnailSize);

        /// <summary>
        /// The whole export comes back as one byte array, with the file name and MIME type in out
        /// parameters beside it.
        /// </summary>
        [OperationContract]
        byte[] ExportToStream(string id, string documentName, string format, out ExceptionDetailBase Error, out string FileName, out string MimeType);

        [OperationContract]
        DocumentInfo GetDocumentInfo(string id, string userLanguage, out ExceptionDetailBase ReportError);

        [OperationContract]
        ReportExecutionInfo SetDataSourcesCredentialsFullRequest(FullRequestParameters parameters, out ExceptionDetailBase ReportError);

        [OperationContract]
        ReportExecutionInfo SetParametersFullRequest(FullRequestParameters parameters, out ExceptionDetailBase ReportError);

        [OperationContract]
        string RenderWithCultureInfoFullRequest(FullRequestParameters parameters, out ExceptionDetailBase ReportError);

        [OperationContract]
        DocumentInfo GetDocumentInfoFullRequest(FullRequestParameters parameters, out ExceptionDetailBase reportError); 

        [OperationContract]
        PageInfo GetPageInfoFullRequest(FullRequestParameters parameters, int pageNumber, out ExceptionDetailBase ReportError);

        [OperationContract]
        ReportExecutionInfo LoadDrillthroughTargetFullRequest(FullRequestParameters parameters, string drillThroughId, out ExceptionDetailBase ReportError); 
        
        [OperationContract]
        string Render(string id, string userLanguage, out ExceptionDetailBase ReportError);

        [OperationContract]
        string RenderWithCultureInfo(string id, string culture, string userLanguage, string xamlTargetClient, int xDpi, int yDpi, out ExceptionDetailBase ReportError);

        [OperationContract]
        PageInfo GetPageInfo(string id, string userLanguage, int pageNumber, out ExceptionDetailBase ReportError);

        [OperationContract]
        InitialOptions Init();

        [OperationContract]
        InitialOptions InitializeRenderingOptions();

        [OperationContract]
        SearchResult Find(string id, string userLanguage, FindOptions findOptions, out ExceptionDetailBase ReportError);

        [OperationContract]
        SearchResult FindFullRequest(FullRequestParameters parameters, FindOptions findOptions, out ExceptionDetailBase ReportError);

        [OperationContract]
        int Sort(string id, string elementId, SortDirectionEnum sortDirection, out ExceptionDetailBase reportError);

        [OperationContract]
        bool ToggleItem(string id, string elementId, out ExceptionDetailBase reportError);

        [OperationContract]
        int ToggleItemPageNumber(string id, string userLanguage, string elementId, out ExceptionDetailBase reportError);

        [OperationContract]
        ThumbnailInfo GetPageThumbnail(int pageNumber, string userLanguage, string id, out ExceptionDetailBase ReportError);

        [OperationContract]
        byte[] RequestImageStream(string id, string resourceId, out ExceptionDetailBase ReportError);

        /// <summary>
        /// LogonUser and Logoff return void yet still get a reply, because their out
        /// ExceptionDetailBase has to travel back to the caller.
        /// </summary>
        [OperationContract]
        void LogonUser(string userName, string password, string authority, out ExceptionDetailBase ReportError);

        [OperationContract]
        void Logoff(out ExceptionDetailBase ReportError);
    }
}
