using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using GarteTo.Framework.Localization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GarteTo.Reporting.WPF.Localization
{
	/// <summary>
	/// Every caption of the viewer is exposed as a get-only string property, so XAML and code can
	/// bind to it by name. Each getter looks its text up again on every read, so nothing is cached.
	/// A language change appears the next time a getter runs, and for bound elements that happens
	/// only after PropertyChanged is raised.
	/// </summary>
	internal class LocalizationManager : INotifyPropertyChanged
	{
		/// <summary>
		/// Each property pairs a translation key with its English fallback, and the key is grouped
		/// by a dotted prefix such as "Progress." or "Tooltip.". Translations must define the key,
		/// not the property name. Renaming a property leaves the lookup working but breaks any
		/// binding path or Property constant that names it.
		/// </summary>
		public string ProgressRendering { get { return GetLocalizedText("Progress.Rendering", "Rendering..."); } }

		public string ProgressLoading { get { return GetLocalizedText("Progress.Loading", "Loading..."); } }

		public string NoReportToDisplay { get { return GetLocalizedText("Common.NoReportToDisplay", "No report to display"); } }

		public string PageLoading { get { return GetLocalizedText("Page.Loading", "Page is loading..."); } }

		public string ReportProcessingError { get { return GetLocalizedText("Common.ReportProcessingError", "Report processing error"); } }

		public string TooltipExportToPDF { get { return GetLocalizedText("Tooltip.ExportToPDF", "Export to PDF"); } }

		public string TooltipExportToRTF { get { return GetLocalizedText("Tooltip.ExportToRTF", "Export to RTF"); } }

		public string TooltipExportToExcel { get { return GetLocalizedText("Tooltip.ExportToExcel", "Export to excel"); } }

		public string TooltipExportToXlsx { get { return GetLocalizedText("Tooltip.ExportToXlsx", "Export to excel (xlsx)"); } }

		public string TooltipExportToHtml { get { return GetLocalizedText("Tooltip.ExportToHtml", "Export to Html"); } }

		public string TooltipExportToXPS { get { return GetLocalizedText("Tooltip.ExportToXPS", "Export to XPS"); } }

		public string TooltipZoom100 { get { return GetLocalizedText("Tooltip.Zoom100", "Zoom 100%"); } }

		public string TooltipWholePage { get { return GetLocalizedText("Tooltip.WholePage", "Whole page"); } }

		public string TooltipPageWidth { get { return GetLocalizedText("Tooltip.PageWidth", "Page width"); } }

		public string TooltipPan { get { return GetLocalizedText("Tooltip.Pan", "Pan"); } }

		public string TooltipSelect { get { return GetLocalizedText("Tooltip.Select", "Select"); } }

		public string TooltipZoomOut { get { return GetLocalizedText("Tooltip.ZoomOut", "Zoom out"); } }

		public string TooltipZoomIn { get { return GetLocalizedText("Tooltip.ZoomIn", "Zoom in"); } }

		public string TooltipZoomDecrease { get { return GetLocalizedText("Tooltip.ZoomDecrease", "Decrease zoom"); } }

		public string TooltipZoomIncrease { get { return GetLocalizedText("Tooltip.ZoomIncrease", "Increase zoom"); } }

		public string TooltipZoomDynamic { get { return GetLocalizedText("Tooltip.ZoomDynamic", "Dynamic zoom"); } }

		public string TooltipZoomToRegion { get { return GetLocalizedText("Tooltip.ZoomToRegion", "Zoom to region"); } }

		public string TooltipFind { get { return GetLocalizedText("Tooltip.Find", "Find"); } }

		public string TooltipFindPrevious { get { return GetLocalizedText("Tooltip.FindPrevious", "Find previous"); } }

		public string TooltipFindNext { get { return GetLocalizedText("Tooltip.FindNext", "Find next"); } }

		public string TooltipFirstPage { get { return GetLocalizedText("Tooltip.FirstPage", "First page"); } }

		public string TooltipPreviousPage { get { return GetLocalizedText("Tooltip.PreviousPage", "Previous page"); } }

		public string TooltipNextPage { get { return GetLocalizedText("Tooltip.NextPage", "Next page"); } }

		public string TooltipLastPage { get { return GetLocalizedText("Tooltip.LastPage", "Last page"); } }

		public string TooltipCurrentPage { get { return GetLocalizedText("Tooltip.CurrentPage", "Current page"); } }

		public string TooltipSinglePageMode { get { return GetLocalizedText("Tooltip.SinglePageMode", "Single page mode"); } }

		public string TooltipContinuedPageMode { get { return GetLocalizedText("Tooltip.ContinuedPageMode", "Continued page mode"); } }

		public string TooltipMultiPageMode { get { return GetLocalizedText("Tooltip.MultiPageMode", "Multi page mode"); } }

		public string TooltipSearch { get { return GetLocalizedText("Tooltip.Search", "Search..."); } }

		public string TooltipForward { get { return GetLocalizedText("Tooltip.Forward", "Forward"); } }

		public string TooltipBackward { get { return GetLocalizedText("Tooltip.Backward", "Backward"); } }

		public string TooltipPrint { get { return GetLocalizedText("Tooltip.Print", "Print"); } }

		public string SearchNotFound { get { return GetLocalizedText("Common.SearchNotFound", "The search item was not found"); } }

		/// <summary>
		/// This shares the fallback "Search..." with TooltipSearch but has its own key, so the
		/// watermark and the tooltip can differ in a translation.
		/// </summary>
		public string SearchWatermark { get { return GetLocalizedText("Common.SearchWatermark", "Search..."); } }

		/// <summary>
		/// The key sits in the "Tooltip." group while the property is named RefreshButton, since
		/// keys and property names are chosen independently.
		/// </summary>
		public string RefreshButton { get { return GetLocalizedText("Tooltip.Refresh", "Refresh report"); } }

		public string PrintingDialogTitle { get { return GetLocalizedText("Printing.PrintingDialogTitle", "Printing..."); } }

		public string PrintingDialogCancellingCaption { get { return GetLocalizedText("Printing.PrintingDialogCancellingCaption", "Cancelling..."); } }

		public string PrintingDialogPrintingMessage { get { return GetLocalizedText("Printing.PrintingDialogPrintingMessage", "Document is being printed..."); } }

		public string PrintingDialogCancellingMessage { get { return GetLocalizedText("Printing.PrintingDialogCancellingMessage", "Printing is being cancelled..."); } }

		/// <summary>
		/// "NavigationPanel.Pages" is its own key, separate from "ExcelOptionsDialog.Pages" and
		/// "PdfOptionsDialog.Pages", so the three can be translated differently despite the shared
		/// fallback.
		/// </summary>
		public string DocumentElementPagesTitle { get { return GetLocalizedText("NavigationPanel.Pages", "Pages"); } }

		public string DocumentElementTitleBookmark { get { return GetLocalizedText("NavigationPanel.Bookmark", "Bookmark"); } }

		#region ExcelOptions dialog
		public string ExcelOptionsDialogAll { get { return GetLocalizedText("ExcelOptionsDialog.All", "All"); } }

		public string ExcelOptionsDialogPages { get { return GetLocalizedText("ExcelOptionsDialog.Pages", "Pages"); } }

		/// <summary>
		/// The fallback teaches the user the range form: "1, 3, 5-12" stands for pages 1, 3 and 5
		/// through 12. A translation should keep the example in this comma-and-hyphen form.
		/// </summary>
		public string ExcelOptionsDialogText { get { return GetLocalizedText("ExcelOptionsDialog.Text", "Enter page number and/or pages ranges separated by commas. For example, 1, 3, 5-12"); } }

		public string ExcelOptionsDialogDocumentOnSheet { get { return GetLocalizedText("ExcelOptionsDialog.DocumentOnSheet", "Document on sheet"); } }

		public string ExcelOptionsDialogPagePerSheet { get { return GetLocalizedText("ExcelOptionsDialog.PagePerSheet", "Page per sheet"); } }

		public string ExcelOptionsDialogAccuracy { get { return GetLocalizedText("ExcelOptionsDialog.Accuracy", "Accuracy"); } }

		public string ExcelOptionsDialogOK { get { return GetLocalizedText("ExcelOptionsDialog.OK", "OK"); } }

		public string ExcelOptionsDialogCancel { get { return GetLocalizedText("ExcelOptionsDialog.Cancel", "Cancel"); } }

		public string ExcelOptionsDialogPageRangeGroup { get { return GetLocalizedText("ExcelOptionsDialog.PageRangeGroup", "Page range"); } }

		public string ExcelOptionsDialogExportModeGroup { get { return GetLocalizedText("ExcelOptionsDialog.ExportModeGroup", "Export mode"); } }

		public string ExcelOptionsDialogTitle { get { return GetLocalizedText("ExcelOptionsDialog.Title", "Excel options dialog"); } }

		public string ExcelOptionsDialogPageBreaks { get { return GetLocalizedText("ExcelOptionsDialog.PageBreaks", "Without page breaks"); } }
		#endregion

		#region XlsxOptions dialog
		public string XlsxOptionsDialogTitle { get { return GetLocalizedText("XlsxOptionsDialog.Title", "Xlsx Export Options"); } }

		public string XlsxOptionsDialogCancel { get { return GetLocalizedText("XlsxOptionsDialog.Cancel", "Cancel"); } }

		public string XlsxOptionsDialogOK { get { return GetLocalizedText("XlsxOptionsDialog.OK", "OK"); } }

		public string XlsxOptionsDialogOnOnePage { get { return GetLocalizedText("XlsxOptionsDialog.OnOnePage", "On one sheet"); } }

		/// <summary>
		/// The key's second part is "DialogWithoutPageDelemiters", not the property name. A
		/// translation has to use the key exactly as written here, spelling included.
		/// </summary>
		public string XlsxOptionsDialogWithoutPageDelemiters { get { return GetLocalizedText("XlsxOptionsDialog.DialogWithoutPageDelemiters", "Without page delimiters"); } }

		public string XlsxOptionsDialogExportAsData { get { return GetLocalizedText("XlsxOptionsDialog.ExportAsData", "Keep data types"); } }

		public string XlsxOptionsDialogPictureQuality { get { return GetLocalizedText("XlsxOptionsDialog.PictureQuality", "Picture quality"); } }

		public string XlsxOptionsDialogCustomResolution { get { return GetLocalizedText("XlsxOptionsDialog.CustomResolution", "Image resolution"); } }

		public string XlsxOptionsDialogImageSettings { get { return GetLocalizedText("XlsxOptionsDialog.ImageSettings", "Image Settings"); } }

		public string XlsxOptionsDialogPageRender { get { return GetLocalizedText("XlsxOptionsDialog.PageRender", "Page Render"); } }

		public string XlsxOptionsDialogSheetSettings { get { return GetLocalizedText("XlsxOptionsDialog.SheetSettings", "Sheet Settings"); } }

		public string XlsxOptionsDialogSplitSheetsByGroup { get { return GetLocalizedText("XlsxOptionsDialog.SplitSheetsByGroup", "Split sheets by group"); } }

		public string XlsxOptionsDialogSplitSheetsByPages { get { return GetLocalizedText("XlsxOptionsDialog.SplitSheetsByPages", "Split sheets by pages"); } }
		#endregion

		#region PdfDialoagOptions
		public string PdfOptionsDialogPageRange { get { return GetLocalizedText("PdfOptionsDialog.PageRange", "Page range"); } }

		public string PdfOptionsDialogAll { get { return GetLocalizedText("PdfOptionsDialog.All", "All"); } }

		public string PdfOptionsDialogPages { get { return GetLocalizedText("PdfOptionsDialog.Pages", "Pages"); } }

		public string PdfOptionsDialogTextelement { get { return GetLocalizedText("PdfOptionsDialog.Textelement", "Enter page number and/or pages ranges separated by commas. For example, 1, 3, 5-1"); } }

		public string PdfOptionsDialogImageSettings { get { return GetLocalizedText("PdfOptionsDialog.ImageSettings", "Image settings"); } }

		public string PdfOptionsDialogKeepOriginal { get { return GetLocalizedText("PdfOptionsDialog.KeepOriginal", "Keep original image resolution and quality"); } }

		public string PdfOptionsDialogCustomResolution { get { return GetLocalizedText("PdfOptionsDialog.CustomResolution", "Custom resolution"); } }

		public string PdfOptionsDialogImageQuality { get { return GetLocalizedText("PdfOptionsDialog.ImageQuality", "Image quality"); } }

		public string PdfOptionsDialogSecuritySettings { get { return GetLocalizedText("PdfOptionsDialog.SecuritySettings", "Security settings"); } }

		public string PdfOptionsDialogEncryptionLevel { get { return GetLocalizedText("PdfOptionsDialog.EncryptionLevel", "Encryption level"); } }

		public string PdfOptionsDialogNone { get { return GetLocalizedText("PdfOptionsDialog.None", "None"); } }

		public string PdfOptionsDialogLow { get { return GetLocalizedText("PdfOptionsDialog.Low", "Low (40-bit RC4)"); } }

		public string PdfOptionsDialogHigh { get { return GetLocalizedText("PdfOptionsDialog.High", "High (128-bit RC4)"); } }

		public string PdfOptionsDialogRequiredPassword { get { return GetLocalizedText("PdfOptionsDialog.RequiredPassword", "Required a password to open the document"); } }

		public string PdfOptionsDialogDocumentOPText { get { return GetLocalizedText("PdfOptionsDialog.DocumentOPText", "Document open password"); } }

		public string PdfOptionsDialogGenerateChangePermissions { get { return GetLocalizedText("PdfOptionsDialog.GenerateChangePermissions", "Generate change permissions password automatically"); } }

		public string PdfOptionsDialogChangeParmissionsPaswordText { get { return GetLocalizedText("PdfOptionsDialog.ChangeParmissionsPaswordText", "Change permissions password"); } }

		public string PdfOptionsDialogAllowPrinting { get { return GetLocalizedText("PdfOptionsDialog.AllowPrinting", "Allow printing"); } }

		public string PdfOptionsDialogAllowCommenting { get { return GetLocalizedText("PdfOptionsDialog.AllowCommenting", "Allow commenting"); } }

		public string PdfOptionsDialogAllowChanging { get { return GetLocalizedText("PdfOptionsDialog.AllowChanging", "Allow changing the document"); } }

		public string PdfOptionsDialogAllowCopying { get { return GetLocalizedText("PdfOptionsDialog.AllowCopying", "Allow copying content"); } }

		public string PdfOptionsDialogCompress { get { return GetLocalizedText("PdfOptionsDialog.Compress", "Compress"); } }

		public string PdfOptionsDialogEmbedFonts { get { return GetLocalizedText("PdfOptionsDialog.EmbedFonts", "Embed fonts"); } }

		public string PdfOptionsDialogOK { get { return GetLocalizedText("PdfOptionsDialog.OK", "OK"); } }

		public string PdfOptionsDialogCancel { get { return GetLocalizedText("PdfOptionsDialog.Cancel", "Cancel"); } }

		public string PdfOptionsDialogTitle { get { return GetLocalizedText("PdfOptionsDialog.Title", "PDF options dialog"); } }

		public string PdfOptionsDialogImageReusing { get { return GetLocalizedText("PdfOptionsDialog.ImageReusing", "Image reusing (hash comparing used)"); } }
		#endregion

		#region Export Dialogs
		public string CommonDialogOpenAfter { get { return GetLocalizedText("ExportOptionsDialog.OpenAfter", "Open after export"); } }
		#endregion

		/// <summary>
		/// The constructor is internal, so only code in this assembly creates instances. Any number
		/// of instances all read the same current language.
		/// </summary>
		internal LocalizationManager() { }

		public event EventHandler Loaded;

		/// <summary>
		/// This is static so a text can be fetched without an instance. Every call reads
		/// Language.CurrentLanguage afresh and always searches the "GarteTo.Reporting.WPF" area,
		/// so all keys in this class share that one namespace. defaultValue is the English text
		/// used when the current language has no entry for the key.
		/// </summary>
		public static string GetLocalizedText(string key, string defaultValue)
		{
			return Language.CurrentLanguage.GetString("GarteTo.Reporting.WPF", key, defaultValue);
		}

		/// <summary>
		/// Unlike the other properties, this one uses its own property-name constant,
		/// "CancelRenderingButtonCaption", as the lookup key, with no dotted group prefix. Editing
		/// that constant changes the binding path and the translation key together.
		/// </summary>
		public string CancelRenderingButtonCaption { get { return GetLocalizedText(CancelRenderingButtonCaptionProperty, "Cancel"); } }

		/// <summary>
		/// The constant with property name "ProgressRendering".
		/// </summary>
		public const string ProgressRenderingProperty = "ProgressRendering";

		/// <summary>
		/// The constant with property name "ProgressLoading".
		/// </summary>
		public const string ProgressLoadingProperty = "ProgressLoading";

		/// <summary>
		/// The constant with property name "NoReportToDisplay".
		/// </summary>
		public const string NoReportToDisplayProperty = "NoReportToDisplay";

		/// <summary>
		/// The constant with property name "PageLoading".
		/// </summary>
		public const string PageLoadingProperty = "PageLoading";

		/// <summary>
		/// The constant with property name "ReportProcessingError".
		/// </summary>
		public const string ReportProcessingErrorProperty = "ReportProcessingError";

		/// <summary>
		/// The constant with property name "TooltipExportToPDF".
		/// </summary>
		public const string TooltipExportToPDFProperty = "TooltipExportToPDF";

		/// <summary>
		/// The constant with property name "TooltipExportToRTF".
		/// </summary>
		public const string TooltipExportToRTFProperty = "TooltipExportToRTF";

		/// <summary>
		/// The constant with property name "TooltipExportToExcel".
		/// </summary>
		public const string TooltipExportToExcelProperty = "TooltipExportToExcel";

		/// <summary>
		/// The constant with property name "TooltipExportToXlsx".
		/// </summary>
		public const string TooltipExportToXlsxProperty = "TooltipExportToXlsx";

		/// <summary>
		/// The constant with property name "TooltipExportToHtml".
		/// </summary>
		public const string TooltipExportToHtmlProperty = "TooltipExportToHtml";

		/// <summary>
		/// The constant with property name "TooltipExportToXPS".
		/// </summary>
		public const string TooltipExportToXPSProperty = "TooltipExportToXPS";

		/// <summary>
		/// The constant with property name "TooltipZoom100".
		/// </summary>
		public const string TooltipZoom100Property = "TooltipZoom100";

		/// <summary>
		/// The constant with property name "TooltipWholePage".
		/// </summary>
		public const string TooltipWholePageProperty = "TooltipWholePage";

		/// <summary>
		/// The constant with property name "TooltipPageWidth".
		/// </summary>
		public const string TooltipPageWidthProperty = "TooltipPageWidth";

		/// <summary>
		/// The constant with property name "TooltipPan".
		/// </summary>
		public const string TooltipPanProperty = "TooltipPan";

		/// <summary>
		/// The constant with property name "TooltipSelect".
		/// </summary>
		public const string TooltipSelectProperty = "TooltipSelect";

		/// <summary>
		/// The constant with property name "TooltipZoomOut".
		/// </summary>
		public const string TooltipZoomOutProperty = "TooltipZoomOut";

		/// <summary>
		/// The constant with property name "TooltipZoomIn".
		/// </summary>
		public const string TooltipZoomInProperty = "TooltipZoomIn";

		/// <summary>
		/// The constant with property name "TooltipZoomDecrease".
		/// </summary>
		public const string TooltipZoomDecreaseProperty = "TooltipZoomDecrease";

		/// <summary>
		/// The constant with property name "TooltipZoomIncrease".
		/// </summary>
		public const string TooltipZoomIncreaseProperty = "TooltipZoomIncrease";

		/// <summary>
		/// The constant with property name "TooltipZoomDynamic".
		/// </summary>
		public const string TooltipZoomDynamicProperty = "TooltipZoomDynamic";

		/// <summary>
		/// The constant with property name "TooltipZoomToRegion".
		/// </summary>
		public const string TooltipZoomToRegionProperty = "TooltipZoomToRegion";

		/// <summary>
		/// The constant with property name "TooltipFind".
		/// </summary>
		public const string TooltipFindProperty = "TooltipFind";

		/// <summary>
		/// The constant with property name "TooltipFindPrevious".
		/// </summary>
		public const string TooltipFindPreviousProperty = "TooltipFindPrevious";

		/// <summary>
		/// The constant with property name "TooltipFindNext".
		/// </summary>
		public const string TooltipFindNextProperty = "TooltipFindNext";

		/// <summary>
		/// The constant with property name "TooltipFirstPage".
		/// </summary>
		public const string TooltipFirstPageProperty = "TooltipFirstPage";

		/// <summary>
		/// The constant with property name "TooltipPreviousPage".
		/// </summary>
		public const string TooltipPreviousPageProperty = "TooltipPreviousPage";

		/// <summary>
		/// The constant with property name "TooltipNextPage".
		/// </summary>
		public const string TooltipNextPageProperty = "TooltipNextPage";

		/// <summary>
		/// The constant with property name "TooltipLastPage".
		/// </summary>
		public const string TooltipLastPageProperty = "TooltipLastPage";

		/// <summary>
		/// The constant with property name "TooltipCurrentPage".
		/// </summary>
		public const string TooltipCurrentPageProperty = "TooltipCurrentPage";

		/// <summary>
		/// The constant with property name "TooltipSinglePageMode".
		/// </summary>
		public const string TooltipSinglePageModeProperty = "TooltipSinglePageMode";

		/// <summary>
		/// The constant with property name "TooltipContinuedPageMode".
		/// </summary>
		public const string TooltipContinuedPageModeProperty = "TooltipContinuedPageMode";

		/// <summary>
		/// The constant with property name "TooltipMultiPageMode".
		/// </summary>
		public const string TooltipMultiPageModeProperty = "TooltipMultiPageMode";

		/// <summary>
		/// The constant with property name "TooltipSearch".
		/// </summary>
		public const string TooltipSearchProperty = "TooltipSearch";

		/// <summary>
		/// The constant with property name "TooltipForward".
		/// </summary>
		public const string TooltipForwardProperty = "TooltipForward";

		/// <summary>
		/// The constant with property name "TooltipBackward".
		/// </summary>
		public const string TooltipBackwardProperty = "TooltipBackward";

		/// <summary>
		/// The constant with property name "TooltipPrint".
		/// </summary>
		public const string TooltipPrintProperty = "TooltipPrint";

		/// <summary>
		/// The constant with property name "SearchNotFound".
		/// </summary>
		public const string SearchNotFoundProperty = "SearchNotFound";

		/// <summary>
		/// The constant with property name "SearchWatermark".
		/// </summary>
		public const string SearchWatermarkProperty = "SearchWatermark";

		/// <summary>
		/// The constant with property name "PrintingDialogTitle".
		/// </summary>
		public const string PrintingDialogTitleProperty = "PrintingDialogTitle";

		/// <summary>
		/// The constant with property name "PrintingDialogCancellingCaption".
		/// </summary>
		public const string PrintingDialogCancellingCaptionProperty = "PrintingDialogCancellingCaption";

		/// <summary>
		/// The constant with property name "PrintingDialogPrintingMessage".
		/// </summary>
		public const string PrintingDialogPrintingMessageProperty = "PrintingDialogPrintingMessage";

		/// <summary>
		/// The constant with property name "PrintingDialogCancellingMessage".
		/// </summary>
		public const string PrintingDialogCancellingMessageProperty = "PrintingDialogCancellingMessage";

		/// <summary>
		/// The constant with property name "RefreshButton".
		/// </summary>
		public const string RefreshButtonProperty = "RefreshButton";

		/// <summary>
		/// The constant with property name "DocumentElementPagesTitle".
		/// </summary>
		public const string DocumentElementPagesTitleProperty = "DocumentElementPagesTitle";

		/// <summary>
		/// The constant with property name "DocumentElementTitleBookmark".
		/// </summary>
		public const string DocumentElementBookmarkTitleProperty = "DocumentElementTitleBookmark";

		/// <summary>
		/// The constant with property name "ExcelOptionsDialogAll".
		/// </summary>
		public const string ExcelOptionsDialogAllProperty = "ExcelOptionsDialogAll";

		/// <summary>
		/// The constant with property name "ExcelOptionsDialogPages".
		/// </summary>
		public const string ExcelOptionsDialogPagesProperty = "ExcelOptionsDialogPages";

		/// <summary>
		/// The constant with property name "ExcelOptionsDialogText".
		/// </summary>
		public const string ExcelOptionsDialogTextProperty = "ExcelOptionsDialogText";

		/// <summary>
		/// The constant with property name "ExcelOptionsDialogDocumentOnSheet".
		/// </summary>
		public const string ExcelOptionsDialogDocumentOnSheetProperty = "ExcelOptionsDialogDocumentOnSheet";

		/// <summary>
		/// The constant with property name "ExcelOptionsDialogPagePerSheet".
		/// </summary>
		public const string ExcelOptionsDialogPagePerSheetProperty = "ExcelOptionsDialogPagePerSheet";

		/// <summary>
		/// The constant with property name "ExcelOptionsDialogAccuracy".
		/// </summary>
		public const string ExcelOptionsDialogAccuracyProperty = "ExcelOptionsDialogAccuracy";

		/// <summary>
		/// The constant with property name "ExcelOptionsDialogOK".
		/// </summary>
		public const string ExcelOptionsDialogOKProperty = "ExcelOptionsDialogOK";

		/// <summary>
		/// The constant with property name "ExcelOptionsDialogCancel".
		/// </summary>
		public const string ExcelOptionsDialogCancelProperty = "ExcelOptionsDialogCancel";

		/// <summary>
		/// The constant with property name "ExcelOptionsDialogPageRangeGroup".
		/// </summary>
		public const string ExcelOptionsDialogPageRangeGroupProperty = "ExcelOptionsDialogPageRangeGroup";

		/// <summary>
		/// The constant with property name "ExcelOptionsDialogExportModeGroup".
		/// </summary>
		public const string ExcelOptionsDialogExportModeGroupProperty = "ExcelOptionsDialogExportModeGroup";

		/// <summary>
		/// The constant with property name "ExcelOptionsDialogTitle".
		/// </summary>
		public const string ExcelOptionsDialogTitleProperty = "ExcelOptionsDialogTitle";

		/// <summary>
		/// The constant with property name "ExcelOptionsDialogPageBreaks".
		/// </summary>
		public const string ExcelOptionsDialogPageBreaksProperty = "ExcelOptionsDialogPageBreaks";

		/// <summary>
		/// The constant with property name "XlsxOptionsDialogTitle".
		/// </summary>
		public const string XlsxOptionsDialogTitleProperty = "XlsxOptionsDialogTitle";

		/// <summary>
		/// The constant with property name "XlsxOptionsDialogCancel".
		/// </summary>
		public const string XlsxOptionsDialogCancelProperty = "XlsxOptionsDialogCancel";

		/// <summary>
		/// The constant with property name "XlsxOptionsDialogOK".
		/// </summary>
		public const string XlsxOptionsDialogOKProperty = "XlsxOptionsDialogOK";

		/// <summary>
		/// The constant with property name "XlsxOptionsDialogOnOnePage".
		/// </summary>
		public const string XlsxOptionsDialogOnOnePageProperty = "XlsxOptionsDialogOnOnePage";

		/// <summary>
		/// The constant with property name "XlsxOptionsDialogWithoutPageDelemiters".
		/// </summary>
		public const string XlsxOptionsDialogWithoutPageDelemitersProperty = "XlsxOptionsDialogWithoutPageDelemiters";

		/// <summary>
		/// The constant with property name "XlsxOptionsDialogExportAsData".
		/// </summary>
		public const string XlsxOptionsDialogExportAsDataProperty = "XlsxOptionsDialogExportAsData";

		/// <summary>
		/// The constant with property name "XlsxOptionsDialog PictureQuality".
		/// </summary>
		public const string XlsxOptionsDialogPictureQualityProperty = "XlsxOptionsDialogPictureQuality";

		/// <summary>
		/// The constant with property name "XlsxOptionsDialog CustomResolution".
		/// </summary>
		public const string XlsxOptionsDialogCustomResolutionProperty = "XlsxOptionsDialogCustomResolution";

		/// <summary>
		/// The constant with property name "XlsxOptionsDialog ImageSettings".
		/// </summary>
		public const string XlsxOptionsDialogImageSettingsProperty = "XlsxOptionsDialogImageSettings";

		/// <summary>
		/// The constant with property name "XlsxOptionsDialog PageRender".
		/// </summary>
		public const string XlsxOptionsDialogPageRenderProperty = "XlsxOptionsDialogPageRender";

		/// <summary>
		/// The constant with property name "XlsxOptionsDialog SheetSettings".
		/// </summary>
		public const string XlsxOptionsDialogSheetSettingsProperty = "XlsxOptionsDialogSheetSettings";

		/// <summary>
		/// The constant with property name "XlsxOptionsDialog SplitSheetsByGroup".
		/// </summary>
		public const string XlsxOptionsDialogSplitSheetsByGroupProperty = "XlsxOptionsDialogSplitSheetsByGroup";

		/// <summary>
		/// The constant with property name "XlsxOptionsDialog SplitSheetsByPages".
		/// </summary>
		public const string XlsxOptionsDialogSplitSheetsByPagesProperty = "XlsxOptionsDialogSplitSheetsByPages";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogPageRange".
		/// </summary>
		public const string PdfOptionsDialogPageRangeProperty = "PdfOptionsDialogPageRange";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogAll".
		/// </summary>
		public const string PdfOptionsDialogAllProperty = "PdfOptionsDialogAll";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogPages".
		/// </summary>
		public const string PdfOptionsDialogPagesProperty = "PdfOptionsDialogPages";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogTextelement".
		/// </summary>
		public const string PdfOptionsDialogTextelementProperty = "PdfOptionsDialogTextelement";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogImageSettings".
		/// </summary>
		public const string PdfOptionsDialogImageSettingsProperty = "PdfOptionsDialogImageSettings";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogKeepOriginal".
		/// </summary>
		public const string PdfOptionsDialogKeepOriginalProperty = "PdfOptionsDialogKeepOriginal";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogCustomResolution".
		/// </summary>
		public const string PdfOptionsDialogCustomResolutionProperty = "PdfOptionsDialogCustomResolution";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogImageQuality".
		/// </summary>
		public const string PdfOptionsDialogImageQualityProperty = "PdfOptionsDialogImageQuality";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogSecuritySettings".
		/// </summary>
		public const string PdfOptionsDialogSecuritySettingsProperty = "PdfOptionsDialogSecuritySettings";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogEncryptionLevel".
		/// </summary>
		public const string PdfOptionsDialogEncryptionLevelProperty = "PdfOptionsDialogEncryptionLevel";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogNone".
		/// </summary>
		public const string PdfOptionsDialogNoneProperty = "PdfOptionsDialogNone";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogLow".
		/// </summary>
		public const string PdfOptionsDialogLowProperty = "PdfOptionsDialogLow";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogHigh".
		/// </summary>
		public const string PdfOptionsDialogHighProperty = "PdfOptionsDialogHigh";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogRequiredPassword".
		/// </summary>
		public const string PdfOptionsDialogRequiredPasswordProperty = "PdfOptionsDialogRequiredPassword";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogDocumentOPText".
		/// </summary>
		public const string PdfOptionsDialogDocumentOPTextProperty = "PdfOptionsDialogDocumentOPText";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogGenerateChangePermissions".
		/// </summary>
		public const string PdfOptionsDialogGenerateChangePermissionsProperty = "PdfOptionsDialogGenerateChangePermissions";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogChangeParmissionsPaswordText".
		/// </summary>
		public const string PdfOptionsDialogChangeParmissionsPaswordTextProperty = "PdfOptionsDialogChangeParmissionsPaswordText";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogAllowPrinting".
		/// </summary>
		public const string PdfOptionsDialogAllowPrintingProperty = "PdfOptionsDialogAllowPrinting";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogAllowCommenting".
		/// </summary>
		public const string PdfOptionsDialogAllowCommentingProperty = "PdfOptionsDialogAllowCommenting";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogAllowChanging".
		/// </summary>
		public const string PdfOptionsDialogAllowChangingProperty = "PdfOptionsDialogAllowChanging";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogAllowCopying".
		/// </summary>
		public const string PdfOptionsDialogAllowCopyingProperty = "PdfOptionsDialogAllowCopying";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogCompress".
		/// </summary>
		public const string PdfOptionsDialogCompressProperty = "PdfOptionsDialogCompress";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogEmbedFonts".
		/// </summary>
		public const string PdfOptionsDialogEmbedFontsProperty = "PdfOptionsDialogEmbedFonts";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogOK".
		/// </summary>
		public const string PdfOptionsDialogOKProperty = "PdfOptionsDialogOK";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogCancel".
		/// </summary>
		public const string PdfOptionsDialogCancelProperty = "PdfOptionsDialogCancel";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogTitle".
		/// </summary>
		public const string PdfOptionsDialogTitleProperty = "PdfOptionsDialogTitle";

		/// <summary>
		/// The constant with property name "PdfOptionsDialogImageReusing".
		/// </summary>
		public const string PdfOptionsDialogImageReusingProperty = "PdfOptionsDialogImageReusing";

		/// <summary>
		/// The constant with property name "CommonDialogOpenAfter".
		/// </summary>
		public const string CommonDialogOpenAfterProperty = "CommonDialogOpenAfter";

		/// <summary>
		/// The constant with property name "CancelRenderingButtonCaption".
		/// </summary>
		public const string CancelRenderingButtonCaptionProperty = "CancelRenderingButtonCaption";

		/// <summary>
		/// The constant with the key "PagesPrintedText".
		/// </summary>
		public const string PagesPrintedProperty = "PagesPrintedText";

		/// <summary>
		/// This is the backing field for PropertyChanged, and it stays null while no handler is
		/// attached. Raising with one property name refreshes only the bindings to that property.
		/// Raising with a null or empty name refreshes every binding to this instance.
		/// </summary>
		private PropertyChangedEventHandler _eventPropertyChanged;

		/// <summary>
		/// Raised when the property is changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged { add { _eventPropertyChanged += value; } remove { _eventPropertyChanged -= value; } }

		/// <summary>
		/// Sets a binding from the current instance to a specified UI element.
		/// </summary>
		public void SetBinding(FrameworkElement element, DependencyProperty property, string path)
		{
			// The path must name a property of this class, normally via one of the Property
			// constants. The constant's string value is what must match, not its own name:
			// DocumentElementBookmarkTitleProperty holds "DocumentElementTitleBookmark", which is
			// the real property. A path that names no property throws nothing. WPF writes a
			// binding error to the trace output, and the element gets no text from this source.
			Binding bind = new Binding(path);
			// Setting Source makes the binding ignore the element's DataContext, so the caption
			// resolves the same way wherever the element sits in the tree.
			bind.Source = this;
			// OneWay sends text only from this instance to the element, which fits the get-only
			// properties. The element re-reads a getter only when PropertyChanged is raised for
			// it.
			bind.Mode = BindingMode.OneWay;
			// This replaces any binding or local value already set for that property on the
			// element.
			element.SetBinding(property, bind);
		}

		/// <summary>
		/// The fallback is a composite format string, so a caller fills {0} with the count, e.g.
		/// string.Format(text, 12) gives "12 pages printed". A translation must keep {0}. Adding
		/// "{1}" would make a one-argument string.Format throw FormatException, and dropping {0}
		/// loses the number. PagesPrintedProperty holds "PagesPrintedText", which serves as the
		/// lookup key here and is not this property's name.
		/// </summary>
		public string PagesPrinted { get { return GetLocalizedText(PagesPrintedProperty, "{0} pages printed"); } }
	}
}
