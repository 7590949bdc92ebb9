namespace GarteTo.ReportingServices.Viewer.Client
{
    using System.Collections.Generic;
    using GarteTo.ReportingServices.Viewer.Client.ReportService;

    /// <summary>
    /// Class designed to manage created DataSource credentials 
    /// </summary>
    public class CredentialsManager
    {
        #region Static
        /// <summary>
        /// Single shared instance, created on first access to Instance.
        /// </summary>
        private static CredentialsManager _instance;
        #endregion

        #region Declarations

        /// <summary>
        /// Container for created credentials
        /// </summary>
        private Dictionary<string, ReportDataSourceCredential> _credentials = new Dictionary<string, ReportDataSourceCredential>();

        #endregion

        #region Constructors

        private CredentialsManager()
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns instance of <see cref="CredentialsManager"/>.
        /// </summary>
        public static CredentialsManager Instance
        {
            get
            {
                // Created lazily with no locking.
                if (_instance == null)
                {
                    _instance = new CredentialsManager();
                }

                return _instance;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Registers new credential for specified <see cref="ReportDataSourceCredential.DataSourceName"/>.
        /// </summary>
        /// <param name="credential">
        /// New <see cref="ReportDataSourceCredential"/>
        /// </param>
        public void AddCredential(ReportDataSourceCredential credential) {
            // Credentials without a data source name are ignored, since the name is the key.
            if (credential == null || string.IsNullOrEmpty(credential.DataSourceName)) {
                return;
            }

            // Indexer assignment replaces an earlier credential with the same name instead of
            // throwing on a duplicate.
            _credentials[credential.DataSourceName] = credential;
        }

        /// <summary>
        /// An overloaded variant.
        /// Register new credential for specified <paramref name="dataSourceName"/> with User Name and Password.
        /// </summary>
        /// <param name="dataSourceName">
        /// Name of datasource.
        /// </param>
        /// <param name="userName">
        /// UserName for credential.
        /// </param>
        /// <param name="password">
        /// Password for credential.
        /// </param>
        public void AddCredential(string dataSourceName, string userName, string password)
        {
            // An empty or null name is ignored, as in the other overload.
            if (string.IsNullOrEmpty(dataSourceName))
            {
                return;
            }

            // A later add for the same name replaces this entry.
            _credentials[dataSourceName] = new ReportDataSourceCredential
                                               {
                                                   DataSourceName = dataSourceName,
                                                   UserName = userName,
                                                   Password = password
                                               };
        }

        /// <summary>
        /// Gets registered credential by <paramref name="dataSourceName"/>
        /// </summary>
        /// <param name="dataSourceName">
        /// Name of datasource for which need to return created credential.
        /// </param>
        /// <returns>
        /// If a credential for such <paramref name="dataSourceName"/> is exists returns it else returns null.
        /// </returns>
        public ReportDataSourceCredential GetCredential(string dataSourceName)
        {
            ReportDataSourceCredential credential;
            // Lookup is case-sensitive with the default comparer. A missing name returns null;
            // dataSourceName itself must not be null, or the dictionary throws
            // ArgumentNullException.
            if (_credentials.TryGetValue(dataSourceName, out credential))
            {
                return credential;
            }
            return null;
        }
        #endregion
    }
}
