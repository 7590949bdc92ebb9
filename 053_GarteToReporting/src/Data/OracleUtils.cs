/*
 * Probes for an Oracle ADO.NET provider, preferring the Oracle.DataAccess assembly and falling
 * back to System.Data.OracleClient, and builds a connection string builder from whichever one
 * loads. The nested AccessibilityManager reports whether either provider is present.
 * TestConnectionString opens a connection through OracleDataSource to check a connection string,
 * returning an empty string on success or a message otherwise.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Reflection;
using GarteTo.Framework;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Utilities;

namespace GarteTo.Reporting.Data
{
	internal static class OracleUtils
	{
		public const string OracleAssemblyName = "Oracle.DataAccess";
		public const string MicrosoftAssemblyName = "System.Data.OracleClient";

		public const string MicrosoftConnectionStringBuilderTypeName = "System.Data.OracleClient.OracleConnectionStringBuilder";
		public const string OracleConnectionStringBuilderTypeName = "Oracle.DataAccess.Client.OracleConnectionStringBuilder";

		public static bool CheckAnyOracleClientAccessible()
		{
			// Short-circuits, so the Microsoft client is probed only when the Oracle assembly
			// fails to load.
			return CheckOriginalOracleClientAccessible() || CheckMicrosoftOracleClientAccessible();
		}

		private static bool CheckMicrosoftOracleClientAccessible()
		{
			var helper = AssemblyReflectionHelper.Create(MicrosoftAssemblyName);
			return helper.Load();
		}

		public static bool CheckOriginalOracleClientAccessible()
		{
			var helper = AssemblyReflectionHelper.Create(OracleAssemblyName);
			return helper.Load();
		}

		public static DbConnectionStringBuilder CreateConnectionStringBuilder()
		{
			var assembly = AssemblyReflectionHelper.Create(OracleAssemblyName);
			if (assembly.Load())
				return CreateInstance<DbConnectionStringBuilder>(assembly, OracleConnectionStringBuilderTypeName);

			assembly = AssemblyReflectionHelper.Create(MicrosoftAssemblyName);
			assembly.Load();
			return CreateInstance<DbConnectionStringBuilder>(assembly, MicrosoftConnectionStringBuilderTypeName);
		}

		private static T CreateInstance<T>(AssemblyReflectionHelper helper, string name) where T : class
		{
			try
			{
				// The as cast yields null if the created object is not a T.
				return Activator.CreateInstance(helper.GetTypeFromAssembly(name)) as T;
			}
			catch (TargetInvocationException exception)
			{
				// Unwraps a failure in the type's static initializer, so the caller sees the
				// exception thrown there rather than the TargetInvocationException and
				// TypeInitializationException that wrap it.
				if (exception.InnerException != null
					&& exception.InnerException is TypeInitializationException
					&& exception.InnerException.InnerException != null)
					throw exception.InnerException.InnerException;

				throw exception;
			}
		}

		internal class AccessibilityManager : IAccessibilityManager
		{
			#region IAccessibilityManager Members

			public bool IsAccessible()
			{
				return CheckAnyOracleClientAccessible();
			}

			#endregion IAccessibilityManager Members
		}

		public static string TestConnectionString(string connectionString)
		{
			try
			{
				OracleDataSource ods = new OracleDataSource();
				using (DbConnection connection = ods.CreateConnection())
				{
					connection.ConnectionString = connectionString;
					connection.Open();
					// An empty string means success; any other result, including exception text
					// from the catch below, is a message for the user.
					if (connection.State == ConnectionState.Open)
						return string.Empty;

					return Language.CurrentLanguage.GetString("Common.Strings", "ConnectionWasNotEstablished", 
						"Connection was not established.");
				}
			}
			catch (Exception exception)
			{
				return exception.Message;
			}
		}
	}
}
