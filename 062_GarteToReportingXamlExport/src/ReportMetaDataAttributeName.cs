using System;

namespace GarteTo.Reporting.Xaml.Export
{
	/// <summary>
	/// Содержит вспомогательные названия атрибутов для ReportMetaData.
	/// </summary>
	internal static class ReportMetaDataAttributeName
	{
		/// <summary>
		/// Содержит наименование отчётного компонента (для поддержки политики "see reportitem").
		/// </summary>
		public const String ElementName = "ReportMetaData.ElementName";

		/// <summary>
		/// Содержит целевой URL для гиперссылки (для поддержки политики "1 destination by 1 url").
		/// </summary>
		public const String Hyperlink = "ReportMetaData.Hyperlink";

		/// <summary>
		/// Содержит подстроку, по которой производится поиск в документе ("search text").
		/// </summary>
		public const String Marker = "ReportMetaData.Marker";
	}
}
