using System;
using GarteTo.Olap.Data;

namespace GarteTo.Olap.Export
{
	/// <summary>
	/// Содержит данные для события ExportDocument.
	/// </summary>
	/// <remarks>
	/// Содержит данные для события ExportDocument для экспорта
	/// многомерной таблицы в заданный формат.
	/// </remarks>
	/// <seealso cref="Datacube.ExportManager.ExportDocument"/>
	public class ExportDocumentEventArgs: EventArgs
	{

		HeadlineSettings header;
		HeadlineSettings footer;
		/// <summary>
		/// Содержит настройки экспорта заголовка многомерной таблицы.
		/// </summary>
		/// <remarks>Устанавливая значения свойств в настройках, можно управлять процессом экспорта.</remarks>
		public HeadlineSettings Header
		{
			get {return header;}
			set {header = value;}
		}

		/// <summary>
		/// Содержит настройки экспорта footer многомерной таблицы.
		/// </summary>
		/// <remarks>Устанавливая значения свойств в настройках, можно управлять процессом экспорта.</remarks>
		public HeadlineSettings Footer
		{
			get {return footer;}
			set {footer = value;}
		}
	}
}
