/*
 * Declares HTTP GET endpoints that return raw streams for exports, printing, images, fonts and
 * culture resources, so a browser or viewer can load them by URL rather than through the message
 * contract.
 */
namespace GarteTo.ReportingServices.Viewer.Server
{
    using System.IO;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    [ServiceContract]
    public interface IReportServiceResources
    {
        /// <summary>
        /// With no UriTemplate given, WebGet binds each string parameter from a query string value
        /// of the same name.
        /// </summary>
        [OperationContract]
        [WebGet]
        Stream Export(string id, string documentName, string format);

        [OperationContract]
        [WebGet]
        Stream Print(string id, string documentName);

        [OperationContract]
        [WebGet]
        Stream GetHtmlImage(string executionId, string guid, string imageId);

        [OperationContract]
        [WebGet]
        Stream GetResourceImage(string imageId);

        [OperationContract]
        [WebGet]
        Stream GetImageStream(string id, string resourceId, string guid);

        [OperationContract]
        [WebGet]
        Stream GetFont(string resourceKey);

        [OperationContract]
        [WebGet]
        Stream GetResource(string culture);
    }
}
