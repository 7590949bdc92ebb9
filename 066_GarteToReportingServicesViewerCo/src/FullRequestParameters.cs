using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace GarteTo.ReportingServices.Viewer.Core
{
	/// <summary>
	/// Fields for preparing request parameters.
	/// </summary>
	[DataContract]
	public class FullRequestParameters
	{
		/// <summary>
		/// The name of the report.
		/// </summary>
		[DataMember]
		public string ReportName
		{
			get { return _reportName; }
			set { _reportName = value; }
		}

		/// <summary>
		/// Report History ID.
		/// </summary>
		[DataMember]
		public string HistoryId
		{
			get { return _historyId; }
			set { _historyId = value; }
		}

		/// <summary>
		/// The user language. Used for preparing user messages in the report and in the viewer (buttons, menus).
		/// </summary>
		[DataMember]
		public string UserLanguage
		{
			get { return _userLanguage; }
			set { _userLanguage = value; }
		}

		/// <summary>
		/// The report datasource credentials.
		/// </summary>
		[DataMember]
		public ReportDataSourceCredential[] DataSourceCredentials
		{
			get { return _dataSourceCredentials; }
			set { _dataSourceCredentials = value; }
		}

		/// <summary>
		/// Parameter values
		/// </summary>
		[DataMember(IsRequired = false)]
		public ReportParameterValue[] ReportParameterValues
		{
			get { return _reportParameterValues; }
			set { _reportParameterValues = value; }
		}

		/// <summary>
		/// The language of property ReportParameterValue.Label of the fields in the ReportParametersValue that will be used for the report.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string ParametersLanguage
		{
			get { return _parametersLanguage; }
			set { _parametersLanguage = value; }
		}

		/// <summary>
		/// The culture used for executing report.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string Culture
		{
			get { return _culture; }
			set { _culture = value; }
		}

		/// <summary>
		/// The accept-language header for executing when using Report Service 2005.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string AcceptLanguage
		{
			get { return _acceptLanguage; }
			set { _acceptLanguage = value; }
		}

		/// <summary>
		/// The target client of the Xaml document.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string XamlTargetClient
		{
			get { return _xamlTargetClient; }
			set { _xamlTargetClient = value; }
		}

		/// <summary>
		/// X dpi.
		/// </summary>
		[DataMember]
		public int XDpi
		{
			get { return _xDpi; }
			set { _xDpi = value; }
		}

		/// <summary>
		/// Y dpi.
		/// </summary>
		[DataMember]
		public int YDpi
		{
			get { return _yDpi; }
			set { _yDpi = value; }
		}

		/// <summary>
		/// Only the properties marked DataMember are serialized, so these backing fields travel
		/// through the properties and a new setting needs both a field and a DataMember property.
		/// </summary>
		private string _reportName;
		private string _historyId;
		private string _userLanguage;
		/// <summary>
		/// The arrays are stored and returned as the same instances, so changing an element through
		/// the getter changes this request.
		/// </summary>
		private ReportDataSourceCredential[] _dataSourceCredentials;
		private ReportParameterValue[] _reportParameterValues;
		private string _parametersLanguage;
		private string _culture;
		private string _acceptLanguage;
		private string _xamlTargetClient;
		private int _xDpi;
		private int _yDpi;
	}
}
