using System.Collections.Generic;
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// Represents the report data source credential collection.
    /// </summary>
    public class CredentialsManager
    {
        private static CredentialsManager _instance;
        /// <summary>
        /// Keys use the default string comparer, so names are matched case-sensitively and "Sales"
        /// and "sales" are separate entries.
        /// </summary>
        private Dictionary<string, ReportDataSourceCredential> _credentials = new Dictionary<string, ReportDataSourceCredential>();

        /// <summary>
        /// Private so every caller shares the one collection through Instance.
        /// </summary>
        private CredentialsManager() { }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static CredentialsManager Instance
        {
            get 
            {
                if (_instance == null)
                {
                    _instance = new CredentialsManager();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Adds the specified credential to the collection.
        /// </summary>
        /// <param name="credential">Credential to add.</param>
        public void AddCredential(ReportDataSourceCredential credential)
        {
            // A credential with no data source name could never be looked up, so it is dropped
            // without error.
            if (credential == null || string.IsNullOrEmpty(credential.DataSourceName))
            {
                return;
            }

            // The indexer overwrites an existing entry with the same name instead of throwing as
            // Add would.
            _credentials[credential.DataSourceName] = credential;
        }

        /// <summary>
        /// Adds the specified credential to the collection.
        /// </summary>
        /// <param name="dataSourceName">Name of the data source.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">Password.</param>
        public void AddCredential(string dataSourceName, string userName, string password)
        {
            if (string.IsNullOrEmpty(dataSourceName))
            {
                return;
            }

            _credentials[dataSourceName] = new ReportDataSourceCredential { 
                DataSourceName = dataSourceName,
                UserName = userName,
                Password = password };
        }

        /// <summary>
        /// Gets the credential.
        /// </summary>
        /// <param name="dataSourceName">Name of the data source.</param>
        /// <returns>The credential, or null if none is stored for the data source.</returns>
        public ReportDataSourceCredential GetCredential(string dataSourceName)
        {
            ReportDataSourceCredential value;

            // A null dataSourceName makes TryGetValue throw ArgumentNullException rather than
            // return null.
            if (_credentials.TryGetValue(dataSourceName, out value))
            {
                return value;
            }

            return null;
        }
    }
}
