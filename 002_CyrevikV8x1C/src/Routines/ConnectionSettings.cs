namespace Cyrevik.V8x1C.Routines
{
	/// <summary>
	/// Настройки подключения к информационной базе.
	/// </summary>
	public class ConnectionSettings
	{
		private ConnectionType connectionType = ConnectionType.File;
		private string file = string.Empty;
		private string server = string.Empty;
		private string baseName = string.Empty;
		private string userName = string.Empty;
		private string password = string.Empty;

		/// <summary>
		/// Вариант размещения базы.
		/// </summary>
		public ConnectionType ConnectionType
		{
			get { return connectionType; }
			set { connectionType = value; }
		}

		/// <summary>
		/// Путь к файловой базе.
		/// </summary>
		public string File
		{
			get { return file; }
			set { file = value; }
		}

		/// <summary>
		/// Имя сервера 1С:Предприятия.
		/// </summary>
		public string Server
		{
			get { return server; }
			set { server = value; }
		}

		/// <summary>
		/// Имя базы на сервере.
		/// </summary>
		public string Base
		{
			get { return baseName; }
			set { baseName = value; }
		}

		/// <summary>
		/// Имя пользователя.
		/// </summary>
		public string UserName
		{
			get { return userName; }
			set { userName = value; }
		}

		/// <summary>
		/// Пароль пользователя.
		/// </summary>
		public string Password
		{
			get { return password; }
			set { password = value; }
		}
	}
}
