using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Xml;

#if SILVERLIGHT
using System.Net;
using System.ServiceModel;
using System.Threading;

namespace GarteTo.ReportingServices.Viewer.Client.Localization
#else
namespace GarteTo.ReportingServices.Viewer.WPF.Localization
#endif
{
    /// <summary>
    /// Exposes every interface text as a read-only property for data binding. Each getter looks up
    /// a dotted key such as "Progress.Initializing" in the loaded dictionary and falls back to its
    /// built-in English text, so the viewer shows something before or without a localization file.
    /// </summary>
    public class LocalizationManager : INotifyPropertyChanged
    {
        #region fields

        /// <summary>
        /// These constants hold property names, not XML keys. For example,
        /// CredentialsPasswordProperty names the CredentialsPassword property, whose text is read
        /// from the key "Credentials.Password".
        /// </summary>
        public const string CredentialsPasswordProperty = "CredentialsPassword";

        public const string CredentialsUsernameProperty = "CredentialsUsername";

        public const string NoReportToDisplayProperty = "NoReportToDisplay";

        public const string ReportIsEmptyProperty = "ReportIsEmpty";

        public const string PageLoadingProperty = "PageLoading";

        public const string ProgressInitializingProperty = "ProgressInitializing";

        public const string ProgressLoadingProperty = "ProgressLoading";

        public const string ProgressRenderingProperty = "ProgressRendering";

        public const string SearchNotFoundProperty = "SearchNotFound";

        public const string SearchWatermarkProperty = "SearchWatermark";

        public const string ServerErrorProperty = "ServerError";

        public const string ServerErrorTextProperty = "ServerErrorText";

        public const string TooltipBackwardProperty = "TooltipBackward";

        public const string TooltipContinuedPageModeProperty = "TooltipContinuedPageMode";

        public const string TooltipCredentialsProperty = "TooltipCredentials";

        public const string TooltipCurrentPageProperty = "TooltipCurrentPage";

        public const string TooltipExportToCSVProperty = "TooltipExportToCSV";

        public const string TooltipExportToExcelProperty = "TooltipExportToExcel";

        public const string TooltipExportToOpenXMLExcelProperty = "TooltipExportToOpenXMLExcel";

        public const string TooltipExportToHtmlProperty = "TooltipExportToHtml";

        public const string TooltipExportToMHTMLProperty = "TooltipExportToMHTML";

        public const string TooltipExportToPDFProperty = "TooltipExportToPDF";

        public const string TooltipExportToRTFProperty = "TooltipExportToRTF";

        public const string TooltipExportToTIFFProperty = "TooltipExportToTIFF";

        public const string TooltipExportToWordProperty = "TooltipExportToWord";

        public const string TooltipExportToOpenXMLWordProperty = "TooltipExportToOpenXMLWord";

        public const string TooltipExportToXMLProperty = "TooltipExportToXML";

        public const string TooltipExportToXPSProperty = "TooltipExportToXPS";

        public const string TooltipFindNextProperty = "TooltipFindNext";

        public const string TooltipFindPreviousProperty = "TooltipFindPrevious";

        public const string TooltipFindProperty = "TooltipFind";

        public const string TooltipFirstPageProperty = "TooltipFirstPage";

        public const string TooltipForwardProperty = "TooltipForward";

        public const string TooltipLastPageProperty = "TooltipLastPage";

        public const string TooltipMultiPageModeProperty = "TooltipMultiPageMode";

        public const string TooltipMultiValueParameterHelpProperty = "TooltipMultiValueParameterHelp";

        public const string TooltipNextPageProperty = "TooltipNextPage";

        public const string TooltipPageWidthProperty = "TooltipPageWidth";

        public const string TooltipPanProperty = "TooltipPan";

        public const string TooltipParametersProperty = "TooltipParameters";

        public const string TooltipPreviousPageProperty = "TooltipPreviousPage";

        public const string TooltipPrintProperty = "TooltipPrint";

        public const string TooltipSearchProperty = "TooltipSearch";

        public const string TooltipSelectProperty = "TooltipSelect";

        public const string TooltipSinglePageModeProperty = "TooltipSinglePageMode";

        public const string TooltipWholePageProperty = "TooltipWholePage";

        public const string TooltipZoom100Property = "TooltipZoom100";

        public const string TooltipZoomDecreaseProperty = "TooltipZoomDecrease";

        public const string TooltipZoomDynamicProperty = "TooltipZoomDynamic";

        public const string TooltipZoomIncreaseProperty = "TooltipZoomIncrease";

        public const string TooltipZoomInProperty = "TooltipZoomIn";

        public const string TooltipZoomOutProperty = "TooltipZoomOut";

        public const string TooltipZoomToRegionProperty = "TooltipZoomToRegion";

        public const string PrintingDialogTitleProperty = "PrintingDialogTitle";

        public const string PrintingDialogLoadingPageProperty = "PrintingDialogLoadingPage";

        public const string PrintingDialogLoadedProperty = "PrintingDialogLoaded";

        public const string PrintingDialogPreparingPagesProperty = "PrintingDialogPreparingPages";

        public const string PrintingDialogButtonPrintProperty = "PrintingDialogButtonPrint";

        public const string PrintingDialogClickToPrintProperty = "PrintingDialogClickToPrint";

        public const string PrintingDialogPrintingEventProperty = "PrintingDialogPrintingEvent";

        public const string PrintingDialogOfProperty = "PrintingDialogOf";

        public const string ParametersSetParametersProperty = "ParametersSetParameters";

        public const string ParametersSetCredentialsProperty = "ParametersSetCredentials";

        public const string ParametersCancelProperty = "ParametersCancel";

        public const string DocumentElementPagesTitleProperty = "DocumentElementPagesTitle";

        /// <summary>
        /// The value is "DocumentElementTitleBookmark" because that is the property's name, even
        /// though the constant's own name differs. The text itself comes from the key
        /// "NavigationPanel.Bookmark".
        /// </summary>
        public const string DocumentElementBookmarkTitleProperty = "DocumentElementTitleBookmark";

        public const string RefreshButtonProperty = "RefreshButton";

        private readonly ViewManager _viewManager;

        /// <summary>
        /// Starts empty, so every property returns its default until a dictionary is loaded. A load
        /// replaces it as a whole and never merges into it.
        /// </summary>
        private Dictionary<string, string> _localizeDictionary = new Dictionary<string, string>();
        #endregion fields

        public LocalizationManager(ViewManager viewManager)
        {
            // Used only to reach the viewer's dispatcher when a new localization is loaded.
            _viewManager = viewManager;
        }

        /// <summary> 
        /// Loads the localization from the given stream.
        /// </summary>
        public void LoadLocalization(Stream source)
        {
            // Replaces all current texts with the entries read from the stream. A stream that
            // fails to parse still yields the entries read before the error, possibly none. Texts
            // missing from it then fall back to their defaults rather than keeping earlier
            // translations. The stream is not closed here, so the caller still owns it.
            Dictionary<string, string> d = LoadDictionary(source);
            if (d != null)
            {
                // The swap takes effect at once. The change notification is queued on the viewer's
                // dispatcher, so bindings refresh on the UI thread even when this method runs on
                // another thread. The IReportViewer service must be a DependencyObject for the
                // cast to succeed.
                _localizeDictionary = d;
                ((DependencyObject)_viewManager.GetService<IReportViewer>()).Dispatcher.BeginInvoke(new Action(RaiseLoaded));
            }
        }

#if SILVERLIGHT
        /// <summary>
        /// The Silverlight viewer's texts come from its resource service: the address the report
        /// service's Init names, or the report service's own.
        /// </summary>
        private string _resourceServiceUrl;

        /// <summary>
        /// Asks the report service for its resource service, then loads the texts of the UI culture.
        /// </summary>
        internal void LoadResources(System.ServiceModel.Channels.Binding binding)
        {
            var client = new ReportService.ReportServiceClient(binding, new EndpointAddress(_viewManager.GetService<IReportViewer>().ServiceUrl));
            client.InitCompleted += (sender, e) =>
            {
                _resourceServiceUrl = e.Error == null && !string.IsNullOrEmpty(e.Result.ResourceServiceURL) ? e.Result.ResourceServiceURL : null;
                LoadDictionary(Thread.CurrentThread.CurrentUICulture.Name);
            };
            client.InitAsync();
        }

        /// <summary>
        /// Loads the texts of a culture from the resource service ("{url}/Rest/GetResource?culture=de-DE");
        /// a failed request keeps the texts there are.
        /// </summary>
        public void LoadDictionary(string culture)
        {
            string url = _resourceServiceUrl ?? _viewManager.GetService<IReportViewer>().ServiceUrl;
            var request = WebRequest.Create(new Uri(url + "/Rest/GetResource?culture=" + Uri.EscapeDataString(culture)));
            request.BeginGetResponse(result =>
            {
                try
                {
                    using (WebResponse response = request.EndGetResponse(result))
                    {
                        LoadLocalization(response.GetResponseStream());
                    }
                }
                catch (WebException)
                {
                }
            }, null);
        }

#endif
        /// <summary>
        /// Gets localized string of the ProgressInitializing field.
        /// </summary>
        public string ProgressInitializing 
        {
            get 
            {
                // Keys are matched exactly and case-sensitively, so a file entry must use
                // "Progress.Initializing" as written here.
                return GetLocalizedText("Progress.Initializing", "Initializing..."); 
            }
        }

        /// <summary>
        /// Gets localized string of the ProgressRendering field.
        /// </summary>
        public string ProgressRendering 
        {
            get 
            {
                return GetLocalizedText("Progress.Rendering", "Rendering...");
            }
        }

        /// <summary>
        /// Gets localized string of the ProgressLoading field.
        /// </summary>
        public string ProgressLoading 
        {
            get 
            {
                return GetLocalizedText("Progress.Loading", "Loading...");
            }
        }

        /// <summary>
        /// Gets localized string of the NoReportToDisplay field.
        /// </summary>
        public string NoReportToDisplay
        {
            get 
            {
                return GetLocalizedText("Common.NoReportToDisplay", "No report to display");
            }
        }

        /// <summary>
        /// Gets localized string of the ReportIsEmpty field.
        /// </summary>
        public string ReportIsEmpty
        {
            get
            {
                return GetLocalizedText("Common.ReportIsEmpty", "Report is empty");
            }
        }

        /// <summary>
        /// Gets localized string of the PageLoading field.
        /// </summary>
        public string PageLoading
        {
            get 
            {
                return GetLocalizedText("Page.Loading", "Page is loading...");
            }
        }

        /// <summary>
        /// Gets localized string of the ServerError field.
        /// </summary>
        public string ServerError
        {
            get 
            {
                return GetLocalizedText("Common.ServerError", "Server error");
            }
        }

        /// <summary> 
        /// Gets localized string with the message: 
        /// "The document is expired. Please refresh your document." 
        /// </summary>
        public string DocumentIsExpiredErrorText
        {
            get
            {
                return GetLocalizedText("Common.DocumentIsExpired", "The document is expired. Please refresh your document.");
            }
        }

        /// <summary> 
        /// Gets localized string with the message: 
        /// "Response URI is \"{0}\"."
        /// </summary>
        public string ResponseURI
        {
            get
            {
                // The default carries a {0} placeholder for the URI. A translated entry should
                // keep it so the text stays a valid format string.
                return GetLocalizedText("Common.ResponseURI", "Response URI is \"{0}\".");
            }
        }

        /// <summary>
        /// Gets localized string of the ServerErrorText field.
        /// </summary>
        public string ServerErrorText
        {
            get 
            {
                return GetLocalizedText("Common.ServerErrorText", "An error occurred on the server. Please contact the system administrator. ");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipExportToPDF field.
        /// </summary>
        public string TooltipExportToPDF 
        {
            get 
            {
                return GetLocalizedText("Tooltip.ExportToPDF", "Export to PDF");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipExportToRTF field.
        /// </summary>
        public string TooltipExportToRTF
        {
            get 
            {
                return GetLocalizedText("Tooltip.ExportToRTF", "Export to RTF");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipExportToExcel field.
        /// </summary>
        public string TooltipExportToExcel
        {
            get
            {
                return GetLocalizedText("Tooltip.ExportToExcel", "Export to excel");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipExportToOpenXMLExcel field.
        /// </summary>
        public string TooltipExportToOpenXMLExcel
        {
            get
            {
                return GetLocalizedText("Tooltip.ExportToOpenXMLExcel", "Export to OpenXML excel");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipExportToHtml field.
        /// </summary>
        public string TooltipExportToHtml
        {
            get 
            {
                return GetLocalizedText("Tooltip.ExportToHtml", "Export to Html");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipExportToXPS field.
        /// </summary>
        public string TooltipExportToXPS
        {
            get  
            {
                return GetLocalizedText("Tooltip.ExportToXPS", "Export to XPS");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipExportToXML field.
        /// </summary>
        public string TooltipExportToXML
        {
            get 
            {
                return GetLocalizedText("Tooltip.ExportToXML", "Export to XML");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipExportToCSV field.
        /// </summary>
        public string TooltipExportToCSV
        {
            get 
            {
                return GetLocalizedText("Tooltip.ExportToCSV", "Export to CSV");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipExportToTIFF field.
        /// </summary>
        public string TooltipExportToTIFF
        {
            get 
            {
                return GetLocalizedText("Tooltip.ExportToTIFF", "Export to TIFF");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipExportToMHTML field.
        /// </summary>
        public string TooltipExportToMHTML
        {
            get 
            {
                return GetLocalizedText("Tooltip.ExportToMHTML", "Export to MHTML");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipExportToWord field.
        /// </summary>
        public string TooltipExportToWord 
        {
            get 
            {
                return GetLocalizedText("Tooltip.ExportToWord", "Export to word");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipExportToOpenXMLWord field.
        /// </summary>
        public string TooltipExportToOpenXMLWord
        {
            get
            {
                return GetLocalizedText("Tooltip.ExportToOpenXMLWord", "Export to OpenXML word");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipPrint field.
        /// </summary>
        public string TooltipPrint 
        {
            get 
            {
                return GetLocalizedText("Tooltip.Print", "Print");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipZoom100 field.
        /// </summary>
        public string TooltipZoom100 
        {
            get 
            {
                return GetLocalizedText("Tooltip.Zoom100", "Zoom 100%");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipWholePage field.
        /// </summary>
        public string TooltipWholePage 
        {
            get 
            {
                return GetLocalizedText("Tooltip.WholePage", "Whole page");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipPageWidth field.
        /// </summary>
        public string TooltipPageWidth 
        {
            get 
            {
                return GetLocalizedText("Tooltip.PageWidth", "Page width");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipPan field.
        /// </summary>
        public string TooltipPan 
        {
            get 
            {
                return GetLocalizedText("Tooltip.Pan", "Pan");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipSelect field.
        /// </summary>
        public string TooltipSelect
        {
            get
            {
                return GetLocalizedText("Tooltip.Select", "Select");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipZoomOut field.
        /// </summary>
        public string TooltipZoomOut 
        {
            get 
            {
                return GetLocalizedText("Tooltip.ZoomOut", "Zoom out");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipZoomIn field.
        /// </summary>
        public string TooltipZoomIn
        {
            get 
            {
                return GetLocalizedText("Tooltip.ZoomIn", "Zoom in");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipZoomDecrease field.
        /// </summary>
        public string TooltipZoomDecrease
        {
            get 
            {
                return GetLocalizedText("Tooltip.ZoomDecrease", "Decrease zoom");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipZoomIncrease field.
        /// </summary>
        public string TooltipZoomIncrease 
        {
            get 
            {
                return GetLocalizedText("Tooltip.ZoomIncrease", "Increase zoom");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipZoomDynamic field.
        /// </summary>
        public string TooltipZoomDynamic 
        {
            get 
            {
                return GetLocalizedText("Tooltip.ZoomDynamic", "Dynamic zoom");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipZoomToRegion field.
        /// </summary>
        public string TooltipZoomToRegion 
        {
            get
            {
                return GetLocalizedText("Tooltip.ZoomToRegion", "Zoom to region");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipFind field.
        /// </summary>
        public string TooltipFind 
        {
            get
            {
                return GetLocalizedText("Tooltip.Find", "Find");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipFindPrevious field.
        /// </summary>
        public string TooltipFindPrevious 
        {
            get 
            {
                return GetLocalizedText("Tooltip.FindPrevious", "Find previous");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipFindNext field.
        /// </summary>
        public string TooltipFindNext 
        {
            get 
            {
                return GetLocalizedText("Tooltip.FindNext", "Find next");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipFirstPage field.
        /// </summary>
        public string TooltipFirstPage 
        {
            get 
            {
                return GetLocalizedText("Tooltip.FirstPage", "First page");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipPreviousPage field.
        /// </summary>
        public string TooltipPreviousPage
        {
            get 
            {
                return GetLocalizedText("Tooltip.PreviousPage", "Previous page");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipNextPage field.
        /// </summary>
        public string TooltipNextPage 
        {
            get 
            {
                return GetLocalizedText("Tooltip.NextPage", "Next page");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipLastPage field.
        /// </summary>
        public string TooltipLastPage 
        {
            get 
            {
                return GetLocalizedText("Tooltip.LastPage", "Last page");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipCurrentPage field.
        /// </summary>
        public string TooltipCurrentPage 
        {
            get 
            {
                return GetLocalizedText("Tooltip.CurrentPage", "Current page");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipSinglePageMode field.
        /// </summary>
        public string TooltipSinglePageMode 
        {
            get 
            {
                return GetLocalizedText("Tooltip.SinglePageMode", "Single page mode");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipContinuedPageMode field.
        /// </summary>
        public string TooltipContinuedPageMode 
        {
            get 
            {
                return GetLocalizedText("Tooltip.ContinuedPageMode", "Continued page mode");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipMultiPageMode field.
        /// </summary>
        public string TooltipMultiPageMode 
        {
            get 
            {
                return GetLocalizedText("Tooltip.MultiPageMode", "Multi page mode");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipSearch field.
        /// </summary>
        public string TooltipSearch 
        {
            get 
            {
                return GetLocalizedText("Tooltip.Search", "Search...");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipForward field.
        /// </summary>
        public string TooltipForward 
        {
            get 
            {
                return GetLocalizedText("Tooltip.Forward", "Forward");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipBackward field.
        /// </summary>
        public string TooltipBackward 
        {
            get 
            {
                return GetLocalizedText("Tooltip.Backward", "Backward");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipCredentials field.
        /// </summary>
        public string TooltipCredentials 
        {
            get 
            {
                return GetLocalizedText("Tooltip.Credentials", "Change Credentials");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipParameters field.
        /// </summary>
        public string TooltipParameters 
        {
            get 
            {
                return GetLocalizedText("Tooltip.Parameters", "Change Parameters");
            }
        }

        /// <summary>
        /// Gets localized string of the TooltipMultiValueParameterHelp field.
        /// </summary>
        public string TooltipMultiValueParameterHelp 
        {
            get 
            {
                return GetLocalizedText("Tooltip.MultiValueParameterHelp", "Please, use \", \" separator to specify several parameters.");
            }
        }

        /// <summary>
        /// Gets localized string of the CredentialsUsername field.
        /// </summary>
        public string CredentialsUsername 
        {
            get 
            {
                return GetLocalizedText("Credentials.Username", "Username:");
            }
        }

        /// <summary>
        /// Gets localized string of the CredentialsPassword field.
        /// </summary>
        public string CredentialsPassword 
        {
            get 
            {
                return GetLocalizedText("Credentials.Password", "Password:");
            }
        }

        /// <summary>
        /// Gets localized string of the SearchNotFound field.
        /// </summary>
        public string SearchNotFound 
        {
            get 
            {
                return GetLocalizedText("Common.SearchNotFound", "The search item was not found");
            }
        }

        /// <summary>
        /// Gets localized string of the SearchWatermark field.
        /// </summary>
        public string SearchWatermark 
        {
            get 
            {
                // Shares its default text with TooltipSearch but reads a separate key, so the
                // watermark and the tooltip can be translated differently.
                return GetLocalizedText("Common.SearchWatermark", "Search...");
            }
        }

        /// <summary>
        /// Gets localized string of the ParametersSetParameters field.
        /// </summary>
        public string ParametersSetParameters 
        {
            get 
            {
                return GetLocalizedText("ParametersPanel.SetParameters", "Set Parameters");
            }
        }

        /// <summary>
        /// Gets localized string of the ParametersSetCredentials field.
        /// </summary>
        public string ParametersSetCredentials 
        {
            get 
            {
                return GetLocalizedText("ParametersPanel.SetCredentials", "Set Credentials");
            }
        }

        /// <summary>
        /// Gets localized string of the ParametersCancel field.
        /// </summary>
        public string ParametersCancel 
        {
            get 
            {
                return GetLocalizedText("ParametersPanel.Cancel", "Cancel");
            }
        }

        /// <summary>
        /// Gets localized string of the RefreshButton field.
        /// </summary>
        public string RefreshButton
        {
            get
            {
                // Read from the key "Tooltip.Refresh", although the property is named
                // RefreshButton.
                return GetLocalizedText("Tooltip.Refresh", "Refresh report");
            }
        }

        /// <summary>
        /// Gets localized string of the PrintingDialogTitle field.
        /// </summary>
        public string PrintingDialogTitle 
        {
            get 
            {
                // PrintingDialogTitle, PrintingDialogButtonPrint and TooltipPrint all default to
                // "Print" but read three separate keys.
                return GetLocalizedText("Printing.PrintingDialogTitle", "Print");
            }
        }

        /// <summary>
        /// Gets localized string of the PrintingDialogLoadingPage field.
        /// </summary>
        public string PrintingDialogLoadingPage 
        {
            get 
            {
                return GetLocalizedText("Printing.PrintingDialogLoadingPage", "Loading pages");
            }
        }

        /// <summary>
        /// Gets localized string of the PrintingDialogLoaded field.
        /// </summary>
        public string PrintingDialogLoaded 
        {
            get 
            {
                return GetLocalizedText("Printing.PrintingDialogLoaded", "Loaded:");
            }
        }

        /// <summary>
        /// Gets localized string of the PrintingDialogPreparingPages field.
        /// </summary>
        public string PrintingDialogPreparingPages
        {
            get 
            {
                return GetLocalizedText("Printing.PrintingDialogPreparingPages", "Preparing pages");
            }
        }

        /// <summary>
        /// Gets localized string of the PrintingDialogButtonPrint field.
        /// </summary>
        public string PrintingDialogButtonPrint 
        {
            get 
            {
                return GetLocalizedText("Printing.PrintingDialogButtonPrint", "Print");
            }
        }

        /// <summary>
        /// Gets localized string of the PrintingDialogClickToPrint field.
        /// </summary>
        public string PrintingDialogClickToPrint 
        {
            get 
            {
                return GetLocalizedText("Printing.PrintingDialogClickToPrint", "Click Print to print pages");
            }
        }

        /// <summary>
        /// Gets localized string of the PrintingDialogPrintingEvent field.
        /// </summary>
        public string PrintingDialogPrintingEvent 
        {
            get 
            {
                return GetLocalizedText("Printing.PrintingDialogPrintingEvent", "Printing");
            }
        }

        /// <summary>
        /// Gets localized string of the PrintingDialogOf field.
        /// </summary>
        public string PrintingDialogOf 
        {
            get 
            {
                return GetLocalizedText("Printing.PrintingDialogOf", "of");
            }
        }

        /// <summary>
        /// Gets localized string of the DocumentElementPagesTitle field.
        /// </summary>
        public string DocumentElementPagesTitle 
        {
            get 
            { 
                // The navigation panel keys use the "NavigationPanel." prefix, while the
                // properties and constants use the DocumentElement names.
                return GetLocalizedText("NavigationPanel.Pages", "Page Thumbnails");
            }
        }
        
        /// <summary>
        /// Gets localized string of the DocumentElementBookmarkTitle field.
        /// </summary>
        public string DocumentElementTitleBookmark
        {
            get
            {
                return GetLocalizedText("NavigationPanel.Bookmark", "Bookmarks");
            }
        }
        
        /// <summary>
        /// Gets localized string from dictionary by key. If string not found, default value used.
        /// </summary>
        private string GetLocalizedText(string key, string defaultValue)
        {
            // TryGetValue leaves r null for a missing key. Loaded values come from XML text nodes
            // and are never null, so any loaded entry wins, even one identical to the default.
            string r;
            _localizeDictionary.TryGetValue(key, out r);
            return r ?? defaultValue;
        }

        /// <summary>
        /// Reads every element named "entry" anywhere in the document, at any depth, and uses its
        /// "key" attribute as the lookup key. Other elements, including the root, are ignored.
        /// Element and attribute names are matched case-sensitively. A later entry with the same
        /// key overwrites an earlier one.
        /// </summary>
        private static Dictionary<string, string> LoadDictionary(Stream xmlStream)
        {
            var r = new Dictionary<string, string>();
            try
            {
                XmlReader xmlReader = XmlReader.Create(xmlStream);
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element && 
                        xmlReader.Name == "entry" &&
                        xmlReader.MoveToAttribute("key"))
                    {
                        // The first Text node after the key attribute is taken, even if it lies
                        // past this entry's end tag, so each entry needs non-empty inline text.
                        // For <entry key="a"/><entry key="b">B</entry>, "a" receives "B", and "b"
                        // is never stored because the reader has already passed its start tag.
                        // CDATA sections are a different node type and are passed over.
                        string key = xmlReader.Value;
                        while (xmlReader.Read())
                        {
                            if (xmlReader.NodeType == XmlNodeType.Text)
                            {
                                r[key] = xmlReader.Value;
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Any read or parse error ends the loop silently. The entries gathered up to that
            // point are returned, so the result is never null.
            return r;
        }
        #region INotifyPropertyChanged Members
        /// <summary>
        /// Raised only from RaiseLoaded. The getters compute their texts on each read and raise
        /// nothing themselves.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged once for every public property found by reflection, so each
        /// binding re-reads its text. Properties added later are covered without extra code.
        /// Nothing is raised when there are no subscribers.
        /// </summary>
        private void RaiseLoaded()
        {
            if (PropertyChanged != null)
            {
                PropertyInfo[] properties = GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(property.Name));
                }
            }
        } 
        #endregion
    }
}
