/*
 * Helpers for working with SQL Server: finding visible server instances, listing the databases on
 * a server and testing whether a connection string opens. The two connection-based methods catch
 * every exception, so callers get an empty list or an error message instead of an exception.
 */
using System;
using System.Text;
using System.Data.Sql;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Data
{
    internal static class SqlServerUtils
    {
        #region PUBLIC STATIC FUNCTIONS

        /// <summary>
        /// Each row from the instance enumerator becomes "Server" or "Server\Instance" when an
        /// instance name is present. For example, the server DB1 with instance SQLEXPRESS gives
        /// "DB1\SQLEXPRESS". Returns an empty list when no servers are found.
        /// </summary>
        public static List<string> GetListOfServers()
        {
            List<string> result = new List<string>();

            DataTable servers = SqlDataSourceEnumerator.Instance.GetDataSources();
            for (int i = 0; i < servers.Rows.Count; i++)
            {
                result.Add(servers.Rows[i]["ServerName"].ToString());

                string instanceName = servers.Rows[i]["InstanceName"].ToString();
                if(!string.IsNullOrEmpty(instanceName))
                {
                    // Runs before the sort, so the last element is still the entry just added.
                    result[result.Count - 1] = string.Format("{0}\\{1}", result[result.Count - 1], instanceName);                
                }
                // Sorting inside the loop still leaves the final list in alphabetical order.
                result.Sort();
            }
            return result;
        }

        public static List<string> GetListOfDatabases(string connectionString)
        {
            List<string> result = new List<string>();
            result.Clear();

            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    // The query reads database names from master..sysdatabases.
                    connection.Open();
                    SqlCommand commandGetDatabase = new SqlCommand("SELECT name FROM master..sysdatabases", connection);
                    SqlDataReader readerDatabases = commandGetDatabase.ExecuteReader();

                    while (readerDatabases.Read())
                    {
                        result.Add(readerDatabases[0].ToString());
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including a partial read, gives an empty list, so callers cannot
                // tell a failure apart from a server with no databases.
                result.Clear();
            }

            return result;
        }

        /// <summary>
        /// Returns an empty string when the connection opens; otherwise it returns localized text
        /// or the exception message.
        /// </summary>
        public static string TestConnectionString(string connectionString)
        {
            string result = string.Empty;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    result = (connection.State == ConnectionState.Open) ? string.Empty : Language.CurrentLanguage.GetString("Common.Strings", "ConnectionWasNotEstablished", "Connection was not established.");
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }

            return result;
        }        
        #endregion
    }
}
