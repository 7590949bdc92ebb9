using System;
using System.Drawing;

namespace GarteTo.Reporting.Xaml.Export
{
	/// <summary>
	/// Содержит информацию об о контексте для выгрузки в xaml.
	/// </summary>
	public interface IXamlContext
	{
		/// <summary>
		/// Возвращает Url для указанного объекта.
		/// </summary>
		String GetUrl(Object resource);

		/// <summary>
		/// Возвращает уникальный идентификатор документа, используемый для объектов, размещённых вне документа.
		/// </summary>
		String GetDocumentID();

		/// <summary>
		/// Возвращает уникальный идентификатор ресурса.
		/// Используется для объектов, размещённых в документе. 
		/// Обычно в качестве идентификатора выступают RepositoryItem.
		/// </summary>
		/// <param name="resourcebox">ResourceBox RepositoryItem</param>
		/// <returns>Идентификатор ресурса.</returns>
		String GetResourceID(Object resourcebox);

		/// <summary>
		/// Возвращает тип контекста выгрузки (xaml для Silverlight, xaml для WPF, xaml для WinRT).
		/// </summary>
		ExportType ExportType { get; }

		/// <summary>
		/// Добавляет создаваемый объект в список ресурсов, чтобы его использовали другие объекты.
		/// </summary>
		/// <param name="resource">Добавляемый ресурс</param>
		/// <returns>Идентификатор ресурса из списка ресурсов.</returns>
		String RegisterAdditionalResource(Bitmap resource);
	}
}
