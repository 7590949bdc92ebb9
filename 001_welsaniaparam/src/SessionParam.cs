using System.Xml;

namespace welsania.param
{
	/// <summary>
	/// Сессионный параметр
	/// </summary>
	public class SessionParam : Parameter
	{
		#region Constants

		/// <summary>
		/// Строковая константа - название корневого тега
		/// </summary>
		public const string ELEMENT_Root = "session";
		/// <summary>
		/// Строковая константа - название тега с тикетом
		/// </summary>
		public const string ELEMENT_Ticket = "ticket";
		/// <summary>
		/// Строковая константа - название тега с логином
		/// </summary>
		public const string ELEMENT_Username = "username";
		/// <summary>
		/// Строковая константа - название тега с паролем
		/// </summary>
		public const string ELEMENT_Password = "password";
		/// <summary>
		/// Строковая константа - название тега с приложением-владельцем сессии
		/// </summary>
		public const string ELEMENT_Application = "application";
		/// <summary>
		/// Строковая константа - название тега с именем рабочей станции-владельца сессии
		/// </summary>
		public const string ELEMENT_Host = "host";
		/// <summary>
		/// Строковая константа - название тега с MAC-адресом рабочей станции-владельца сессии
		/// </summary>
		public const string ELEMENT_MAC = "mac";
		/// <summary>
		/// Строковая константа - название тега с IP-адресом рабочей станции-владельца сессии
		/// </summary>
		public const string ELEMENT_IP = "ip";
        /// <summary>
        /// Строковая константа - название тега c URL обработки (запроса) параметра
        /// </summary>
        public const string ELEMENT_UrlExec = "exec_url";
        /// <summary>
        /// Строковая константа - название тега c URL завершения сессии
        /// </summary>
        public const string ELEMENT_UrlLogoff = "logoff_url";

		#endregion Constants

		#region Members

		private string username;
		private string password;   
		/// <summary>
		/// Starts as empty rather than null, so the ticket element is written even before a ticket
		/// is assigned.
		/// </summary>
		private string ticket = "";
		private string application;
		private string host;
		private string mac;
		private string ip;
        private string url_exec = null;
        private string url_logoff = null;

		#endregion Members

		#region Constructors

		/// <summary>
		/// Конструктор класса
		/// </summary>
		public SessionParam() : base(ELEMENT_Root) {}
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="username">Имя пользователя</param>
        /// <param name="password">Пароль пользователя</param>
        public SessionParam(string username, string password) : this()
        {
            this.username = username;
            this.password = password;
        }

		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Тикет сессии
		/// </summary>
		public string Ticket
		{
			get {return ticket;}
			set {ticket = value;}
		}
		/// <summary>
		/// Имя пользователя
		/// </summary>
		/// <remarks>Используется при создании новой сессии</remarks>
		public string UserName
		{
			get {return username;}
			set {username = value;}
		}
        /// <summary>
        /// URL обработки (запроса) параметра вида (host : port\path...)
        /// </summary>
        /// <remarks>Используется адаптером для доступа к параметру через сервис-посредник</remarks>
        public string UrlExec
        {
            get { return url_exec; }
            set { url_exec = value; }
        }
        /// <summary>
        /// URL завершения сессии вида (host : port\path...)
        /// </summary>
        public string UrlLogoff
        {
            get { return url_logoff; }
            set { url_logoff = value; }
        }
		/// <summary>
		/// Имя приложения-владельца сессии
		/// </summary>
		public string Application
		{
			get {return application;}
			set {application = value;}
		}
		/// <summary>
		/// Имя рабочей станции-владельца сессии
		/// </summary>
		public string Host
		{
			get {return host;}
			set {host = value;}
		}
		/// <summary>
		/// MAC-адрес рабочей станции-владельца сессии
		/// </summary>
		public string MAC
		{
			get {return mac;}
			set {mac = value;}
		}
		/// <summary>
		/// IP-адрес рабочей станции-владельца сессии
		/// </summary>
		public string IP
		{
			get {return ip;}
			set {ip = value;}
		}

		#endregion Public Properties

		#region Xml Methods

		/// <summary>
		/// Загрузка объекта из XML-потока чтения
		/// </summary>
		public override void Read(XmlReader reader)
		{
			 // Only the ticket and the two URLs are read back; user name, password, application,
			 // host, MAC and IP are written but never restored by Read.
			 if (!IsStartElement(reader))
				return;

			while (reader.Read() && !IsEndElement(reader))
			{
				// Empty elements are skipped, so an empty ticket tag keeps the current ticket
				// value.
				if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
				{
					switch(reader.Name)
					{
						case ELEMENT_Ticket:
							ticket = reader.ReadString();
							break;
                        case ELEMENT_UrlExec:
                            url_exec = reader.ReadString();
                            break;
                        case ELEMENT_UrlLogoff:
                            url_logoff = reader.ReadString();
                            break;
	    			}
				}
			}
		}

		/// <summary>
		/// Сохранение объекта в XML-потоке записи
		/// </summary>
		public override void Write(XmlWriter writer)
		{
			writer.WriteStartElement(ELEMENT_Root);
			WriteNotNullElementString(writer, ELEMENT_Ticket, ticket);
			WriteNotNullElementString(writer, ELEMENT_Username, username);
			// The password is stored in the output as plain element text.
			WriteNotNullElementString(writer, ELEMENT_Password, password);
			WriteNotNullElementString(writer, ELEMENT_Application, application);
			WriteNotNullElementString(writer, ELEMENT_Host, host);
			WriteNotNullElementString(writer, ELEMENT_MAC, mac);
			WriteNotNullElementString(writer, ELEMENT_IP, ip);
			writer.WriteEndElement();
		}

		#endregion Xml Methods
	}
}
