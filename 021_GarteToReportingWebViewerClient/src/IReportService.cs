/*
 * Declares the server calls the viewer needs to load parameters, document layout, document map,
 * pages and thumbnails, and to search text. Each call takes its own request model and returns
 * nothing. Results arrive later through the jQuery success callback, and failures arrive through
 * the error callback.
 */
using jQueryApi;
using GarteTo.Reporting.WebViewer.Model;
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Client
{
    public interface IReportService
    {
        void LoadReportParameters(LoadReportParametersRequest request, AjaxRequestCallback successCallback, AjaxErrorCallback errorCallback);

        void LoadDocumentInfo(LoadDocumentInfoRequest request, AjaxRequestCallback successCallback, AjaxErrorCallback errorCallback);

        void LoadDocumentMapInfo(LoadDocumentMapInfoRequest request, AjaxRequestCallback successCallBack, AjaxErrorCallback errorCallback);

        /// <summary>
        /// Document map, pages and thumbnails each have a second method with its own request type.
        /// The caller picks one by the request model it builds.
        /// </summary>
        void LoadDocumentMapInfoFull(LoadDocumentMapInfoFullRequest request, AjaxRequestCallback successCallBack, AjaxErrorCallback errorCallback);

        void LoadPageInfo(LoadPageInfoRequest request, AjaxRequestCallback successCallback,
            AjaxErrorCallback errorCallback);

        void LoadPageInfoFull(LoadPageInfoFullRequest request, AjaxRequestCallback successCallback,
            AjaxErrorCallback errorCallback);

        void LoadThumbnailsInfo(LoadThumbnailsInfoRequest request, AjaxRequestCallback successCallback,
            AjaxErrorCallback errorCallback);

        void LoadThumbnailsInfoFull(LoadThumbnailsInfoFullRequest request, AjaxRequestCallback successCallback,
            AjaxErrorCallback errorCallback);
        
        /// <summary>
        /// The search outcome reaches the caller only through the success callback.
        /// </summary>
        void FindText(FindTextRequest request, AjaxRequestCallback successCallback, AjaxErrorCallback errorCallback);
    }
}
