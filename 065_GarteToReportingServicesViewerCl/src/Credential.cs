namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <summary>
    /// Представляет учетные данные пользователя
    /// </summary>
    /// <remarks>
    /// При работе с отчетами, которые используют источники данных со встроенной защитой
    /// (например, Microsoft SQL Server), необходимо задавать учетные данные пользователя.
    /// </remarks>
    public class Credential
    {
        /// <summary>
        /// Имя источника данных.
        /// </summary>
        public string DataSourceName { get; set; }

        /// <summary>
        /// Имя пользователя.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Пароль.
        /// </summary>
        public string Password { get; set; }
    }
}
