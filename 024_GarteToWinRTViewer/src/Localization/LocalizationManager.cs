/*
 * Holds one process-wide localization provider in a static field and resolves string keys through
 * it. When none was registered, it falls back to a DefaultLocalizationProvider, which returns the
 * caller's default. The constants are the lookup keys, and GetStandardExportDisplayName builds
 * keys of the form Export.FormatNames.<NAME> for export formats, passing the readable format name
 * as the fallback. Registering a provider replaces the current one for all later lookups.
 */
namespace GarteTo.WinRT.Viewer.Localization
{
	using System;
	using GarteTo.WinRT.Viewer.Model;

	public static class LocalizationManager
	{
		/// <summary>
		/// Keys passed to GetLocalizedString; a provider that lacks a key yields the caller's
		/// default value.
		/// </summary>
		public const string PageLoadingLabel = "Progress.PageLoading";
		public const string DocumentInitializingLabel = "Progress.Initializing";
		public const string DocumentLoadingLabel = "Progress.Loading";
		public const string DocumentLoadedLabel = "Progress.Loaded";
		public const string DocumentRenderingLabel = "Progress.Rendering";
		public const string DocumentParameterDefiningLadel = "Progress.ParameterDefining";
		public const string DocumentSearchLabel = "Progress.Search";
		public const string DocumentDisposedLadel = "Progress.Disposed";

		public const string TooltipMultiValueParameterHelp = "Tooltip.MultiValueParameterHelp";

		public const string CredentialsUsernameLabel = "Credentials.Username";
		public const string CredentialsPasswordLabel = "Credentials.Password";

		public const string ServerErrorText = "Common.ServerErrorText";
		public const string ServerErrorCaption = "Common.ServerErrorCaption";
		public const string DocumentIsExpiredText = "Commom.DocumentIsExpiredText";
		public const string NoReportToDisplayLabel = "Common.NoReportToDisplayLabel";

		public const string ShareMenuItemLabel = "Export.Share";
		public const string SaveToFileMenuItemLabel = "Export.SaveToFile";
		public const string SharingReportTitle = "Export.ExportingReport";
		public const string ShareReportDescriptionBody = "Export.ShareReportDescription";
		public const string ExportProcessingNotification = "Export.ExportProcessingNotification";
		public const string PrintProcessingNotification = "Print.PrintProcessingNotification";
		public const string PrintCompletedNotification = "Print.PrintCompletedNotification";

		public const string ExcelExportDialogCaption = "Export.Dialogs.ExcelExportDialogCaption";
		public const string PDFExportDialogCaption = "Export.Dialogs.PDFExportDialogCaption";

		public const string ParametersButtonName = "Buttons.ParametersButtonName";
		public const string CredentialsButtonName = "Buttons.CredentailsButtonName";
		public const string RefreshReportButtonName = "Buttons.RefreshReportButtonName";
		public const string GridViewModeButtonName = "Buttons.GridViewModeButtonName";
		public const string FlipViewModeButtonName = "Buttons.FlipViewModeButtonName";
		public const string SemanticZoomViewModeButtonName = "Buttons.SemanticZoomViewModeButtonName";
		public const string BookmarksButtonName = "Buttons.BookmarksButtonName";
		public const string ThumbnailsButtonName = "Buttons.ThumbnailsButtonName";
		public const string PrintButtonName = "Buttons.PrintButtonName";
		public const string ExportButtonName = "Buttons.ExportButtonName";
		public const string AcceptParametersButtonName = "Buttons.AcceptParametersButtonName";
		public const string AcceptCredentailsButtonName = "Buttons.AcceptCredentialsButtonName";
		public const string CancelButtonName = "Buttons.CancelButtonName";
		public const string FindButtonName = "Buttons.FindButtonName";
		public const string FindPrevButtonName = "Buttons.FindPrevButtonName";
		public const string FindNextButtonName = "Buttons.FindNextButtonName";
		public const string SubmitExportButtonName = "Buttons.SubmitExportButtonName";

		public const string OfNTextBlockText = "Common.OfNTextBlockText";
		public const string RootBookmarkLabel = "Common.RootBookmark";

		#region GetStandardDisplayName
		/// <summary>
		/// OpenXMLExcel and OpenXMLWord get readable names, and other values use the enum name.
		/// OpenXMLExcel looks up "Export.FormatNames.EXCEL(XLSX)" with "Excel(xlsx)" as the
		/// fallback, so untranslated names appear in their mixed-case form.
		/// </summary>
		public static string GetStandardExportDisplayName(ExportsEnum filterName)
		{
			const string KeyValueFormat = "Export.FormatNames.{0}";
			string formatName = filterName.ToString();

			if (filterName == ExportsEnum.OpenXMLExcel)
				formatName = "Excel(xlsx)";
			if (filterName == ExportsEnum.OpenXMLWord)
				formatName = "Word(docx)";
			return GetLocalizedString(string.Format(KeyValueFormat, formatName.ToUpper()), formatName);
		}

		/// <summary>
		/// Maps "xlsx" in any letter case to "Excel(xlsx)", and other names pass through: "pdf"
		/// looks up "Export.FormatNames.PDF" and falls back to "pdf". A null filterName throws on
		/// ToUpper.
		/// </summary>
		public static string GetStandardExportDisplayName(string filterName)
		{
			const string KeyValueFormat = "Export.FormatNames.{0}";
			string formatName = filterName;

			if (formatName.ToUpper().Equals("XLSX"))
				formatName = "Excel(xlsx)";
			return GetLocalizedString(string.Format(KeyValueFormat, formatName.ToUpper()), formatName);
		}
		#endregion

		#region Register
		/// <summary>
		/// Rejects null so GetLocalizedString can rely on a non-null provider after registration; a
		/// later call replaces the earlier provider.
		/// </summary>
		public static void RegisterLocalizationProvider(ILocalizationProvider provider)
		{
			if (provider == null)
			{
				throw new ArgumentNullException("provider");
			}

			_provider = provider;
		}
		#endregion

		#region GetLocalizedString
		public static string GetLocalizedString(string key, string defaultValue)
		{
			// Installs the default provider lazily on the first lookup, so lookups work even when
			// nothing was registered.
			if (_provider == null)
			{
				RegisterLocalizationProvider(new DefaultLocalizationProvider());
			}
			return _provider.GetLocalizedString(key, defaultValue);
		}
		#endregion

		#region Internal Staff
		/// <summary>
		/// Shared by all callers; null until the first registration or lookup.
		/// </summary>
		private static ILocalizationProvider _provider;
		#endregion
	}
}
