using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Export
{
	/// <summary>
	/// Обработчик исключения для пространства имен <see langword="Export"/> класс  
	/// формирующий исключения для всех классов библиотеки
	/// </summary>
	internal class ExportExceptionBuilder
	{
		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		private ExportExceptionBuilder()
		{
		}

	}
}
