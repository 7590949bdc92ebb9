// Stand-in for jQuery's Ajax as Script#'s Script.jQuery (jQueryApi) declares it. A request goes over
// HTTP on another thread; its reply comes back through the event loop of the Script.Web stand-in.
// A JSON reply is read as a browser's jQuery reads it, and then mapped, by the service method that the
// URL names, onto the web viewer client's model (011), where the client's code casts it: in
// JavaScript such casts do nothing, in .NET the object must be of the type.
using System;
using System.Collections.Generic;
using System.Html;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using GarteTo.Reporting.WebViewer.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace jQueryApi
{
	public delegate void AjaxRequestCallback(object data, string textStatus, jQueryXmlHttpRequest request);

	public delegate void AjaxErrorCallback(jQueryXmlHttpRequest request, string textStatus, Exception error);

	/// <summary>
	/// The settings of a request.
	/// </summary>
	public class jQueryAjaxOptions
	{
		public string Url { get; set; }

		/// <summary>
		/// The HTTP method; GET when it is not set.
		/// </summary>
		public string Type { get; set; }

		public string ContentType { get; set; }

		/// <summary>
		/// The body of the request (text).
		/// </summary>
		public object Data { get; set; }

		/// <summary>
		/// Milliseconds before the request gives up; 0 waits for ever.
		/// </summary>
		public int Timeout { get; set; }

		public Action<jQueryXmlHttpRequest> BeforeSend { get; set; }

		public AjaxRequestCallback Success { get; set; }

		public AjaxErrorCallback Error { get; set; }
	}

	public enum ReadyState
	{
		Uninitialized = 0,
		Open = 1,
		Loaded = 4
	}

	/// <summary>
	/// One request and its reply.
	/// </summary>
	public class jQueryXmlHttpRequest
	{
		/// <summary>
		/// The model type of the reply of each method of the web viewer service.
		/// </summary>
		private static readonly Dictionary<string, System.Type> ResponseTypes = new Dictionary<string, System.Type>
		{
			{ "LoadReportParameters", typeof(LoadReportParametersResponse) },
			{ "LoadDocumentInfo", typeof(LoadDocumentInfoResponse) },
			{ "LoadPageInfo", typeof(LoadPageInfoResponse) },
			{ "LoadPageInfoFull", typeof(LoadPageInfoResponse) },
			{ "LoadThumbnailsInfo", typeof(LoadThumbnailsInfoResponse) },
			{ "LoadThumbnailsInfoFull", typeof(LoadThumbnailsInfoResponse) },
			{ "LoadDocumentMapInfo", typeof(LoadDocumentMapInfoResponse) },
			{ "LoadDocumentMapInfoFull", typeof(LoadDocumentMapInfoResponse) },
			{ "FindText", typeof(FindTextResponse) }
		};

		private readonly Dictionary<string, string> headers = new Dictionary<string, string>();
		private HttpWebRequest request;

		internal jQueryXmlHttpRequest()
		{
		}

		public ReadyState ReadyState { get; private set; }

		public string ResponseText { get; private set; }

		/// <summary>
		/// Adds a header to the request before it is sent.
		/// </summary>
		public void SetRequestHeader(string name, string value)
		{
			headers[name] = value;
		}

		/// <summary>
		/// Stops a request under way; its Error callback gets "abort".
		/// </summary>
		public void Abort()
		{
			if (ReadyState == ReadyState.Uninitialized || ReadyState == ReadyState.Loaded)
				return;
			ReadyState = ReadyState.Loaded;
			request.Abort();
			if (error != null)
				Window.Post(delegate { error(this, "abort", new ErrorThrown("abort")); }, 0);
		}

		private AjaxRequestCallback success;
		private AjaxErrorCallback error;

		internal void Send(jQueryAjaxOptions options)
		{
			success = options.Success;
			error = options.Error;
			request = (HttpWebRequest)WebRequest.Create(options.Url);
			request.Method = options.Type ?? "GET";
			if (options.Timeout > 0)
				request.Timeout = request.ReadWriteTimeout = options.Timeout;
			foreach (KeyValuePair<string, string> header in headers)
				request.Headers[header.Key] = header.Value;
			byte[] body = options.Data != null ? Encoding.UTF8.GetBytes(options.Data.ToString()) : null;
			if (options.ContentType != null && body != null)
				request.ContentType = options.ContentType;
			string method = request.RequestUri.AbsolutePath.Substring(request.RequestUri.AbsolutePath.LastIndexOf('/') + 1);
			ReadyState = ReadyState.Open;
			Window.BeginOperation();
			ThreadPool.QueueUserWorkItem(delegate { Exchange(body, method); });
		}

		/// <summary>
		/// Sends the request and waits for the reply, on a thread of the pool.
		/// </summary>
		private void Exchange(byte[] body, string method)
		{
			int status = 0;
			string statusText = "";
			string text = "";
			string contentType = "";
			try
			{
				if (body != null)
				{
					using (Stream stream = request.GetRequestStream())
						stream.Write(body, 0, body.Length);
				}
				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
					text = Read(response, out status, out statusText, out contentType);
			}
			catch (WebException exception)
			{
				if (exception.Response != null)
				{
					using (HttpWebResponse response = (HttpWebResponse)exception.Response)
						text = Read(response, out status, out statusText, out contentType);
				}
				else if (exception.Status == WebExceptionStatus.Timeout)
				{
					statusText = "timeout";
				}
			}
			Window.EndOperation(delegate { Complete(status, statusText, text, contentType, method); });
		}

		private static string Read(HttpWebResponse response, out int status, out string statusText, out string contentType)
		{
			status = (int)response.StatusCode;
			statusText = response.StatusDescription;
			contentType = response.ContentType ?? "";
			using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				return reader.ReadToEnd();
		}

		/// <summary>
		/// Hands the reply to Success (read as JSON when it is JSON) or Error, from the event loop.
		/// </summary>
		private void Complete(int status, string statusText, string text, string contentType, string method)
		{
			if (ReadyState == ReadyState.Loaded)
				return;
			ReadyState = ReadyState.Loaded;
			ResponseText = text;
			if (status < 200 || status >= 300)
			{
				if (error != null)
					error(this, statusText == "timeout" ? "timeout" : "error", new ErrorThrown(statusText));
				return;
			}
			object data = text;
			if (contentType.Contains("json"))
			{
				try
				{
					System.Type type;
					data = ResponseTypes.TryGetValue(method, out type) ? JsonConvert.DeserializeObject(text, type) : JToken.Parse(text);
				}
				catch (JsonException exception)
				{
					if (error != null)
						error(this, "parsererror", new ErrorThrown(exception.Message));
					return;
				}
			}
			if (success != null)
				success(data, "success", this);
		}

		/// <summary>
		/// What jQuery hands to Error as the thrown error: a text (the HTTP status text, "abort",
		/// "timeout"), which is what it gives as a string.
		/// </summary>
		private sealed class ErrorThrown : Exception
		{
			public ErrorThrown(string text) : base(text)
			{
			}

			public override string ToString()
			{
				return Message;
			}
		}
	}
}
