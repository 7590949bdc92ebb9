#if SILVERLIGHT
namespace GarteTo.ReportingServices.Viewer.Client
#else
namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
    /// <summary>
    /// Класс для описания данных авторизации на источники данных. 
    /// </summary>
    public class Credential
    {
        /// <summary>Имя источника данных</summary>
        public string DataSourceName { get; set; }
        /// <summary>Имя пользователя</summary>
        public string UserName { get; set; }
        /// <summary>Пароль</summary>
        public string Password { get; set; }
    }
}
