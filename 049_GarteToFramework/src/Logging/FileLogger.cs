using System;
using System.IO;

namespace GarteTo.Framework.Logging
{
	/// <summary>
	/// Регистратор, ведущий лог в текстовом файле.
	/// </summary>
	internal class FileLogger : Logger
	{
		/// <summary>
		/// Объект-мьютекс, используемый для предотвращения одновременного доступа к файлу.
		/// </summary>
		private object locker = new object();

		/// <summary>
		/// The file is opened, appended to and closed for each message. The lock is per instance,
		/// so it orders writes through this logger object only.
		/// </summary>
		private void WriteMessage(string level, string text)
		{
			string file = LoggerSettings.File.FileName;

			lock(locker)
			{
				// The append flag adds to the end of the file. The time is right-aligned to 19
				// characters and the level to 7, so "WARNING" fills the field and "INFO" gets
				// three leading spaces.
				using (TextWriter tw = new StreamWriter(file, true))
					tw.WriteLine(String.Format("{0,19} {1,7} {2}",
						 DateTime.Now.ToString(), level, text));
			}
		}
		/// <summary>
		/// Записывает сообщение в текстовый файл лога.
		/// </summary>
		/// <param name="text">Текст сообщения.</param>
		public override void WriteFatalMsg(string text)
		{
			WriteMessage("FATAL", text);
		}

		/// <summary>
		/// Записывает сообщение в текстовый файл лога.
		/// </summary>
		/// <param name="text">Текст сообщения.</param>
		public override void WriteErrorMsg(string text)
		{
			WriteMessage("ERROR", text);
		}

		/// <summary>
		/// Записывает сообщение в текстовый файл лога.
		/// </summary>
		/// <param name="text">Текст сообщения.</param>
		public override void WriteWarningMsg(string text)
		{
			WriteMessage("WARNING", text);
		}

		/// <summary>
		/// Записывает сообщение в текстовый файл лога.
		/// </summary>
		/// <param name="text">Текст сообщения.</param>
		public override void WriteInfoMsg(string text)
		{
			WriteMessage("INFO", text);
		}

		/// <summary>
		/// Записывает сообщение в текстовый файл лога.
		/// </summary>
		/// <param name="text">Текст сообщения.</param>
		public override void WriteDebugMsg(string text)
		{
			WriteMessage("DEBUG", text);
		}
	}
}
