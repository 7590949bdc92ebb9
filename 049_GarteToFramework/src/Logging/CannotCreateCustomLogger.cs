using System;

namespace GarteTo.Framework.Logging
{
	/// <summary>
	/// Исключение, когда выбрасывается, 
	/// когда не удается создать собственный регистратор.
	/// </summary>
	public class CannotCreateCustomLogger : Exception
	{
		/// <summary>
		/// Инициализирует новый экземпляр.
		/// </summary>
		/// <param name="innerException">Внутреннее исключение.</param>
		public CannotCreateCustomLogger(Exception innerException) :
			base("Cannot create custom logger.", innerException)
		{
		}
	}
}
