using System.Diagnostics;

namespace GarteTo.Framework.Logging
{
	/// <summary>
	/// Регистратор, регистрирующий сообщения в журнале событий Microsoft Windows.
	/// </summary>
	internal class SystemLogger : Logger
	{
		/// <summary>
		/// The existence check runs before each entry. Registering a source usually needs
		/// administrative rights, and any failure reaches Logger like any other logging error.
		/// </summary>
		private void WriteMessage(EventLogEntryType level, string text)
		{
			if (!EventLog.SourceExists(LoggerSettings.System.Source))
				EventLog.CreateEventSource(LoggerSettings.System.Source, LoggerSettings.System.LogName);

			EventLog.WriteEntry(LoggerSettings.System.Source, text, level);
		}

		/// <summary>
		/// Заносит фатальную ошибку в историю событий
		/// указанного источника с указанным описанием.
		/// </summary>
		/// <param name="text">Текст сообщения для заноса в историю событий.</param>
		public override void WriteFatalMsg(string text)
		{
			// The event log has no fatal entry type, so Fatal is written as Error. Debug is
			// likewise written as Information.
			WriteMessage(EventLogEntryType.Error, text);
		}

		/// <summary>
		/// Заносит ошибку в историю событий
		/// указанного источника с указанным описанием.
		/// </summary>
		/// <param name="text">Текст сообщения для заноса в историю событий.</param>
		public override void WriteErrorMsg(string text)
		{
			WriteMessage(EventLogEntryType.Error, text);
		}

		/// <summary>
		/// Заносит предупреждение в историю событий
		/// указанного источника с указанным описанием.
		/// </summary>
		/// <param name="text">Текст сообщения для заноса в историю событий.</param>
		public override void WriteWarningMsg(string text)
		{
			WriteMessage(EventLogEntryType.Warning, text);
		}

		/// <summary>
		/// Заносит информационное сообщение в историю событий
		/// указанного источника с указанным описанием.
		/// </summary>
		/// <param name="text">Текст сообщения для заноса в историю событий.</param>
		public override void WriteInfoMsg(string text)
		{
			WriteMessage(EventLogEntryType.Information, text);
		}

		/// <summary>
		/// Заносит отладочное сообщение в историю событий
		/// указанного источника с указанным описанием.
		/// </summary>
		/// <param name="text">Текст сообщения для заноса в историю событий.</param>
		public override void WriteDebugMsg(string text)
		{
			WriteMessage(EventLogEntryType.Information, text);
		}
	}
}
