/*
 * Keeps one shared, process-wide store of data source credentials, keyed by data source name.
 * Credentials are added either as ready objects or built from a name, user name and password.
 * Adding a credential for a name that is already stored replaces the earlier one. Lookups return
 * null for unknown names.
 */
using System;
using System.Collections.Generic;

namespace GarteTo.WinRT.Viewer.Model
{
    public class CredentialsManager
    {
        private Dictionary<String, ReportDataSourceCredential> _credentials;
        
        private static CredentialsManager _instance;
        
        private CredentialsManager()
        {
            _credentials = new Dictionary<String, ReportDataSourceCredential>();
        }
        
        /// <summary>
        /// Builds the single instance on the first read and returns that same object on every later
        /// read. The private constructor means no other instance can be made.
        /// </summary>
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

        public void AddCredential(ReportDataSourceCredential credential)
        {
            // A null credential or one with a null or empty name is ignored, so no entry is ever
            // stored under an empty key.
            if (credential == null || String.IsNullOrEmpty(credential.DataSourceName))
                return;
            
            _credentials[credential.DataSourceName] = credential;
        }

        public void AddCredential(String dataSourceName, String userName, String password)
        {
            if (String.IsNullOrEmpty(dataSourceName))
                return;
            
            _credentials[dataSourceName] = new ReportDataSourceCredential()
            {
                DataSourceName = dataSourceName,
                UserName = userName,
                Password = password
            };
        }

        public ReportDataSourceCredential GetCredential(String dataSourceName)
        {
            ReportDataSourceCredential item;
            // A name with no entry returns null rather than throwing. A null name, however, makes
            // TryGetValue throw ArgumentNullException.
            if (_credentials.TryGetValue(dataSourceName, out item))
            {
                return item;
            }

            return null;
        }
    }
}
