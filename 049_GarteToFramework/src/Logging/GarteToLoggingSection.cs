using System.Configuration;

namespace GarteTo.Framework.Logging
{
	/// <summary>
	/// Read by Logger under the name "GarteToLogging". When that section is missing, Logger builds
	/// one in code, and every element then takes its declared defaults.
	/// </summary>
	public class GarteToLoggingSection : ConfigurationSection
	{
		/// <summary>
		/// Инициализирует экземпляр класса GarteToLoggingSection с значениями по умолчанию. 
		/// Значения представлены в следующей таблице:
		/// Свойство        Значение
		/// <see cref="Custom"/> new CustomElement()
		/// <see cref="File"/> new FileElement()
		/// <see cref="Settings"/> new SettingsElement (начальное значение <see cref="LogMode.Trace"/>)
		/// <see cref="Logging.System"/> new SystemElement()
		/// </summary>
		public GarteToLoggingSection()
		{
		}

		/// <summary>
		/// Получает или задает элемент <see cref="SettingsElement"/>, являющийся удобным способом обращения к разделу Settings
		/// конфигурационного файла.
		/// </summary>
		/// <value>Элемент <see cref="SettingsElement"/>.</value>
		[ConfigurationProperty("Settings", IsRequired = true)]
		public SettingsElement Settings
		{
			// Required in the file. Its LogMode decides which logger Logger creates and its Level
			// filters messages.
			get { return (SettingsElement)this["Settings"]; }
			set { this["Settings"] = value; }
		}

		/// <summary>
		/// Получает или задает элемент <see cref="FileElement"/>, являющийся удобным способом обращения к разделу File
		/// конфигурационного файла.
		/// </summary>
		/// <value>Элемент <see cref="FileElement"/>.</value>
		[ConfigurationProperty("File", IsRequired = false)]
		public FileElement File
		{
			// Read only by FileLogger.
			get { return (FileElement)this["File"]; }
			set { this["File"] = value; }
		}

		/// <summary>
		/// Получает или задает элемент <see cref="CustomElement"/>, являющийся удобным способом обращения к разделу Custom
		/// конфигурационного файла.
		/// </summary>
		/// <value>Элемент <see cref="CustomElement"/>.</value>
		[ConfigurationProperty("Custom", IsRequired = false)]
		public CustomElement Custom
		{
			// Read only when LogMode is Custom.
			get { return (CustomElement)this["Custom"]; }
			set { this["Custom"] = value; }
		}
		
		/// <summary>
		/// Получает или задает элемент <see cref="SystemElement"/>,являющийся удобным способом обращения к разделу System
		/// конфигурационного файла.
		/// </summary>
		/// <value>Элемент <see cref="SystemElement"/>.</value>
		[ConfigurationProperty("System", IsRequired = false)]
		public SystemElement System
		{
			// Inside this class the name System refers to this property rather than the namespace,
			// hence the Logging.System reference above.
			get { return (SystemElement)this["System"]; }
			set { this["System"] = value; }
		}
	}
}
