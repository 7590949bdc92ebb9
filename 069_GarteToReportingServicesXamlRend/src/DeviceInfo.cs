using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using GarteTo.ReportingServices.XamlRendering.Utilities;

namespace GarteTo.ReportingServices.XamlRendering
{
	/// <summary>
	/// The settings the viewer sends with a render (the DeviceInfo element of the request).
	/// </summary>
	public class DeviceInfo
	{
		private readonly NameValueCollection _values;

		public DeviceInfo(NameValueCollection deviceInfo)
		{
			_values = deviceInfo;
		}

		private string Get(string key, string defaultValue)
		{
			string value = _values[key];
			return string.IsNullOrEmpty(value) ? defaultValue : value;
		}

		private int GetInt(string key, int defaultValue)
		{
			int value;
			return int.TryParse(_values[key], out value) ? value : defaultValue;
		}

		public string ExecutionID
		{
			get { return Get("ExecutionID", string.Empty); }
		}

		/// <summary>
		/// How images are referenced. The viewers name their client here (Silverlight, WPF, WinRT): they load
		/// images from the addresses in the XAML.
		/// </summary>
		public XamlExportType XamlExportType
		{
			get
			{
				XamlExportType result;
				return Enum.TryParse(Get("XamlExportType", string.Empty), out result) ? result : XamlExportType.Xaml;
			}
		}

		public int XDpi
		{
			get { return GetInt("XDpi", 96); }
		}

		public int YDpi
		{
			get { return GetInt("YDpi", 96); }
		}

		public bool GenerateThumbnails
		{
			get { return string.Equals(_values["GenerateThumbnails"], "true", StringComparison.OrdinalIgnoreCase); }
		}

		public Size ThumbnailSize
		{
			get { return new Size(GetInt("ThumbnailWidth", 200), GetInt("ThumbnailHeight", 140)); }
		}

		public string TrialLicenseText
		{
			get { return Get("TrialLicenseText", "Unregistered"); }
		}

		/// <summary>
		/// The purchase link, sent in base64.
		/// </summary>
		public string BuyNowLink
		{
			get { return Encoding.UTF8.GetString(Convert.FromBase64String(Get("BuyNowLink", string.Empty))); }
		}

		/// <summary>
		/// The address the viewer loads a resource of this execution from: the viewers' service's method that
		/// serves the rendered document's resources.
		/// </summary>
		public string GetImageSource(string resourceId)
		{
			return string.Format("{0}/{1}/{2}?{3}={4}&{5}={6}", Get("WCFServiceUrl", string.Empty).TrimEnd('/'), Get("ResServicePart", "rest"),
				Get("ResMethodName", "GetImageStream"), Get("ResExecutionIDName", "id"), ExecutionID,
				Get("ResResourceIDName", "resourceId"), resourceId);
		}
	}
}
