/*
 * Declares HTTP GET endpoints that return raw streams: exported files in several formats, print
 * output, page images, fonts, culture resources and control fills. No WebGet here has a
 * UriTemplate, so WCF binds arguments from query-string values named like the parameters. Renaming
 * a parameter therefore changes the URL that clients must send.
 */
using System.ServiceModel;
using GarteTo.Reporting.Silverlight.Server.Export;
using System.ServiceModel.Web;
using System.IO;

namespace GarteTo.Reporting.Silverlight.Server
{
    [ServiceContractAttribute]
    public interface IReportServiceResources
    {
        [OperationContractAttribute]
        [WebGet()]
        Stream Export(string id, string format);

        [OperationContractAttribute]
        [WebGet()]
        Stream ExportExcel(string id, string pr, string em, string ac, string pb);

        [OperationContractAttribute]
        [WebGet()]
        Stream ExportCsv(string id, string pr, string sep, string enc);

        [OperationContractAttribute]
        [WebGet()]
        Stream ExportXlsx(string id, string pagesRange, string resolution, string pictureQuality, string splitSettings, string exportWithoutPageDelimiters, string exportAsData);

        /// <summary>
        /// Every export option arrives as a string, and parsing it is left to the implementation.
        /// </summary>
        [OperationContractAttribute]
        [WebGet()]
        Stream ExportPdf(string id, string pr, string ko, string cr, string iq, string co, string ef, string nlh, string apri, string acom, string acha, string acop, string dop, string cpp, string ri);

        [OperationContractAttribute]
        [WebGet()]
        Stream Print(string id);

        [OperationContractAttribute]
        [WebGet()]
        Stream GetImage(string id, int pageIndex, int controlIndex);

        [OperationContractAttribute]
        [WebGet()]
        Stream GetFont(string resourceKey);

        [OperationContractAttribute]
        [WebGet()]
        Stream GetResource(string culture);

        /// <summary>
        /// Int arguments must parse from the query string, or WCF rejects the request before the
        /// method runs.
        /// </summary>
        [OperationContractAttribute]
        [WebGet()]
        Stream GetControlFill(string documentId, int pageNumber, int controlIndex, int width, int height);
    }
}
