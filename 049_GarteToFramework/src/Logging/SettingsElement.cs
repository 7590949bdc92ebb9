using System.Configuration;

namespace GarteTo.Framework.Logging
{
	/// <summary>
	/// Общие настройки журнала.
	/// </summary>
	public class SettingsElement : ConfigurationElement
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса SettingsElement, задавая значения свойств по умолчанию.
		/// Значения представлены в следующей таблице:
		/// Свойство        Значение
		/// <see cref="LogMode"/> <see cref="GarteTo.Framework.Logging.LogMode.Trace"/>
		/// <see cref="Level"/> LogLevel.Warning
		/// <see cref="ThrowLoggingExceptions"/> false
		/// </summary>
		public SettingsElement()
		{
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса SettingsElement, задавая способ замеси сообщений в журнал.
		/// </summary>
		/// <param name="logmode">Способ замеси сообщений в журнал.</param>
		public SettingsElement(LogMode logmode)
		{
			this.LogMode = logmode;
		}

		/// <summary>
		/// Получает или задает способ записи сообщений в журнал.
		/// </summary>
		/// <value>Способ записи.</value>
		[ConfigurationProperty("logmode",
			DefaultValue = LogMode.Trace, IsRequired = true)]
		public LogMode LogMode
		{
			// Required in the file. The Trace default applies to elements built in code, including
			// the one in a section created when the file has none.
			get { return (LogMode)this["logmode"]; }
			set { this["logmode"] = value; }
		}

		/// <summary>
		/// Получает или задает уровень регистрирования.
		/// </summary>
		/// <value>Уровень регистрирования.</value>
		[ConfigurationProperty("level",
			DefaultValue = LogLevel.Warning, IsRequired = false)]
		public LogLevel Level
		{
			// Compared by numeric value in Logger.SupportsLevel. With no attribute the filter is
			// Warning.
			get { return (LogLevel)this["level"]; }
			set { this["level"] = value; }
		}

		/// <summary>
		/// Получает или задает значение, указывающее на необходимость генерации исключения, когда
		/// не удается записать в журнал. 
		/// </summary>
		[ConfigurationProperty("throwloggingexceptions",
			DefaultValue = false, IsRequired = false)]
		public bool ThrowLoggingExceptions
		{
			// When false, Logger discards every exception raised while logging. When true, each
			// one is rethrown wrapped in CannotAppendLog.
			get { return (bool)this["throwloggingexceptions"]; }
			set { this["throwloggingexceptions"] = value; }
		}
	}
}
