/*
 * Sends report-service calls as jQuery AJAX requests. Each Load* or FindText method posts to
 * ServiceUrl plus "/" plus the method name, with the request object JSON-wrapped under a "request"
 * key. The returned handle is stored so AbortRequests can cancel it. One shared jQueryAjaxOptions
 * object holds the defaults (POST, JSON content type, timeout, header hook), and each call
 * overwrites its data, callbacks and URL before sending. Custom headers live in a dictionary and
 * are added to every request in BeforeSend.
 */
using System;
using System.Collections.Generic;
using System.Serialization;
using jQueryApi;
using Model = GarteTo.Reporting.WebViewer.Model;

namespace GarteTo.Reporting.WebViewer.Client
{
	public class ServiceProvider : IReportService
	{
		private const string LoadDocumentInfoMethod = "LoadDocumentInfo";
		private const string LoadPageInfoMethod = "LoadPageInfo";
		private const string LoadPageInfoFullMethod = "LoadPageInfoFull";
		private const string LoadThumbnailsInfoMethod = "LoadThumbnailsInfo";
		private const string LoadThumbnailsInfoFullMethod = "LoadThumbnailsInfoFull";
		private const string LoadReportParametersMethod = "LoadReportParameters";
		private const string LoadDocumentMapInfoMethod = "LoadDocumentMapInfo";
		private const string LoadDocumentMapInfoFullMethod = "LoadDocumentMapInfoFull";
		private const string FindTextMethod = "FindText";

		private string _contentTypeDefault = "application/json";
		private string _requestTypeDefault = "POST";
		/// <summary>
		/// jQuery timeouts are in milliseconds, so this default is 200 seconds.
		/// </summary>
		private int _serviceRequestTimeout = 200000;
		private ErrorProvider _errorProvider;
		/// <summary>
		/// Shared by every call; Data, Error, Success and Url are overwritten on each
		/// InvokeServiceMethod call.
		/// </summary>
		private jQueryAjaxOptions _requestAjaxOption;
		/// <summary>
		/// Holds the handles of sent requests, plus null entries when ServiceUrl was missing;
		/// AbortRequests empties it.
		/// </summary>
		private List< jQueryXmlHttpRequest > _loadRequests = new List<jQueryXmlHttpRequest >();

		public string ServiceUrl;
		private Dictionary<string, string> _customHeadersCollection = new Dictionary<string, string>();


		public ServiceProvider(ErrorProvider errorProvider)
		{
			_errorProvider = errorProvider;
			Initialize();
		}

		private void Initialize()
		{
			_requestAjaxOption = new jQueryAjaxOptions();
			SetDefaultOption();
		}

		/// <summary>
		/// Setting an existing name replaces its value rather than adding a second header.
		/// </summary>
		public void AddCustomHeader(string name, string value)
		{
			_customHeadersCollection[name] = value;
		}

		/// <summary>
		/// Defaults are restored first and the caller's option is merged over them, so the caller's
		/// values win. Fields outside the four defaults that an earlier call set stay in place.
		/// </summary>
		public void SetRequestOption(jQueryAjaxOptions option)
		{
			SetDefaultOption();
			jQuery.Extend(_requestAjaxOption, option);
		}

		private void SetDefaultOption()
		{
			_requestAjaxOption.BeforeSend = AddHeaders;
			_requestAjaxOption.Timeout = _serviceRequestTimeout;
			_requestAjaxOption.ContentType = _contentTypeDefault;
			_requestAjaxOption.Type = _requestTypeDefault;
		}

		/// <summary>
		/// Defaults are reapplied so the new timeout reaches the shared options; this also resets
		/// BeforeSend, ContentType and Type to their defaults.
		/// </summary>
		public void SetServiceRequestTimeout(int timeout)
		{
			_serviceRequestTimeout = timeout;
			SetDefaultOption();
		}

		public int GetServiceRequestTimeout()
		{
			return _serviceRequestTimeout;
		}

		public void LoadReportParameters(Model.LoadReportParametersRequest request, AjaxRequestCallback successCallback, AjaxErrorCallback errorCallback)
		{
			_loadRequests.Add(InvokeServiceMethod(LoadReportParametersMethod, request, successCallback, errorCallback));
		}

		public void LoadDocumentInfo(Model.LoadDocumentInfoRequest request, AjaxRequestCallback successCallback, AjaxErrorCallback errorCallback)
		{
			_loadRequests.Add(InvokeServiceMethod(LoadDocumentInfoMethod, request, successCallback, errorCallback));
		}

