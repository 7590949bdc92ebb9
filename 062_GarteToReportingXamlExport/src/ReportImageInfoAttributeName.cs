using System;

namespace GarteTo.Reporting.Xaml.Export
{
	/// <summary>
	/// Содержит вспомогательные названия атрибутов для ReportImageInfo.
	/// </summary>
	internal static class ReportImageInfoAttributeName
	{
		/// <summary>
		/// Содержит идентификатор документа, в которым лежит к ресурс.
		/// </summary>
		public const String DocumentID = "ReportImageInfo.DocumentID";

		/// <summary>
		/// Содержит локальный для документа идентификатор ресурса.
		/// </summary>
		public const String ResourceID = "ReportImageInfo.ResourceID";

		/// <summary>
		/// Содержит индикатор того, что лежащий за атрибутом ресурс является дополнительным.
		/// </summary>
		public const String IsAdditionalResource = "ReportImageInfo.IsAdditionalResource";
	}
}
