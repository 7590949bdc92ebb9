/*
 * Answers the hooks of the ServiceProcessor base class for the WPF viewer. It supplies device info
 * with WPF XAML export, the settings held in ConnectionSettings, and itself as parameters storage.
 * Documents and executions are kept in a local ServerInfoKeep, keyed by id. The base class calls
 * these protected overrides, and this class only supplies the answers.
 */
using System.Net;
using GarteTo.ReportingServices.Viewer.Core;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using GarteTo.ReportingServices.Viewer.WPF.Model;
using System.Runtime.CompilerServices;

namespace GarteTo.ReportingServices.Viewer.WPF.Communications
{
	using Document = GarteTo.ReportingServices.Viewer.Core.Document;

	/// <summary>
	/// Reporting Services service processor that keeps documents and executions in a local cache.
	/// </summary>
	internal class LocalServiceProcessor : ServiceProcessor, IParametersStorage
	{
		/// <summary>
		/// One cache instance per processor, shared by the document and execution lookups and
		/// replacements below.
		/// </summary>
		private readonly ServerInfoKeep _infoKeep = new ServerInfoKeep();
		private bool _trialMode;	

		#region c-tor

		/// <summary>
		/// The parameterless constructor turns trial mode on.
		/// </summary>
		public LocalServiceProcessor() : this(true)
		{
		}

		public LocalServiceProcessor(bool trialMode)
		{
			ConnectionSettings = new ReportingServicesConnectionSettings();
			_trialMode = trialMode;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Information required to connect to the Reporting Services server.
		/// </summary>
		public ReportingServicesConnectionSettings ConnectionSettings { get; set; }

		/// <summary>
		/// Document cache.
		/// </summary>
		internal ServerInfoKeep InfoKeep
		{
			get { return _infoKeep; }
		}

		/// <summary>
		/// Authentification with specified user data.
		/// </summary>
		public Cookie AuthenticationCookie { get; set; }

		#endregion

		#region GetDeviceInfo

		// Get device Info.
		protected override void GetDeviceInfo(DeviceInfoBuilder deviceInfo)
		{
			// The viewer's own entries are set before the base call, so the base already sees them
			// in the builder.
			deviceInfo["XamlExportType"] = XamlExportType.WPF.ToString();
			deviceInfo.TrialLicenseText = "WPF Viewer for Reporting Services - Unregistered";
			deviceInfo.BuyNowLink =
				"http://www.vendor.example/Product.aspx?lang=en&pid=148&tid=wpfrspricelist";

			base.GetDeviceInfo(deviceInfo);
		}

		/// <summary>
		/// Returns only the flag given to the constructor; no license check is made here.
		/// </summary>
		protected override bool CheckIsTrialLicence()
		{
			return _trialMode;
		}

		#endregion

		#region GetServiceSettings

		protected override ReportingServicesConnectionSettings GetServiceSettings()
		{
			return ConnectionSettings;
		}

		#endregion
		#region GetParametersStorage

		protected override IParametersStorage GetParametersStorage()
		{
			return this;
		}

		#endregion

		#region GetDocumentFromCache

		/// <summary>
		/// Reads through the same ServerInfoKeep and id that ReplaceDocumentInCache writes with.
		/// </summary>
		protected override Document GetDocumentFromCache(string id)
		{
			return _infoKeep.GetDocument(id);
		}

		#endregion

		#region GetExecutionFromCache
		protected override ExecutionCacheObject GetExecutionFromCache(string id)
		{
			return _infoKeep.GetExecution(id);
		}

		#endregion  GetCachedValues

		#region Replace in Cache

		/// <summary>
		/// Replacement stores through PutDocument under the given id, the same key
		/// GetDocumentFromCache reads with.
		/// </summary>
		protected override void ReplaceDocumentInCache(string id, Document document)
		{
			_infoKeep.PutDocument(id, document);
		}

		protected override void ReplaceExecutionInCache(string id, ExecutionCacheObject executionCahcheObj)
		{
			_infoKeep.PutExecution(id, executionCahcheObj);
		}

		#endregion
	}
}
