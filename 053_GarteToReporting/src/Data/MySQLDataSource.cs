/*
 * Describes a MySQL data source by returning the provider assembly name and the adapter, command,
 * connection and parameter type names to the DynamicExternalDataSource base through the five
 * overridden getters. The class itself loads nothing. Its attributes set up parameters as
 * '?'-prefixed, case-insensitive named parameters, a connection string editor and an accessibility
 * check.
 */
using GarteTo.Framework.Localization;
using GarteTo.Framework.Utilities;
using GarteTo.Reporting.Data.Design;

namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// The <see cref="MySQLDataSource"/> extends the base <see cref="DynamicExternalDataSource"/> 
	/// to represent the datasource implemented with the MySQL .NET Data Provider.
	/// </summary>
	[SqlParametersSettings('?', ParameterMode.NamedCaseInsensitive)]
	[ConnectionStringEditor(typeof(MySQLConnectionStringFormFactory))]
	[AccessibilityManager(typeof(MySqlUtils.AccessibilityManager))]
	[LocalizableItemName("Common.Dialogs", "MySQLDataSource", "MySQL Server Data Source")]
	public class MySQLDataSource : DynamicExternalDataSource
	{
		/// <summary>
		/// Internal rather than private, so other code in the assembly can refer to the same
		/// assembly name.
		/// </summary>
		internal const string AssemblyName		    = "MySql.Data";
		private const string AdapterTypeName		= "MySql.Data.MySqlClient.MySqlDataAdapter";
        private const string CommandTypeName		= "MySql.Data.MySqlClient.MySqlCommand";
        private const string ConnectionTypeName		= "MySql.Data.MySqlClient.MySqlConnection";
        private const string ParametersTypeName		= "MySql.Data.MySqlClient.MySqlParameter";

        /// <summary>
        /// Each getter returns a constant, so the values are fixed for the class and cannot differ
        /// between instances.
        /// </summary>
        protected override string GetAssemblyName()
        {
            return AssemblyName;
        }

        protected override string GetAdapterTypeName()
        {
            return AdapterTypeName;
        }

        protected override string GetCommandTypeName()
        {
            return CommandTypeName;
        }

        protected override string GetConnectionTypeName()
        {
            return ConnectionTypeName;
        }

        protected override string GetParametersTypeName()
        {
            return ParametersTypeName;
        }
	}
}
