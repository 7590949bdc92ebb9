using System.Configuration;

namespace GarteTo.Framework.Logging
{
	/// <summary>
	/// Элемент конфигурации регистратора, регистраирующего сообщения в журнале событий
	/// Microsoft Windows.
	/// </summary>
	public class SystemElement : ConfigurationElement
	{
		/// <summary>
		/// Инициализирует новый экземпляр с значениями "Application" и "GarteTo Components" для
		/// <see cref="LogName"/> и <see cref="Source"/> соответственно.
		/// </summary>
		public SystemElement()
		{
		}

		/// <summary>
		/// Инициализирует новый экзампляр указанными именем журнала событий и именем источника события.
		/// </summary>
		/// <param name="logname">Имя журнала событий.</param>
		/// <param name="source">Имя источника события.</param>
		public SystemElement(string logname, string source)
		{
			this.LogName = logname;
			this.Source = source;
		}

		/// <summary>
		/// Получает или задает имя журнала событий.
		/// </summary>
		/// <value>Журнал событий.</value>
		[ConfigurationProperty("logname", DefaultValue = "Application",
			IsRequired = false)]
		public string LogName
		{
			// Used only when SystemLogger first registers the source. An existing source keeps
			// writing to the log it was registered with.
			get { return (string)this["logname"]; }
			set { this["logname"] = value; }
		}

		/// <summary>
		/// Получает или задает имя источника события.
		/// </summary>
		/// <value>имя источника события.</value>
		[ConfigurationProperty("source", DefaultValue = "GarteTo Components",
			IsRequired = false)]
		public string Source
		{
			// SystemLogger checks this source on every write and registers it if missing.
			get { return (string)this["source"]; }
			set { this["source"] = value; }
		}
	}
}
