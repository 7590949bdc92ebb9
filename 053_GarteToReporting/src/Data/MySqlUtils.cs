using System;
using System.Data;
using System.Data.Common;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Utilities;

namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// The MySQL client (MySql.Data) seen through reflection, for the MySQL data source and its
	/// connection form.
	/// </summary>
	internal static class MySqlUtils
	{
		public const string ConnectionStringBuilderTypeName = "MySql.Data.MySqlClient.MySqlConnectionStringBuilder";

		public static bool CheckMySqlClientAccessible()
		{
			return AssemblyReflectionHelper.Create(MySQLDataSource.AssemblyName).Load();
		}

		/// <summary>
		/// Creates the client's connection string builder; a missing client throws.
		/// </summary>
		public static DbConnectionStringBuilder CreateConnectionStringBuilder()
		{
			Type type = AssemblyReflectionHelper.Create(MySQLDataSource.AssemblyName).GetTypeFromAssembly(ConnectionStringBuilderTypeName);
			return (DbConnectionStringBuilder)Activator.CreateInstance(type);
		}

		internal class AccessibilityManager : IAccessibilityManager
		{
			public bool IsAccessible()
			{
				return CheckMySqlClientAccessible();
			}
		}

		/// <summary>
		/// Returns an empty string when the connection opens, otherwise a message to show the user.
		/// </summary>
		public static string TestConnectionString(string connectionString)
		{
			try
			{
				using (DbConnection connection = new MySQLDataSource().CreateConnection())
				{
					connection.ConnectionString = connectionString;
					connection.Open();
					if (connection.State == ConnectionState.Open)
						return string.Empty;
					return Language.CurrentLanguage.GetString("Common.Strings", "ConnectionWasNotEstablished", "Connection was not established.");
				}
			}
			catch (Exception exception)
			{
				return exception.Message;
			}
		}
	}
}
