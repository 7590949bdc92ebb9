using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using GarteTo.Reporting.WebViewer.Model;
using System.IO;
namespace GarteTo.Reporting.WebViewer.Server
{
    /// <summary>
    /// Operation names are fixed explicitly so the contract stays stable on the wire if the C#
    /// method names change.
    /// </summary>
    [ServiceContract]
    public interface IReportService
	{
		[OperationContract(Name = "LoadReportParameters")]
		LoadReportParametersResponse LoadReportParameters(LoadReportParametersRequest request);

		[OperationContract(Name = "LoadDocumentInfo")]
		LoadDocumentInfoResponse LoadDocumentInfo(LoadDocumentInfoRequest request);

		// метод возвращает информацию о странице отчета
		[OperationContract (Name = "LoadPageInfo")]
		LoadPageInfoResponse LoadPageInfo(LoadPageInfoRequest request);

		// эта сервисная операция переводит страницу отчета определенного размера в формат который можно отобразить сразу
		[OperationContract(Name = "LoadPageInfoFull")]
		LoadPageInfoResponse LoadPageInfoFull(LoadPageInfoFullRequest request);

		// сервисная операция, возвращающая наборы миниатюр для отображения при запросе на просмотр миниатюр
		[OperationContract(Name = "LoadThumbnailsInfo")]
		LoadThumbnailsInfoResponse LoadThumbnailsInfo(LoadThumbnailsInfoRequest request);

		// эта сервисная операция переводит миниатюры страниц отчета в формат который можно отобразить сразу
		[OperationContract(Name = "LoadThumbnailsInfoFull")]
		LoadThumbnailsInfoResponse LoadThumbnailsInfoFull(LoadThumbnailsInfoFullRequest request);

		// сервисная операция, возвращающая информацию для отображения бокового меню
		[OperationContract(Name = "LoadDocumentMapInfo")]
		LoadDocumentMapInfoResponse LoadDocumentMapInfo(LoadDocumentMapInfoRequest request);

		// сервисная операция, возвращающая боковое меню в формате, который можно отобразить сразу
		[OperationContract(Name = "LoadDocumentMapInfoFull")]
		LoadDocumentMapInfoResponse LoadDocumentMapInfoFull(LoadDocumentMapInfoFullRequest request);

		[OperationContract(Name = "FindText")]
		FindTextResponse FindText(FindTextRequest request);

		/// <summary>
		/// WebGet lets the browser fetch these streams with a plain GET request, so the parameters
		/// arrive in the query string.
		/// </summary>
		[OperationContract(Name = "Export")]
		[WebGet]
		Stream Export(string documentId, string format);

		// Операция предполагает, что будет получен документ в определенном формате, который будет открыт браузером
		[OperationContract(Name = "Print")]
		[WebGet]
		Stream Print(string documentId);

		// получение картинки, соответствующей контролу на странице отчета
		[OperationContract(Name = "GetImage")]
		[WebGet]
		Stream GetImage(string documentId, int pageNumber, int controlIndex);

		// получение заливки, соответствующей контролу на странице отчета
		[OperationContract(Name = "GetControlFill")]
		[WebGet]
		Stream GetControlFill(string documentId, int pageNumber, int controlIndex);

		// Получение картинки миниатюры страницы отчета
		[OperationContract(Name = "GetThumbnailImage")]
		[WebGet]
		Stream GetThumbnailImage(string documentId, int pageNumber, int width, int height);
	}
}
