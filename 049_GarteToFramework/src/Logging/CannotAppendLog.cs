using System;

namespace GarteTo.Framework.Logging
{
	/// <summary>
	/// Исключение, когда выбрасывается, когда
	/// не удается записать сообщение в журнал.
	/// </summary>
	public class CannotAppendLog : Exception
	{
		/// <summary>
		/// Инициализирует новый экземпляр.
		/// </summary>
		/// <param name="innerException">Внутреннее исключение.</param>
		public CannotAppendLog(Exception innerException) :
			base("Cannot append log.", innerException)
		{
		}
	}
}
