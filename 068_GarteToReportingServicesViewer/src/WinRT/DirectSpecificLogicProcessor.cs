using System.ServiceModel;
using System.ServiceModel.Channels;
using GarteTo.ReportingServices.Viewer.WinRT.Communications;
using GarteTo.ReportingServices.Viewer.WinRT.Managing;
using GarteTo.ReportingServices.Viewer.WinRT.Model;
using GarteTo.WinRT.Viewer;
using GarteTo.WinRT.Viewer.Managing;

namespace GarteTo.ReportingServices.Viewer.WinRT
{
	/// <summary>
	/// Supplies document managers that talk straight to the report server's execution service at
	/// ServiceURL. All managers share one transport, so a copied manager still finds the documents
	/// its prototype rendered.
	/// </summary>
	internal class DirectSpecificLogicProcessor : SpecificLogicProcessor
	{
		private Binding _binding;
		private string _serviceURL;
		private string _userName;
		private string _password;
		private IReportingServicesTransport _transport;

		public DirectSpecificLogicProcessor()
		{
			BasicHttpBinding binding = new BasicHttpBinding();
			binding.AllowCookies = true;
			// Rendered documents come back whole in one message, so the limits are raised to the
			// maximum.
			binding.MaxReceivedMessageSize = int.MaxValue;
			binding.MaxBufferSize = int.MaxValue;
			binding.CloseTimeout = new System.TimeSpan(0, 10, 0);
			binding.OpenTimeout = new System.TimeSpan(0, 10, 0);
			binding.SendTimeout = new System.TimeSpan(0, 10, 0);
			binding.ReceiveTimeout = new System.TimeSpan(0, 10, 0);
			_binding = binding;
		}

		/// <summary>
		/// Address of the report server's execution service, e.g.
		/// http://server/ReportServer/ReportExecution2005.asmx
		/// </summary>
		public string ServiceURL
		{
			get { return _serviceURL; }
			set
			{
				if (_serviceURL != value)
				{
					_serviceURL = value;
					_transport = null;
					NotifyPropertyChanged("ServiceURL");
				}
			}
		}

		public string UserName
		{
			get { return _userName; }
			set
			{
				_userName = value;
				_transport = null;
			}
		}

		public string Password
		{
			get { return _password; }
			set
			{
				_password = value;
				_transport = null;
			}
		}

		public CustomAuthenticationCredential CustomAuthenticationCredential { get; set; }

		public override DocumentManagerBase CreateDocumentManager()
		{
			return new DocumentManager();
		}

		public override DocumentManagerBase CreateDocumentManager(DocumentManagerBase instance)
		{
			return new DocumentManager(instance);
		}

		/// <summary>
		/// ServiceURL must be set before this call.
		/// </summary>
		public override void UpdateDocumentManager(DocumentManagerBase documentManager)
		{
			if (_transport == null)
			{
				_transport = new DirectReportingServicesTransport(_binding, new EndpointAddress(ServiceURL));
				if (!string.IsNullOrEmpty(UserName))
				{
					_transport.SetCredentials(UserName, Password);
				}
			}
			DocumentManager manager = (DocumentManager)documentManager;
			manager.Client = _transport;
			manager.CustomAuthenticationCredential = CustomAuthenticationCredential;
		}

		public override bool CheckCanRenderReport()
		{
			return !string.IsNullOrEmpty(ServiceURL);
		}

		public override bool HasParameters(DocumentManagerBase documentManager)
		{
			ReportExecutionInfo info = ((DocumentManager)documentManager).CurrentExecutionInfo;
			return info != null && info.Parameters != null && info.Parameters.Length > 0;
		}

		public override bool HasCredentials(DocumentManagerBase documentManager)
		{
			ReportExecutionInfo info = ((DocumentManager)documentManager).CurrentExecutionInfo;
			return info != null && info.DataSourcePrompts != null && info.DataSourcePrompts.Length > 0;
		}
	}
}
