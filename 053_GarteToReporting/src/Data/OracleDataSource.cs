using GarteTo.Framework.Localization;
using GarteTo.Reporting.Data.Design;

namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// A data source over Oracle: through Oracle's provider (Oracle.DataAccess) where it is
	/// installed, else through System.Data.OracleClient.
	/// </summary>
	[SqlParametersSettings(':', ParameterMode.NamedCaseInsensitive)]
	[ConnectionStringEditor(typeof(OracleConnectionStringFormFactory))]
	[AccessibilityManager(typeof(OracleUtils.AccessibilityManager))]
	[LocalizableItemName("Common.Dialogs", "OracleDataSource", "Oracle Data Source")]
	public class OracleDataSource : DynamicExternalDataSource
	{
		/// <summary>
		/// Both prefixes end in a dot so a class name is appended directly, e.g.
		/// "Oracle.DataAccess.Client." + "OracleCommand".
		/// </summary>
		private const string OracleNamespace = "Oracle.DataAccess.Client.";
		private const string MicrosoftNamespace = "System.Data.OracleClient.";

		/// <summary>
		/// Checked again on every call. The type names and GetAssemblyName use the same check, so
		/// they name the same provider.
		/// </summary>
		private static string ClientNamespace
		{
			get { return OracleUtils.CheckOriginalOracleClientAccessible() ? OracleNamespace : MicrosoftNamespace; }
		}

		/// <summary>
		/// The assembly must match the namespace chosen by ClientNamespace; a mismatch would name
		/// types the loaded assembly does not contain.
		/// </summary>
		protected override string GetAssemblyName()
		{
			return OracleUtils.CheckOriginalOracleClientAccessible() ? OracleUtils.OracleAssemblyName : OracleUtils.MicrosoftAssemblyName;
		}

		protected override string GetAdapterTypeName()
		{
			return ClientNamespace + "OracleDataAdapter";
		}

		protected override string GetCommandTypeName()
		{
			return ClientNamespace + "OracleCommand";
		}

		protected override string GetConnectionTypeName()
		{
			return ClientNamespace + "OracleConnection";
		}

		protected override string GetParametersTypeName()
		{
			return ClientNamespace + "OracleParameter";
		}
	}
}
