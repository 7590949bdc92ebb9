/*
 * Keeps one process-wide table of data source credentials, keyed by data source name; the single
 * instance is created on the first read of Instance.
 */
using System.Collections.Generic;
using GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class CredentialsManager
    {
        #region Singleton

        private static CredentialsManager _instance;

        public static CredentialsManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new CredentialsManager();
                return _instance;
            }
        }

        private CredentialsManager() { }

        #endregion

        private Dictionary<string, ReportDataSourceCredential> _credentials = new Dictionary<string, ReportDataSourceCredential>();

        public void AddCredential (ReportDataSourceCredential credential)
        {
            // Null credentials and credentials without a name are ignored; a second credential for
            // the same name replaces the first.
            if (credential == null || string.IsNullOrEmpty(credential.DataSourceName))
                return;
            _credentials[credential.DataSourceName] = credential;
        }

        public void AddCredential (string dataSourceName, string userName, string password)
        {
            if (string.IsNullOrEmpty(dataSourceName))
                return;
            // The same replacement rule applies here, and a null user name or password is stored
            // as given.
            _credentials[dataSourceName] = new ReportDataSourceCredential { DataSourceName = dataSourceName, UserName = userName, Password = password };
        }

        public ReportDataSourceCredential GetCredential (string dataSourceName)
        {
            ReportDataSourceCredential ret;
            // An unknown name gives null, while a null name makes TryGetValue throw
            // ArgumentNullException.
            if (_credentials.TryGetValue(dataSourceName, out ret))
                return ret;
            return null;
        }

    }
}
