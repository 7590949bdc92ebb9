using System.Collections.Generic;
using GarteTo.ReportingServices.Viewer.Client.ReportService;

namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <summary>
    /// Синглтон для работы с набором учетных данных для доступа к данным.
    /// </summary>
    /// <remarks>
    /// Этот класс используется для сохранения данных для доступа к источников данных, а так же получения этих данных для создания отчета класском ReportViewer.
    /// </remarks>
    public class CredentialsManager
    {
        private static CredentialsManager _instance;
        /// <summary>
        /// Keyed by data source name with the default comparer, so names are case-sensitive. A
        /// later entry for the same name replaces the earlier one.
        /// </summary>
        private Dictionary<string, ReportDataSourceCredential> _credentials = new Dictionary<string, ReportDataSourceCredential>();

        private CredentialsManager() { }

        /// <summary>
        /// Единственный экземпляр класса.
        /// </summary>
        public static CredentialsManager Instance
        {
            get
            {
                // Created lazily on first access and kept for the rest of the application's life.
                if (_instance == null)
                    _instance = new CredentialsManager();

                return _instance;
            }
        }

        /// <summary>
        /// Добавляет данные для доступа к источнику данных.
        /// </summary>
        /// <param name="credential">Данные для доступа к источнику.</param>
        public void AddCredential(ReportDataSourceCredential credential)
        {
            // Null credentials and credentials without a data source name are ignored silently.
            // The passed instance itself is stored, so later changes to it are visible through
            // GetCredential.
            if (credential == null || string.IsNullOrEmpty(credential.DataSourceName))
                return;
            _credentials[credential.DataSourceName] = credential;
        }

        /// <summary>
        /// Добавляет данные для доступа к источнику данных.
        /// </summary>
        /// <param name="dataSourceName">Имя источника данных.</param>
        /// <param name="userName">Имя пользователя для доступа к источнику.</param>
        /// <param name="password">Пароль пользователя.</param>
        public void AddCredential(string dataSourceName, string userName, string password)
        {
            if (string.IsNullOrEmpty(dataSourceName))
                return;
            // Always stores a new object, even if a credential for this name already exists.
            _credentials[dataSourceName] = new ReportDataSourceCredential { DataSourceName = dataSourceName, UserName = userName, Password = password };
        }

        /// <summary>
        /// Возвращает данные для доступа к источника данных по его имени.
        /// </summary>
        /// <param name="dataSourceName">Имя источника данных.</param>
        /// <returns>Если есть информация о доступе к источнику данных в менеджере, то вернет её, в ином случае null.</returns>
        public ReportDataSourceCredential GetCredential(string dataSourceName)
        {
            ReportDataSourceCredential cred;
            // A null name makes TryGetValue throw ArgumentNullException. An unknown name returns
            // null.
            if (_credentials.TryGetValue(dataSourceName, out cred))
                return cred;
            return null;
        }
    }
}
