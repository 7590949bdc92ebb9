using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Runtime.InteropServices;
using System.Text;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// The ODBC driver manager (odbc32; unixODBC's libodbc under Mono) for the ODBC connection
	/// form: the data source names, the driver's own connection dialog and a connection test.
	/// </summary>
	internal static class ODBCSystemUtils
	{
		private const short SQL_SUCCESS = 0;
		private const short SQL_SUCCESS_WITH_INFO = 1;
		private const short SQL_HANDLE_ENV = 1;
		private const short SQL_HANDLE_DBC = 2;
		private const int SQL_ATTR_ODBC_VERSION = 200;
		private const ushort SQL_FETCH_NEXT = 1;
		private const ushort SQL_DRIVER_COMPLETE = 1;

		[DllImport("odbc32.dll")]
		private static extern short SQLAllocHandle(short handleType, IntPtr inputHandle, out IntPtr outputHandle);

		[DllImport("odbc32.dll")]
		private static extern short SQLFreeHandle(short handleType, IntPtr handle);

		[DllImport("odbc32.dll")]
		private static extern short SQLSetEnvAttr(IntPtr environment, int attribute, IntPtr value, int length);

		[DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
		private static extern short SQLDataSources(IntPtr environment, ushort direction, StringBuilder name, short nameLength,
			out short nameLengthOut, StringBuilder description, short descriptionLength, out short descriptionLengthOut);

		[DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
		private static extern short SQLDriverConnect(IntPtr connection, IntPtr window, string inConnectionString, short inLength,
			StringBuilder outConnectionString, short outLength, out short outLengthOut, ushort completion);

		[DllImport("odbc32.dll")]
		private static extern short SQLDisconnect(IntPtr connection);

		private static bool Succeeded(short result)
		{
			return result == SQL_SUCCESS || result == SQL_SUCCESS_WITH_INFO;
		}

		private static IntPtr AllocEnvironment()
		{
			IntPtr environment;
			if (!Succeeded(SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, out environment)))
				return IntPtr.Zero;
			SQLSetEnvAttr(environment, SQL_ATTR_ODBC_VERSION, (IntPtr)3, 0);
			return environment;
		}

		/// <summary>
		/// Gets the user and system data source names; where the driver manager is missing, none.
		/// </summary>
		public static List<string> GetDataSourcesNames()
		{
			List<string> result = new List<string>();
			try
			{
				IntPtr environment = AllocEnvironment();
				if (environment == IntPtr.Zero)
					return result;
				StringBuilder name = new StringBuilder(256);
				StringBuilder description = new StringBuilder(256);
				short nameLength, descriptionLength;
				while (Succeeded(SQLDataSources(environment, SQL_FETCH_NEXT, name, (short)name.Capacity, out nameLength, description, (short)description.Capacity, out descriptionLength)))
					result.Add(name.ToString());
				SQLFreeHandle(SQL_HANDLE_ENV, environment);
			}
			catch (DllNotFoundException)
			{
			}
			result.Sort();
			return result;
		}

		/// <summary>
		/// Lets the driver complete the connection string with its own dialog, owned by the window;
		/// where that fails the string comes back unchanged.
		/// </summary>
		public static string EditConnectionString(IntPtr window, string connectionString)
		{
			try
			{
				IntPtr environment = AllocEnvironment();
				IntPtr connection;
				if (environment == IntPtr.Zero || !Succeeded(SQLAllocHandle(SQL_HANDLE_DBC, environment, out connection)))
					return connectionString;
				StringBuilder completed = new StringBuilder(1024);
				short length;
				bool connected = Succeeded(SQLDriverConnect(connection, window, connectionString, (short)connectionString.Length, completed, (short)completed.Capacity, out length, SQL_DRIVER_COMPLETE));
				if (connected)
					SQLDisconnect(connection);
				SQLFreeHandle(SQL_HANDLE_DBC, connection);
				SQLFreeHandle(SQL_HANDLE_ENV, environment);
				return connected ? completed.ToString() : connectionString;
			}
			catch (DllNotFoundException)
			{
				return connectionString;
			}
		}

		/// <summary>
		/// Returns an empty string when the connection opens, otherwise a message to show the user.
		/// </summary>
		public static string TestConnectionString(string connectionString)
		{
			try
			{
				using (OdbcConnection connection = new OdbcConnection(connectionString))
				{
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
