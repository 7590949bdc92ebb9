/*
 * Supplies the report viewer's user-interface strings, returning a built-in English text for each
 * one until a culture-specific table has been downloaded from the report service. Each public
 * string property looks up a dotted key in a shared dictionary and falls back to its literal
 * default when the key is absent. LoadResources first calls the service's Init operation; when it
 * completes, a plain HTTP GET fetches an XML resource for the current UI culture. LoadDictionary
 * parses that XML into a new key/text map, which replaces the old map in one assignment. The
 * Loaded and PropertyChanged events are then raised on the viewer's dispatcher, so that bindings
 * made through SetBinding read the new texts.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Windows;
using System.Windows.Data;
using System.Xml;
using System.Threading;

namespace GarteTo.Reporting.Silverlight.Client.Localization
{
    /// <summary>
    /// Represents the application's localization settings
    /// </summary>
    public class LocalizationManager : INotifyPropertyChanged
    {
        #region Properties

        #region Progress

        /// <summary>
        /// Gets the value of the localized string for "Rendering..."
        /// </summary>
        public string ProgressRendering { get { return GetLocalizedText("Progress.Rendering", "Rendering..."); } }

        /// <summary>
        /// Gets the value of the localized string for "Loading..."
        /// </summary>
        public string ProgressLoading { get { return GetLocalizedText("Progress.Loading", "Loading..."); } }

        /// <summary>
        /// Like every getter here, this looks up the key on each read and keeps no cached copy.
        /// Before resources load, or when the downloaded table has no entry for the key, it returns
        /// the English literal.
        /// </summary>
        public string NoReportToDisplay { get { return GetLocalizedText("Common.NoReportToDisplay", "No report to display"); } }

        /// <summary>
        /// The key prefix ("Page.") does not have to match the region or the property name; only
        /// the key string is used for the lookup.
        /// </summary>
        public string PageLoading { get { return GetLocalizedText("Page.Loading", "Page is loading..."); } }

        /// <summary>
        /// The lookup key is "Common.ServerError", so a translated table must use exactly that key
        /// for this text to change.
        /// </summary>
        public string ServerError {
            get { return GetLocalizedText("Common.ServerError", "Server error");}
        }
        #endregion

        #region Tooltips

        /// <summary>
        /// Each export tooltip has its own key; an entry missing from the downloaded table affects
        /// only that one tooltip, which keeps its English default.
        /// </summary>
        public string TooltipExportToPDF { get { return GetLocalizedText("Tooltip.ExportToPDF", "Export to PDF"); } }
        public string TooltipExportToRTF { get { return GetLocalizedText("Tooltip.ExportToRTF", "Export to RTF"); } }
        /// <summary>
        /// The key names "Excel" while the default text says the format is 2003 compatible; the
        /// Xlsx tooltip below covers the newer format under a separate key.
        /// </summary>
        public string TooltipExportToExcel { get { return GetLocalizedText("Tooltip.ExportToExcel", "Export to excel 2003 compatible"); } }
        public string TooltipExportToXlsx { get { return GetLocalizedText("Tooltip.ExportToXlsx", "Export to excel"); } }
        public string TooltipExportToHtml { get { return GetLocalizedText("Tooltip.ExportToHtml", "Export to Html"); } }
        public string TooltipExportToCsv { get { return GetLocalizedText("Tooltip.ExportToCsv", "Export to CSV"); } }
        public string TooltipExportToXPS { get { return GetLocalizedText("Tooltip.ExportToXPS", "Export to XPS"); } }

        /// <summary>
        /// The zoom and view tooltips from here down follow the same pattern: one "Tooltip." key
        /// per property, each with an English fallback.
        /// </summary>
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

        /// <summary>
        /// The find tooltips use keys that match the property suffix, so a new find action only
        /// needs a new key and property pair.
        /// </summary>
        public string TooltipFind { get { return GetLocalizedText("Tooltip.Find", "Find"); } }
        public string TooltipFindPrevious { get { return GetLocalizedText("Tooltip.FindPrevious", "Find previous"); } }
        public string TooltipFindNext { get { return GetLocalizedText("Tooltip.FindNext", "Find next"); } }

        /// <summary>
        /// The page navigation tooltips are read on every access, so after PropertyChanged is
        /// raised a bound control shows the new text without being rebuilt.
        /// </summary>
        public string TooltipFirstPage { get { return GetLocalizedText("Tooltip.FirstPage", "First page"); } }
        public string TooltipPreviousPage { get { return GetLocalizedText("Tooltip.PreviousPage", "Previous page"); } }
        public string TooltipNextPage { get { return GetLocalizedText("Tooltip.NextPage", "Next page"); } }
        public string TooltipLastPage { get { return GetLocalizedText("Tooltip.LastPage", "Last page"); } }
        /// <summary>
        /// The lookup key is "Tooltip.CurrentPageNumber", not "Tooltip.CurrentPage", so the
        /// resource table must use the longer key for this property.
        /// </summary>
        public string TooltipCurrentPage { get { return GetLocalizedText("Tooltip.CurrentPageNumber", "Current page"); } }

        /// <summary>
        /// The page mode tooltips from here to the multi page mode follow the standard "Tooltip."
        /// prefix pattern.
        /// </summary>
        public string TooltipSinglePageMode { get { return GetLocalizedText("Tooltip.SinglePageMode", "Single page mode"); } }
        public string TooltipContinuedPageMode { get { return GetLocalizedText("Tooltip.ContinuedPageMode", "Continued page mode"); } }
        public string TooltipMultiPageMode { get { return GetLocalizedText("Tooltip.MultiPageMode", "Multi page mode"); } }

        public string TooltipSearch { get { return GetLocalizedText("Tooltip.Search", "Search..."); } }
        public string TooltipForward { get { return GetLocalizedText("Tooltip.Forward", "Forward"); } }
        public string TooltipBackward { get { return GetLocalizedText("Tooltip.Backward", "Backward"); } }
        public string TooltipPrint { get { return GetLocalizedText("Tooltip.Print", "Print"); } }
        public string TooltipPrintSilently { get { return GetLocalizedText("Tooltip.PrintSilently", "Print to the default printer"); } }

        /// <summary>
        /// Keys in the "Common." group sit beside tooltip properties in this region; the region
        /// grouping has no effect on lookup.
        /// </summary>
        public string SearchNotFound { get { return GetLocalizedText("Common.SearchNotFound", "The search item was not found"); } }
        /// <summary>
        /// The fallback text here is returned as written whenever the table lacks
        /// "Common.SearchWatermark".
        /// </summary>
        public string SearchWatermark { get { return GetLocalizedText("Common.SearchWatermark", "OnSearch..."); } }
        /// <summary>
        /// The property name is RefreshButton, but the key it reads is "Tooltip.Refresh".
        /// </summary>
        public string RefreshButton { get { return GetLocalizedText("Tooltip.Refresh", "ReRender report"); } }

        #endregion

        #region PrintingDialog

        /// <summary>
        /// The printing dialog keys all start with "Printing." and repeat the dialog name in the
        /// key's second part.
        /// </summary>
        public string PrintingDialogTitle { get { return GetLocalizedText("Printing.PrintingDialogTitle", "Print"); } }
        public string PrintingDialogLoadingPage { get { return GetLocalizedText("Printing.PrintingDialogLoadingPage", "Loading pages"); } }
        public string PrintingDialogLoaded { get { return GetLocalizedText("Printing.PrintingDialogLoaded", "Loaded:"); } }
        public string PrintingDialogPreparingPages { get { return GetLocalizedText("Printing.PrintingDialogPreparingPages", "Preparing pages"); } }
        public string PrintingDialogButtonPrint { get { return GetLocalizedText("Printing.PrintingDialogButtonPrint", "Print"); } }
        public string PrintingDialogButtonCancel { get { return GetLocalizedText("Printing.PrintingDialogButtonCancel", "Cancel"); } }
        public string PrintingDialogClickToPrint { get { return GetLocalizedText("Printing.PrintingDialogClickToPrint", "Click Print to print pages"); } }
        public string PrintingDialogPrintingEvent { get { return GetLocalizedText("Printing.PrintingDialogPrintingEvent", "Printing"); } }
        /// <summary>
        /// This is a single word, "of" by default, for use between two counts in the printing
        /// dialog; a translation replaces only that word.
        /// </summary>
        public string PrintingDialogOf { get { return GetLocalizedText("Printing.PrintingDialogOf", "of"); } }
        #endregion

        #region NavigationPanel

        /// <summary>
        /// Gets the value of the localized string for «Pages»
        /// </summary>
        public string DocumentElementPagesTitle { get { return GetLocalizedText("NavigationPanel.Pages", "Pages"); } }

        /// <summary>
        /// Gets the value of the localized string for "Bookmark".
        /// </summary>
        public string DocumentElementTitleBookmark { get { return GetLocalizedText("NavigationPanel.Bookmark", "Bookmark"); } }

        #endregion
        
        #region XlsxOptionsDialog
        /// <summary>
        /// The Xlsx dialog strings use the "XlsxOptionsDialog." prefix followed by a short suffix
        /// equal to the end of the property name.
        /// </summary>
        public string XlsxOptionsDialogTitle { get { return GetLocalizedText("XlsxOptionsDialog.Title", "Xlsx Export Options"); } }
        public string XlsxOptionsDialogCancel { get { return GetLocalizedText("XlsxOptionsDialog.Cancel", "Cancel"); } }
        public string XlsxOptionsDialogOK { get { return GetLocalizedText("XlsxOptionsDialog.OK", "OK"); } }
        public string XlsxOptionsDialogOnOnePage { get { return GetLocalizedText("XlsxOptionsDialog.OnOnePage", "Export to one sheet"); } }
        /// <summary>
        /// Gets the value of the localized string "Without page delimiters"
        /// </summary>
        public string XlsxOptionsDialogExportWithoutPageDelimiters { get { return GetLocalizedText("XlsxOptionsDialog.ExportWithoutPageDelimiters", "Without page delimiters"); } }
        /// <summary>
        /// The key suffix is "ExportAsData" while the default text reads "Keep data types"; only
        /// the key matters for lookup.
        /// </summary>
        public string XlsxOptionsDialogExportAsData { get { return GetLocalizedText("XlsxOptionsDialog.ExportAsData", "Keep data types"); } }
        public string XlsxOptionsDialogPictureQuality { get { return GetLocalizedText("XlsxOptionsDialog.PictureQuality", "Picture quality"); } }
        public string XlsxOptionsDialogCustomResolution { get { return GetLocalizedText("XlsxOptionsDialog.CustomResolution", "Image resolution"); } }
        public string XlsxOptionsDialogImageSettings {get { return GetLocalizedText("XlsxOptionsDialog.ImageSettings", "Image Settings");}}
        public string XlsxOptionsDialogPageRender { get { return GetLocalizedText("XlsxOptionsDialog.PageRender", "Page Render"); } }
        public string XlsxOptionsDialogSheetSettings {get { return GetLocalizedText("XlsxOptionsDialog.SheetSettings", "Sheet Settings"); }}
        public string XlsxOptionsDialogSplitSheetsByGroup { get { return GetLocalizedText("XlsxOptionsDialog.SplitSheetsByGroup", "Split sheets by group"); } }
        public string XlsxOptionsDialogSplitSheetsByPages { get { return GetLocalizedText("XlsxOptionsDialog.SplitSheetsByPages", "Split sheets by pages"); } }
        #endregion

        #region ExcelOptionsDialog
        /// <summary>
        /// The Excel dialog strings use the "ExcelOptionsDialog." prefix and are separate from the
        /// Xlsx dialog strings, even where the texts are the same, such as OK and Cancel.
        /// </summary>
        public string ExcelOptionsDialogAll { get { return GetLocalizedText("ExcelOptionsDialog.All", "All"); } }
        public string ExcelOptionsDialogPages { get { return GetLocalizedText("ExcelOptionsDialog.Pages", "Pages"); } }
        /// <summary>
        /// Gets a string for localization "Enter page number and/or pages ranges separated by commas. For example, 1, 3, 5-1"
        /// </summary>
        public string ExcelOptionsDialogText { get { return GetLocalizedText("ExcelOptionsDialog.Text", "Enter page number and/or pages ranges separated by commas. For example, 1, 3, 5-1");}}
        /// <summary>
        /// Document on sheet and page per sheet are two separate keys, each translated on its own.
        /// </summary>
        public string ExcelOptionsDialogDocumentOnSheet { get { return GetLocalizedText("ExcelOptionsDialog.DocumentOnSheet", "Document on sheet"); } }
        public string ExcelOptionsDialogPagePerSheet { get { return GetLocalizedText("ExcelOptionsDialog.PagePerSheet", "Page per sheet"); } }
        public string ExcelOptionsDialogAccuracy { get { return GetLocalizedText("ExcelOptionsDialog.Accuracy", "Accuracy"); } }
        
        /// <summary>
        /// OK and Cancel are looked up per dialog, so each dialog's buttons can be translated
        /// differently.
        /// </summary>
        public string ExcelOptionsDialogOK { get { return GetLocalizedText("ExcelOptionsDialog.OK", "OK"); } }
        public string ExcelOptionsDialogCancel { get { return GetLocalizedText("ExcelOptionsDialog.Cancel", "Cancel"); } }
        public string ExcelOptionsDialogPageRangeGroup { get { return GetLocalizedText("ExcelOptionsDialog.PageRangeGroup", "Page range"); } }
        public string ExcelOptionsDialogExportModeGroup { get { return GetLocalizedText("ExcelOptionsDialog.ExportModeGroup", "Export mode"); } }
        public string ExcelOptionsDialogTitle { get { return GetLocalizedText("ExcelOptionsDialog.Title", "Excel options dialog"); } }
        public string ExcelOptionsDialogPageBreaks { get { return GetLocalizedText("ExcelOptionsDialog.PageBreaks", "Without page breaks"); } }
        #endregion

        #region PdfOptionsDialog
        /// <summary>
        /// The PDF dialog strings use the "PdfOptionsDialog." prefix, with key suffixes matching
        /// the property suffixes, including the spelling of Textelement.
        /// </summary>
        public string PdfOptionsDialogPageRange { get { return GetLocalizedText("PdfOptionsDialog.PageRange", "Page range"); } }
        public string PdfOptionsDialogAll { get { return GetLocalizedText("PdfOptionsDialog.All", "All"); } }
        public string PdfOptionsDialogPages { get { return GetLocalizedText("PdfOptionsDialog.Pages", "Pages"); } }
        /// <summary>
        /// Gets a string for localization "Enter page number and/or pages ranges separated by commas. For example, 1, 3, 5-1"
        /// </summary>
        public string PdfOptionsDialogTextelement { get { return GetLocalizedText("PdfOptionsDialog.Textelement", "Enter page number and/or pages ranges separated by commas. For example, 1, 3, 5-1"); } }
        public string PdfOptionsDialogImageSettings { get { return GetLocalizedText("PdfOptionsDialog.ImageSettings", "Image settings"); } }
        public string PdfOptionsDialogKeepOriginal { get { return GetLocalizedText("PdfOptionsDialog.KeepOriginal", "Keep original image resolution and quality"); } }
        public string PdfOptionsDialogCustomResolution { get { return GetLocalizedText("PdfOptionsDialog.CustomResolution", "Custom resolution"); } }
        public string PdfOptionsDialogImageQuality { get { return GetLocalizedText("PdfOptionsDialog.ImageQuality", "Image quality"); } }
        public string PdfOptionsDialogSecuritySettings { get { return GetLocalizedText("PdfOptionsDialog.SecuritySettings", "Security settings"); } }
        public string PdfOptionsDialogEncryptionLevel { get { return GetLocalizedText("PdfOptionsDialog.EncryptionLevel", "Encryption level"); } }
        public string PdfOptionsDialogNone { get { return GetLocalizedText("PdfOptionsDialog.None", "None"); } }
        /// <summary>
        /// The encryption level texts carry their bit lengths in the default strings; a translated
        /// entry replaces the whole text, numbers included.
        /// </summary>
        public string PdfOptionsDialogLow { get { return GetLocalizedText("PdfOptionsDialog.Low", "Low (40-bit RC4)"); } }
        public string PdfOptionsDialogHigh { get { return GetLocalizedText("PdfOptionsDialog.High", "High (128-bit RC4)"); } }

        /// <summary>
        /// The password and permission texts from here on keep the property's spelling in both the
        /// key and the property name, so a table entry must use the same spelling to match.
        /// </summary>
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
        /// <summary>
        /// This is the last PDF dialog string; its key suffix matches the property suffix.
        /// </summary>
        public string PdfOptionsDialogImageReusing { get { return GetLocalizedText("PdfOptionsDialog.ImageReusing", "Image reusing (hash comparing used)"); } }
        #endregion
        
        #region CsvOptionsDialog
        
        /// <summary>
        /// The CSV keys repeat the dialog name: the key is "CsvOptionsDialog." followed by the full
        /// property name, for example "CsvOptionsDialog.CsvOptionsDialogTitle".
        /// </summary>
        public string CsvOptionsDialogTitle { get {return GetLocalizedText("CsvOptionsDialog.CsvOptionsDialogTitle", "CSV export options");}}
        public string CsvOptionsDialogOK { get {return GetLocalizedText("CsvOptionsDialog.CsvOptionsDialogOK", "OK");}}
        public string CsvOptionsDialogCancel { get {return GetLocalizedText("CsvOptionsDialog.CsvOptionsDialogCancel", "Cancel");}}
        public string CsvOptionsDialogSeparator { get {return GetLocalizedText("CsvOptionsDialog.CsvOptionsDialogSeparator", "Separator");}}
        public string CsvOptionsDialogEncoding { get {return GetLocalizedText("CsvOptionsDialog.CsvOptionsDialogEncoding", "Encoding");}}
        public string CsvOptionsDialogCsvOptions { get {return GetLocalizedText("CsvOptionsDialog.CsvOptionsDialogCsvOptions", "CSV options");}}
        
        #endregion
        
        #endregion

        /// <summary>
        /// Each of these constants holds the name of a property above, not its lookup key. That
        /// makes it usable as a binding path for SetBinding or as the name carried by a
        /// PropertyChanged event.
        /// </summary>
        public const string ProgressRenderingProperty = "ProgressRendering";
        public const string ProgressLoadingProperty = "ProgressLoading";
        public const string NoReportToDisplayProperty = "NoReportToDisplay";
        public const string PageLoadingProperty = "PageLoading";
        public const string ServerErrorProperty = "ServerError";
        public const string TooltipExportToPDFProperty = "TooltipExportToPDF";
        public const string TooltipExportToRTFProperty = "TooltipExportToRTF";
        public const string TooltipExportToExcelProperty = "TooltipExportToExcel";
        public const string TooltipExportToXlsxProperty = "TooltipExportToXlsx";
        public const string TooltipExportToHtmlProperty = "TooltipExportToHtml";
        public const string TooltipExportToCsvProperty = "TooltipExportToCsv";
        public const string TooltipExportToXPSProperty = "TooltipExportToXPS";
        public const string TooltipZoom100Property = "TooltipZoom100";
        public const string TooltipWholePageProperty = "TooltipWholePage";
        public const string TooltipPageWidthProperty = "TooltipPageWidth";
        public const string TooltipPanProperty = "TooltipPan";
        public const string TooltipSelectProperty = "TooltipSelect";
        public const string TooltipZoomOutProperty = "TooltipZoomOut";
        public const string TooltipZoomInProperty = "TooltipZoomIn";
        public const string TooltipZoomDecreaseProperty = "TooltipZoomDecrease";
        public const string TooltipZoomIncreaseProperty = "TooltipZoomIncrease";
        public const string TooltipZoomDynamicProperty = "TooltipZoomDynamic";
        public const string TooltipZoomToRegionProperty = "TooltipZoomToRegion";
        public const string TooltipFindProperty = "TooltipFind";
        public const string TooltipFindPreviousProperty = "TooltipFindPrevious";
        public const string TooltipFindNextProperty = "TooltipFindNext";
        public const string TooltipFirstPageProperty = "TooltipFirstPage";
        public const string TooltipPreviousPageProperty = "TooltipPreviousPage";
        public const string TooltipNextPageProperty = "TooltipNextPage";
        public const string TooltipLastPageProperty = "TooltipLastPage";
        public const string TooltipCurrentPageProperty = "TooltipCurrentPage";
        public const string TooltipSinglePageModeProperty = "TooltipSinglePageMode";
        public const string TooltipContinuedPageModeProperty = "TooltipContinuedPageMode";
        public const string TooltipMultiPageModeProperty = "TooltipMultiPageMode";
        public const string TooltipSearchProperty = "TooltipSearch";
        public const string TooltipForwardProperty = "TooltipForward";
        public const string TooltipBackwardProperty = "TooltipBackward";
        public const string TooltipPrintProperty = "TooltipPrint";
        public const string TooltipPrintSilentlyProperty = "TooltipPrintSilently";
        public const string SearchNotFoundProperty = "SearchNotFound";
        public const string SearchWatermarkProperty = "SearchWatermark";
        public const string PrintingDialogTitleProperty = "PrintingDialogTitle";
        public const string PrintingDialogLoadingPageProperty = "PrintingDialogLoadingPage";
        public const string PrintingDialogLoadedProperty = "PrintingDialogLoaded";
        public const string PrintingDialogPreparingPagesProperty = "PrintingDialogPreparingPages";
        public const string PrintingDialogButtonPrintProperty = "PrintingDialogButtonPrint";
        public const string PrintingDialogButtonCancelProperty = "PrintingDialogButtonCancel";
        public const string PrintingDialogClickToPrintProperty = "PrintingDialogClickToPrint";
        public const string PrintingDialogPrintingEventProperty = "PrintingDialogPrintingEvent";
        public const string PrintingDialogOfProperty = "PrintingDialogOf";
        public const string RefreshButtonProperty = "RefreshButton";
        public const string DocumentElementPagesTitleProperty = "DocumentElementPagesTitle";
        /// <summary>
        /// The constant's name differs from its value; the value "DocumentElementTitleBookmark" is
        /// the name of the actual property, which is what a binding path needs.
        /// </summary>
        public const string DocumentElementBookmarkTitleProperty = "DocumentElementTitleBookmark";
        public const string XlsxOptionsDialogTitleProperty = "XlsxOptionsDialogTitle";
        public const string XlsxOptionsDialogCancelProperty = "XlsxOptionsDialogCancel";
        public const string XlsxOptionsDialogOKProperty = "XlsxOptionsDialogOK";
        public const string XlsxOptionsDialogOnOnePageProperty = "XlsxOptionsDialogOnOnePage";
        public const string XlsxOptionsDialogExportWithoutPageDelimitersProperty = "XlsxOptionsDialogExportWithoutPageDelimiters";
        public const string XlsxOptionsDialogExportAsDataProperty = "XlsxOptionsDialogExportAsData";
        public const string XlsxOptionsDialogPictureQualityProperty = "XlsxOptionsDialogPictureQuality";
        public const string XlsxOptionsDialogCustomResolutionProperty = "XlsxOptionsDialogCustomResolution";
        public const string XlsxOptionsDialogImageSettingsProperty = "XlsxOptionsDialogImageSettings";
        public const string XlsxOptionsDialogPageRenderProperty = "XlsxOptionsDialogPageRender";
        public const string XlsxOptionsDialogSheetSettingsProperty = "XlsxOptionsDialogSheetSettings";
        public const string XlsxOptionsDialogSplitSheetsByGroupProperty = "XlsxOptionsDialogSplitSheetsByGroup";
        public const string XlsxOptionsDialogSplitSheetsByPagesProperty = "XlsxOptionsDialogSplitSheetsByPages";
        public const string ExcelOptionsDialogAllProperty = "ExcelOptionsDialogAll";
        public const string ExcelOptionsDialogPagesProperty = "ExcelOptionsDialogPages";
        public const string ExcelOptionsDialogTextProperty = "ExcelOptionsDialogText";
        public const string ExcelOptionsDialogDocumentOnSheetProperty = "ExcelOptionsDialogDocumentOnSheet";
        public const string ExcelOptionsDialogPagePerSheetProperty = "ExcelOptionsDialogPagePerSheet";
        public const string ExcelOptionsDialogAccuracyProperty = "ExcelOptionsDialogAccuracy";
        public const string ExcelOptionsDialogOKProperty = "ExcelOptionsDialogOK";
        public const string ExcelOptionsDialogCancelProperty = "ExcelOptionsDialogCancel";
        public const string ExcelOptionsDialogPageRangeGroupProperty = "ExcelOptionsDialogPageRangeGroup";
        public const string ExcelOptionsDialogExportModeGroupProperty = "ExcelOptionsDialogExportModeGroup";
        public const string ExcelOptionsDialogTitleProperty = "ExcelOptionsDialogTitle";
        public const string ExcelOptionsDialogPageBreaksProperty = "ExcelOptionsDialogPageBreaks";
        public const string PdfOptionsDialogPageRangeProperty = "PdfOptionsDialogPageRange";
        public const string PdfOptionsDialogAllProperty = "PdfOptionsDialogAll";
        public const string PdfOptionsDialogPagesProperty = "PdfOptionsDialogPages";
        public const string PdfOptionsDialogTextelementProperty = "PdfOptionsDialogTextelement";
        public const string PdfOptionsDialogImageSettingsProperty = "PdfOptionsDialogImageSettings";
        public const string PdfOptionsDialogKeepOriginalProperty = "PdfOptionsDialogKeepOriginal";
        public const string PdfOptionsDialogCustomResolutionProperty = "PdfOptionsDialogCustomResolution";
        public const string PdfOptionsDialogImageQualityProperty = "PdfOptionsDialogImageQuality";
        public const string PdfOptionsDialogSecuritySettingsProperty = "PdfOptionsDialogSecuritySettings";
        public const string PdfOptionsDialogEncryptionLevelProperty = "PdfOptionsDialogEncryptionLevel";
        public const string PdfOptionsDialogNoneProperty = "PdfOptionsDialogNone";
        public const string PdfOptionsDialogLowProperty = "PdfOptionsDialogLow";
        public const string PdfOptionsDialogHighProperty = "PdfOptionsDialogHigh";
        public const string PdfOptionsDialogRequiredPasswordProperty = "PdfOptionsDialogRequiredPassword";
        public const string PdfOptionsDialogDocumentOPTextProperty = "PdfOptionsDialogDocumentOPText";
        public const string PdfOptionsDialogGenerateChangePermissionsProperty = "PdfOptionsDialogGenerateChangePermissions";
        public const string PdfOptionsDialogChangeParmissionsPaswordTextProperty = "PdfOptionsDialogChangeParmissionsPaswordText";
        public const string PdfOptionsDialogAllowPrintingProperty = "PdfOptionsDialogAllowPrinting";
        public const string PdfOptionsDialogAllowCommentingProperty = "PdfOptionsDialogAllowCommenting";
        public const string PdfOptionsDialogAllowChangingProperty = "PdfOptionsDialogAllowChanging";
        public const string PdfOptionsDialogAllowCopyingProperty = "PdfOptionsDialogAllowCopying";
        public const string PdfOptionsDialogCompressProperty = "PdfOptionsDialogCompress";
        public const string PdfOptionsDialogEmbedFontsProperty = "PdfOptionsDialogEmbedFonts";
        public const string PdfOptionsDialogOKProperty = "PdfOptionsDialogOK";
        public const string PdfOptionsDialogCancelProperty = "PdfOptionsDialogCancel";
        public const string PdfOptionsDialogTitleProperty = "PdfOptionsDialogTitle";
        public const string PdfOptionsDialogImageReusingProperty = "PdfOptionsDialogImageReusing";
        /// <summary>
        /// The CSV constants hold property names, which differ from the longer
        /// "CsvOptionsDialog.CsvOptionsDialog..." lookup keys those properties use.
        /// </summary>
        public const string CsvOptionsDialogTitleProperty = "CsvOptionsDialogTitle";
        public const string CsvOptionsDialogOKProperty = "CsvOptionsDialogOK";
        public const string CsvOptionsDialogCancelProperty = "CsvOptionsDialogCancel";
        public const string CsvOptionsDialogSeparatorProperty = "CsvOptionsDialogSeparator";
        public const string CsvOptionsDialogEncodingProperty = "CsvOptionsDialogEncoding";
        public const string CsvOptionsDialogCsvOptionsProperty = "CsvOptionsDialogCsvOptions";

        /// <summary>
        /// Used only to obtain the IReportViewer service, for its ServiceUrl and as the dispatcher
        /// owner when events are raised.
        /// </summary>
        readonly ViewManager viewManager;

        /// <summary>
        /// Starts empty, so every getter returns its default until a download succeeds. The field
        /// is only ever replaced by assignment, never changed in place, so a reader on any thread
        /// sees either the old map or the complete new one.
        /// </summary>
        Dictionary<string, string> localizeDictionary = new Dictionary<string, string>();

        /// <summary>
        /// Shared lookup behind every string property; unknown keys, and reads made before loading,
        /// give the caller's default.
        /// </summary>
        internal string GetLocalizedText(string key, string defaultValue)
        {
            // TryGetValue leaves value null when the key is missing, which the return statement
            // treats as the signal to use the default.
            string value;
            localizeDictionary.TryGetValue(key, out value);

            // Example: with the map holding "Tooltip.Print" mapped to "Imprimer",
            // GetLocalizedText("Tooltip.Print", "Print") returns "Imprimer"; with an empty map it
            // returns "Print".
            return null == value ? defaultValue : value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizationManager"/> class.
        /// </summary>
        /// <param name="viewManager">Reference to <see cref="ViewManager"/>.</param>
        public LocalizationManager(ViewManager viewManager)
        {
            // The constructor only stores the reference; no network work starts until
            // LoadResources is called.
            this.viewManager = viewManager;
        }

        /// <summary>
        /// Starts the asynchronous load chain: Init call, then resource GET, then parse, then
        /// events. The method returns at once, and the texts change later, when Loaded fires. Each
        /// call creates its own client, so if it is called twice, whichever response is processed
        /// last sets the map.
        /// </summary>
        internal void LoadResources(System.ServiceModel.Channels.Binding binding)
        {
            // The service address is read from the viewer at call time, so the viewer's ServiceUrl
            // must already be set when LoadResources runs.
            var address = new EndpointAddress(viewManager.GetService<IReportViewer>().ServiceUrl);
            // The caller's binding decides the transport for the Init call; the later resource
            // request does not use it and goes through HttpWebRequest.
            var client = new ReportService.ReportServiceClient(binding, address);
            // The handler is attached before InitAsync so the completion cannot be missed.
            client.InitCompleted += client_InitCompleted;
            // The resource download is chained behind this call and begins only inside
            // client_InitCompleted.
            client.InitAsync();
        }

        /// <summary>
        /// The handler does not read e, so the resource request is issued whatever outcome the Init
        /// call reports.
        /// </summary>
        private void client_InitCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // The URL is the service root plus a REST path, with the culture as a query value; for
            // a UI culture named "de-DE" it ends in "/Rest/GetResource?culture=de-DE".
            string uri = String.Format("{0}/Rest/GetResource?culture={1}",  viewManager.GetService<IReportViewer>().ServiceUrl, CultureName);

            // A separate HTTP request is used here rather than the service client; the cast is
            // needed because Create returns a WebRequest.
            var request = (HttpWebRequest)HttpWebRequest.Create(new Uri(uri));
            request.Method = "GET";
            // The request object is passed as the async state so that ResponseProceed can call
            // EndGetResponse on the same instance.
            request.BeginGetResponse(ResponseProceed, request);
        }

        /// <summary>
        /// Runs as the completion callback of the GET, off the UI thread, which is why the events
        /// are marshalled through the dispatcher below.
        /// </summary>
        private void ResponseProceed(IAsyncResult result)
        {
            // Recovers the request passed as state to BeginGetResponse; it is needed to complete
            // the call.
            var request = (HttpWebRequest)result.AsyncState;

            HttpWebResponse response;
            try
            {
                // EndGetResponse throws for failed requests and for many non-success statuses,
                // which the catch below absorbs.
                response = (HttpWebResponse)request.EndGetResponse(result);
            }
            catch
            {
                // When the request fails, the method returns without raising any event, so the map
                // stays as it was and the English defaults remain in use.
                return;
            }

            // The stream is taken before the status check so that the finally block can close it
            // on every path.
            Stream stream = response.GetResponseStream();
            try
            {
                // The map is replaced only for a 200 response with a non-empty body; any other
                // status or an empty body leaves the current texts unchanged.
                if (HttpStatusCode.OK == response.StatusCode && null != stream && stream.Length > 0 && null != stream)
                {
                    // Parsing is done on this background thread into a new dictionary, so the
                    // shared map is never seen half-filled.
                    var dictionary = LoadDictionary(stream);
                    if (null != dictionary)
                    {
                        // The swap happens first and the events follow. Getters called after the
                        // swap already return new texts, and the events go through the viewer's
                        // dispatcher because bound controls must be updated on the UI thread.
                        this.localizeDictionary = dictionary;
                        ((DependencyObject)viewManager.GetService<IReportViewer>()).Dispatcher.BeginInvoke(RaiseLoaded);
                    }
                }
            }
            finally
            {
                // Closing here runs on success, on rejection of the response, and when parsing or
                // dispatching throws.
                if (null != stream)
                    stream.Close();
            }
        }

        /// <summary>
        /// Read when the Init completion handler builds the URL, so it reflects the UI culture of
        /// the thread that runs that handler.
        /// </summary>
        static string CultureName
        {
            get
            {
                // Name is the standard culture tag, such as "en-US", and is placed into the query
                // string unescaped.
                return Thread.CurrentThread.CurrentUICulture.Name;
            }
        }

        /// <summary>
        /// Parses XML in which each entry element carries a key attribute and its text content. It
        /// always returns a dictionary, which may be partial or empty.
        /// </summary>
        static Dictionary<string, string> LoadDictionary(Stream xmlStream)
        {
            // Filled locally and handed back whole, so the caller can publish it with a single
            // assignment.
            var resultDictionary = new Dictionary<string,string>();
            // The reader is created with default settings, so entity references in text are
            // expanded and whitespace-only nodes get their own node types, which the inner loop
            // skips.
            var xmlReader = XmlReader.Create(xmlStream);

            try
            {
                // The outer loop walks every node in document order; only start tags of entry
                // elements are acted on.
                while (xmlReader.Read())
                {
                    const string ENTRY = "entry";
                    // The name is compared as written, including any prefix, so "x:entry" does not
                    // match. An entry without a key attribute is skipped together with all of its
                    // content.
                    if (xmlReader.NodeType != XmlNodeType.Element || xmlReader.Name != ENTRY || !xmlReader.MoveToAttribute("key"))
                        continue;

                    // While positioned on the attribute, Value is the attribute text, for example
                    // "Tooltip.Print" for <entry key="Tooltip.Print">.
                    string key = xmlReader.Value;
                    // This returns to the element node, because IsEmptyElement is only meaningful
                    // on the element itself.
                    xmlReader.MoveToElement();
                    // A self-closing entry such as <entry key="A"/> has no text and adds nothing;
                    // the key then keeps its code default.
                    if (xmlReader.IsEmptyElement)
                        continue;
                    // The inner loop reads forward from the entry's start tag until it finds text
                    // or reaches the matching end tag.
                    while (xmlReader.Read())
                    {
                        // Reaching </entry> without any text means the entry had only child
                        // elements, comments or whitespace, so no value is stored.
                        if (xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Name == ENTRY)
                            break;

                        // Comments, whitespace, CDATA sections and nested tags are passed over;
                        // only a Text node supplies the value, even one inside a nested child
                        // element.
                        if (xmlReader.NodeType != XmlNodeType.Text)
                            continue;

                        // The indexer overwrites, so when a key appears twice the later entry
                        // wins. Example: <entry key="A">One</entry><entry key="A">Two</entry>
                        // leaves "A" mapped to "Two".
                        resultDictionary[key] = xmlReader.Value;
                        // Only the first text node is kept; the outer loop then resumes and
                        // ignores the rest of the entry, including its end tag.
                        break;
                    }
                }
            }
            catch
            {
            }

            // If the XML is malformed, the catch above stops parsing quietly, and the entries read
            // before the error are still returned.
            return resultDictionary;
        }

        /// <summary>
        /// Invoked on the UI thread through the dispatcher, after the new map is already in place,
        /// so handlers and bindings read the translated texts.
        /// </summary>
        private void RaiseLoaded()
        {
            // Loaded is raised before any PropertyChanged notification, so its subscribers run
            // while bound controls still show the old texts.
            if (null != Loaded)
                Loaded(this, EventArgs.Empty);

            // The handler field is checked once, then invoked for each property, so subscribers
            // receive one event per property name.
            if (null != PropertyChanged)
            {
                // GetType() includes properties declared in derived types. GetProperties() returns
                // only public properties, so the private static CultureName is left out.
                var properties = GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                    PropertyChanged(this, new PropertyChangedEventArgs(property.Name));
            }
        }

        /// <summary>
        /// Occurs upon completion of loading all resources.
        /// </summary>
        public event EventHandler Loaded;

        #region INotifyPropertyChanged Implementation

        /// <summary>
        /// Occurs when the value of properties changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Helper Methods

        /// <summary>
        /// Sets the binding on the specified dependency property.
        /// </summary>
        /// <param name="element">The dependency object to bind.</param>
        /// <param name="property">The identifier for the dependency property to bind to.</param>
        /// <param name="path">
        /// Initializes a new instance of the <see cref="T:System.Windows.Data.Binding" /> class,
        /// using the specified property path.
        /// </param>
        public void SetBinding(FrameworkElement element, DependencyProperty property, string path)
        {
            // Source is this manager, so the path names a property here, such as the value of
            // TooltipPrintProperty ("TooltipPrint"). The PropertyChanged events from RaiseLoaded
            // then refresh the target.
            var binding = new Binding(path) { Source = this };
            // A binding made before the resources load first shows the English default and
            // switches to the translated text when the notifications arrive.
            element.SetBinding(property, binding);
        }

        #endregion

    }
}
