using GarteTo.Reporting.DOM;
using GarteTo.Reporting.WebViewer.Model;

namespace GarteTo.Reporting.WebViewer.Server.Cache
{
	/// <summary>
	/// Базовый интерфейс кэша для отчетов.
	/// </summary>
	public interface IReportCache
	{
		/// <summary>
		/// Добавляет документ в кэш.
		/// </summary>
		/// <param name="key">Уникальный ключ в кэше.</param>
		/// <param name="value">Документ.</param>
		void AddDocumentToCache(string key, Document value, params object[] parameters);

		/// <summary>
		/// Находит и возвращает документ из кэша.
		/// </summary>
		/// <param name="key">Уникальный ключ в кэше.</param>
		/// <returns>Документ.</returns>
		object GetDocumentFromCache(string key);

		/// <summary>
		/// Добавляет страницу отчета в кэш.
		/// </summary>
		/// <param name="key">Уникальный ключ в кэше.</param>
		/// <param name="value">Страница отчета.</param>
		/// <param name="parameters">Дополнительные параметры.</param>
		void AddPageToCache(string key, PageInfoModel value, params object[] parameters);

		/// <summary>
		/// Находит и возвращает страницу отчета из кэша.
		/// </summary>
		/// <param name="key">Уникальный ключ в кэше.</param>
		/// <returns>Страница отчета.</returns>
		object GetPageFromCache(string key);
	}
}