		public void LoadDocumentMapInfo(Model.LoadDocumentMapInfoRequest request, AjaxRequestCallback successCallBack, AjaxErrorCallback errorCallback)
		{
			_loadRequests.Add(InvokeServiceMethod(LoadDocumentMapInfoMethod, request, successCallBack, errorCallback));
		}

		public void LoadDocumentMapInfoFull(Model.LoadDocumentMapInfoFullRequest request, AjaxRequestCallback successCallback, AjaxErrorCallback errorCallback)
		{
			_loadRequests.Add(InvokeServiceMethod(LoadDocumentMapInfoFullMethod, request, successCallback, errorCallback));
		}

		public void LoadPageInfo(Model.LoadPageInfoRequest request, AjaxRequestCallback successCallback, AjaxErrorCallback errorCallback)
		{
			_loadRequests.Add(InvokeServiceMethod(LoadPageInfoMethod, request, successCallback, errorCallback));
		}

		public void LoadPageInfoFull(Model.LoadPageInfoFullRequest request, AjaxRequestCallback successCallback, AjaxErrorCallback errorCallback)
		{
			_loadRequests.Add(InvokeServiceMethod(LoadPageInfoFullMethod, request, successCallback, errorCallback));
		}

		public void LoadThumbnailsInfo(Model.LoadThumbnailsInfoRequest request, AjaxRequestCallback successCallback, AjaxErrorCallback errorCallback)
		{
			_loadRequests.Add(InvokeServiceMethod(LoadThumbnailsInfoMethod, request, successCallback, errorCallback));
		}

		public void LoadThumbnailsInfoFull(Model.LoadThumbnailsInfoFullRequest request, AjaxRequestCallback successCallback, AjaxErrorCallback errorCallback)
		{
			_loadRequests.Add(InvokeServiceMethod(LoadThumbnailsInfoFullMethod, request, successCallback, errorCallback));
		}

		public void FindText(Model.FindTextRequest request, AjaxRequestCallback successCallback, AjaxErrorCallback errorCallback)
		{
			_loadRequests.Add(InvokeServiceMethod(FindTextMethod, request, successCallback, errorCallback));
		}

		/// <summary>
		/// Called by jQuery before each send. It walks the headers by index and rebuilds the key
		/// list on every pass to find the i-th name.
		/// </summary>
		private void AddHeaders(jQueryXmlHttpRequest request)
		{
			for (int i = 0; i < _customHeadersCollection.Count; i++)
			{
				string name = new List<string>(_customHeadersCollection.Keys)[i];
				string value = _customHeadersCollection[name];
				request.SetRequestHeader(name, value);
			}
		}

		private jQueryXmlHttpRequest InvokeServiceMethod(string methodName, object data,
		AjaxRequestCallback successCallback, AjaxErrorCallback errorCallback)
		{
			// Without a URL no request is sent: a client error is raised and null is returned, and
			// the callers still add that null to _loadRequests.
			if (String.IsNullOrEmpty(ServiceUrl))
			{
				_errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.ServiceUrlNotDefinedMessage()));
				return null;
			}
			_requestAjaxOption.Data = GetRequestData(data);
			_requestAjaxOption.Error = errorCallback;
			_requestAjaxOption.Success = successCallback;
			_requestAjaxOption.Url = PrepareServiceUrl(methodName);

			return jQuery.Ajax(_requestAjaxOption);
		}

		private string PrepareServiceUrl(string methodName)
		{
			// For example, ServiceUrl "svc" with method "FindText" gives "svc/FindText"; a
			// trailing slash in ServiceUrl is not removed.
			return String.Format("{0}/{1}", ServiceUrl, methodName);
		}

		private string GetRequestData(object request)
		{
			return Json.Stringify(PrepareDataForRequest(request));
		}

		/// <summary>
		/// Wraps the payload as {"request": obj} before stringifying.
		/// </summary>
		private object PrepareDataForRequest(object obj)
		{
			var data = new Dictionary<string, object>();
			data["request"] = obj;
			return data;
		}

		public void AbortRequests()
		{
			// Walking backwards lets RemoveAt run without skipping entries. Only non-null requests
			// that have started are aborted, but every entry is removed.
			for (int index = _loadRequests.Count - 1; index >= 0; index--)
			{
				if (_loadRequests[index] != null && _loadRequests[index].ReadyState != ReadyState.Uninitialized)
				{
					_loadRequests[index].Abort();
				}
				_loadRequests.RemoveAt(index);
			}
		}
	}
}
