using System;
using System.Configuration;
using System.Reflection;
using System.Diagnostics;

namespace GarteTo.Framework.Logging
{
	/// <summary>
	/// Определяет методы записи сообщений в журнал.
	/// </summary>
	public abstract class Logger
	{
		/// <summary>
		/// Записывает фатальную ошибку в лог.
		/// </summary>
		/// <param name="text">Текст сообщения.</param>
		public abstract void WriteFatalMsg(string text);

		/// <summary>
		/// Записывает ошибку в лог.
		/// </summary>
		/// <param name="text">Текст сообщения.</param>
		public abstract void WriteErrorMsg(string text);

		/// <summary>
		/// Записывает предупреждение в лог.
		/// </summary>
		/// <param name="text">Текст сообщения.</param>
		public abstract void WriteWarningMsg(string text);

		/// <summary>
		/// Записывает информационное сообщение в лог.
		/// </summary>
		/// <param name="text">Текст сообщения.</param>
		public abstract void WriteInfoMsg(string text);

		/// <summary>
		/// Записывает отладочное сообщение в лог.
		/// </summary>
		/// <param name="text">Текст сообщения.</param>
		public abstract void WriteDebugMsg(string text);

		/// <summary>
		/// Filled only on the instance built by CreateLogger.
		/// </summary>
		private GarteToLoggingSection loggerSettings;
		/// <summary>
		/// Получает настройки для данного регистратора.
		/// </summary>
		/// <value>Настройки.</value>
		protected GarteToLoggingSection LoggerSettings
		{
			get
			{
				// Makes sure the shared logger and its settings exist before the settings are
				// returned.
				if (Logger.logger == null) Logger.CreateLogger();
				return loggerSettings;
			}
		}


		/// <summary>
		/// Volatile, so a thread that sees a non-null logger also sees the settings attached before
		/// it was published.
		/// </summary>
		private static volatile Logger logger;
		private static readonly object createLock = new object();

		/// <summary>
		/// Возвращает экземпляр регистратора.
		/// </summary>
		/// <value>Экземпляр регистратора.</value>
		private static Logger Instance
		{
			get
			{
				if (Logger.logger == null) Logger.CreateLogger();
				return Logger.logger;
			}
		}

		/// <summary>
		/// A message passes when its level value is at or below the configured value.
		/// </summary>
		private bool SupportsLevel(LogLevel level)
		{
			return level <= this.loggerSettings.Settings.Level;
		}

		private static GarteToLoggingSection LoadSettings()
		{
			// Without the section, the defaults apply: Trace mode, Warning level and no rethrowing
			// of logging failures.
			var settings = (GarteToLoggingSection)ConfigurationManager.GetSection("GarteToLogging");
			if (settings == null)
				settings = new GarteToLoggingSection();

			return settings;
		}

		private static Logger CreateLogger(GarteToLoggingSection settings)
		{
			switch (settings.Settings.LogMode)
			{
				case LogMode.None:
					return new NullLogger();

				case LogMode.System:
					return new SystemLogger();

				case LogMode.File:
					return new FileLogger();

				case LogMode.Custom:
					// The only branch that throws here, wrapped as CannotCreateCustomLogger.
					return CreateCustomLogger(settings.Custom);

				case LogMode.Trace:
					return new TraceLogger();

				default:
					return null;
			}
		}

		private static Logger CreateCustomLogger(CustomElement customElement)
		{
			try
			{
				// A created type that does not derive from Logger yields null rather than an
				// exception.
				return Activator.CreateInstance(customElement.AssemblyName, customElement.TypeName).Unwrap() as Logger;
			}
			catch (Exception ex)
			{
				throw new CannotCreateCustomLogger(ex);
			}
		}

		private static void CreateLogger()
		{
			lock (createLock)
			{
				// Checked again inside the lock so a thread that waited does not replace a logger
				// another thread has just created.
				if (logger != null) return;
				var settings = Logger.LoadSettings();
				var created = Logger.CreateLogger(settings);
				// Settings are attached before the instance is published, so no reader finds the
				// logger without them.
				created.loggerSettings = settings;
				logger = created;
			}
		}

		private static void ProcessLoggingException(Exception exception)
		{
			// Before any logger exists, the settings are loaded again just to decide, since
			// creation itself may be what failed. Failures are discarded unless
			// ThrowLoggingExceptions is true.
			if ((Logger.logger != null && Logger.logger.LoggerSettings.Settings.ThrowLoggingExceptions) ||
				(Logger.logger == null && LoadSettings().Settings.ThrowLoggingExceptions))
				throw new CannotAppendLog(exception);
		}

		/// <summary>
		/// Записывает фатальную ошибку в лог.
		/// </summary>
		/// <param name="text">Текст сообщения.</param>
		public static void WriteFatal(string text)
		{
			try
			{
				// Any failure here, including failure to create the logger, goes to
				// ProcessLoggingException.
				if (Instance.SupportsLevel(LogLevel.Fatal))
					Instance.WriteFatalMsg(text);
			}
			catch (Exception ex)
			{
				ProcessLoggingException(ex);
			}
		}

		/// <summary>
		/// Записывает сообщение об ошибке в лог.
		/// </summary>
		/// <param name="text">Текст сообщения.</param>
		public static void WriteError(string text)
		{
			try
			{
				if (Instance.SupportsLevel(LogLevel.Error))
					Instance.WriteErrorMsg(text);
			}
			catch (Exception ex)
			{
				ProcessLoggingException(ex);
			}
		}

		/// <summary>
		/// Записывает предупреждение в лог.
		/// </summary>
		/// <param name="text">Текст сообщения.</param>
		public static void WriteWarning(string text)
		{
			try
			{
				if (Instance.SupportsLevel(LogLevel.Warning))
					Instance.WriteWarningMsg(text);
			}
			catch (Exception ex)
			{
				ProcessLoggingException(ex);
			}
		}

		/// <summary>
		/// Записывает информационное сообщение в лог.
		/// </summary>
		/// <param name="text">Текст сообщения.</param>
		public static void WriteInfo(string text)
		{
			try
			{
				if (Instance.SupportsLevel(LogLevel.Info))
					Instance.WriteInfoMsg(text);
			}
			catch (Exception ex)
			{
				ProcessLoggingException(ex);
			}
		}

		/// <summary>
		/// Записывает отладочное сообщение в лог.
		/// </summary>
		/// <param name="text">Текст сообщения.</param>
		public static void WriteDebug(string text)
		{
			try
			{
				if (Instance.SupportsLevel(LogLevel.Debug))
					Instance.WriteDebugMsg(text);
			}
			catch (Exception ex)
			{
				ProcessLoggingException(ex);
			}
		}

		static Logger() { }
		/// <summary>
		/// Protected, so instances come only from subclasses.
		/// </summary>
		protected Logger() { }
	}
}
