using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing.Design;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Utilities;
using GarteTo.Reporting.Data.Design;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// A data source over a database whose ADO.NET provider is loaded by name when the data is read,
	/// so that the program needs the provider's assembly only where such a source is used. A
	/// subclass names the provider's assembly and its adapter, command, connection and parameter
	/// types.
	/// </summary>
	public abstract class DynamicExternalDataSource : ParametrizedDataSource
	{
		private string connectionString = string.Empty;
		private string sqlText = string.Empty;
		private DynamicExternalDataSourceSerttings settings;

		/// <summary>
		/// Gets or sets the connection string handed to the provider's connection.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[Category("Data")]
		[Editor(typeof(ConnectionStringEditor), typeof(UITypeEditor))]
		[LocalizableDescription("Reporting.Descriptions", "DynamicExternalDataSource.ConnectionString", "The connection string of the database.")]
		public string ConnectionString
		{
			get { return connectionString; }
			set { connectionString = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the query; parameters stand in it after the start character the type's
		/// <see cref="SqlParametersSettingsAttribute"/> gives.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[Category("Data")]
		[LocalizableDescription("Reporting.Descriptions", "DynamicExternalDataSource.SqlText", "The query that selects the data.")]
		public string SqlText
		{
			get { return sqlText; }
			set { sqlText = value == null ? string.Empty : value; }
		}

		protected abstract string GetAssemblyName();

		protected abstract string GetAdapterTypeName();

		protected abstract string GetCommandTypeName();

		protected abstract string GetConnectionTypeName();

		protected abstract string GetParametersTypeName();

		private DynamicExternalDataSourceSerttings Settings
		{
			get
			{
				if (settings == null)
				{
					settings = new DynamicExternalDataSourceSerttings();
					settings.AssemblyName = GetAssemblyName();
					settings.AdapterTypeName = GetAdapterTypeName();
					settings.CommandTypeName = GetCommandTypeName();
					settings.ConnectionTypeName = GetConnectionTypeName();
					settings.ParametersTypeName = GetParametersTypeName();
				}
				return settings;
			}
		}

		private object CreateInstance(string typeName)
		{
			return Activator.CreateInstance(AssemblyReflectionHelper.Create(Settings.AssemblyName).GetTypeFromAssembly(typeName));
		}

		/// <summary>
		/// Creates a connection of the provider; a missing provider assembly throws.
		/// </summary>
		public DbConnection CreateConnection()
		{
			return (DbConnection)CreateInstance(Settings.ConnectionTypeName);
		}

		/// <summary>
		/// Runs the query with the parameters (after <see cref="ParametrizedDataSource.Prepare"/>) and
		/// gives a navigator over the rows it returns.
		/// </summary>
		public override DataNavigator GetDataNavigator()
		{
			DataTable table = new DataTable(Name);
			using (DbConnection connection = CreateConnection())
			{
				connection.ConnectionString = connectionString;
				DbCommand command = (DbCommand)CreateInstance(Settings.CommandTypeName);
				command.Connection = connection;
				command.CommandText = sqlText;
				foreach (Parameter parameter in PrepareParameters())
				{
					DbParameter dbParameter = (DbParameter)CreateInstance(Settings.ParametersTypeName);
					dbParameter.ParameterName = parameter.Name;
					dbParameter.Value = parameter.Value == null ? DBNull.Value : parameter.Value;
					command.Parameters.Add(dbParameter);
				}
				DbDataAdapter adapter = (DbDataAdapter)CreateInstance(Settings.AdapterTypeName);
				adapter.SelectCommand = command;
				adapter.Fill(table);
			}
			return new DataTableDataNavigator(table.DefaultView);
		}
	}
}
