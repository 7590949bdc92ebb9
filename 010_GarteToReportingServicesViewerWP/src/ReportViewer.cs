/*
 * Hosts a templated WPF control that shows server-rendered reports. It connects the toolbar parts
 * from its template to commands and hands document work to a DocumentManager that the ViewManager
 * owns. Rendering starts in RenderDocument, or automatically when ReportName changes while
 * PerformAutomaticRendering is on. RenderGeneral disposes the previous manager, and a new manager
 * is built around a communications proxy. The new manager's events then feed UpdateControls, the
 * thumbnail and bookmark panes, and the public events. Toolbar clicks run through the Commands
 * collection, whose CanExecute methods mostly share the IsDocumentViewed test. OnApplyTemplate
 * must run before any template part is used, and UpdateControls is the main place where enabled
 * and checked states are recomputed after a change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using GarteTo.Framework;
using GarteTo.Framework.Licensing;
using GarteTo.ReportingServices.Viewer.Core;
using GarteTo.ReportingServices.Viewer.WPF.Commands;
using GarteTo.ReportingServices.Viewer.WPF.Communications;
using GarteTo.ReportingServices.Viewer.WPF.Licensing;
using GarteTo.ReportingServices.Viewer.WPF.Localization;
using GarteTo.ReportingServices.Viewer.WPF.Model;
using GarteTo.ReportingServices.Viewer.WPF.Printing;
using GarteTo.ReportingServices.Viewer.WPF.Utils;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    #region TemplateParts
    // Declares the named parts that OnApplyTemplate looks up. A template may leave out any of
    // them, because each lookup uses an as-cast followed by a null check.
    [TemplatePart(Name = ToolBalloonControlName, Type = typeof(ToolBalloon))]
    [TemplatePart(Name = PanToolButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = ZoomInToolButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = ZoomOutToolButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = RegionZoomToolButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = DynamicZoomToolButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = BackwardButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = ForwardButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = DocumentPresenterName, Type = typeof(DocumentPresenter))]
    [TemplatePart(Name = SinglePageViewButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = ContinuedPageViewButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = MultiPageViewButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = WholePageZoomButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = PageWidthZoomButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = Zoom100ButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = SearchTextBoxName, Type = typeof(TextBox))]
    [TemplatePart(Name = SearchNextButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = SearchPrevButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = DecreaseZoomButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = ZoomSliderName, Type = typeof(ToolSlider))]
    [TemplatePart(Name = IncreaseZoomButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = PdfExportButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = XpsExportButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = RtfExportButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = GoToFirstPageButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = GoToPrevPageButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = CurrentPageTextBoxName, Type = typeof(TextBox))]
    [TemplatePart(Name = PageCountTextBlockName, Type = typeof(TextBlock))]
    [TemplatePart(Name = GoToNextPageButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = GoToLastPageButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = ExcelExportButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = CurrentZoomLabelName, Type = typeof(TextBlock))]
    [TemplatePart(Name = SearchButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = XmlExportButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = CsvExportButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = TiffExportButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = MhtmlExportButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = WordExportButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = ParametersButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = CredentialsButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = RefreshButtonElementName, Type = typeof(ButtonBase))]

    [TemplatePart(Name = CredentialsAreaName, Type = typeof(ParametersPanel))]
    [TemplatePart(Name = ParametersAreaName, Type = typeof(ParametersPanel))]

    [TemplatePart(Name = ExportListControlName, Type = typeof(ExportListControl))]

    [TemplatePart(Name = PrintButtonName, Type = typeof(ButtonBase))]
    #endregion TemplateParts

    [LicenseProvider(typeof(MsReportingServiceLicenseProvider))]
    [LicenseOption("MsReporting.WPF")]
    public class ReportViewer : Control, IMouseWheelListener, IView, IReportViewer, ISettingsProvider
    {
        #region constants

        /// <summary>
        /// Opacity of the navigation strip while no pane is open and the mouse is outside it.
        /// NavigationPanel_MouseEnter raises it to 1, and the leave and collapse handlers put this
        /// value back.
        /// </summary>
        private const double OpacityLevel = 0.8;

        /// <summary>
        /// Part names passed to GetTemplateChild. Each must equal an x:Name in the control
        /// template, or the matching field stays null and its feature is skipped.
        /// RefreshButtonElementName also serves as the localization key for the refresh tooltip.
        /// </summary>
        private const string PanToolButtonName = "PanToolButton";
        private const string ZoomInToolButtonName = "ZoomInToolButton";
        private const string ZoomOutToolButtonName = "ZoomOutToolButton";
        private const string RegionZoomToolButtonName = "RegionZoomToolButton";
        private const string DynamicZoomToolButtonName = "DynamicZoomToolButton";
        private const string BackwardButtonName = "BackwardButton";
        private const string ForwardButtonName = "ForwardButton";
        private const string DocumentPresenterName = "DocumentPresenter";
        private const string SinglePageViewButtonName = "SinglePageViewButton";
        private const string ContinuedPageViewButtonName = "ContinuedPageViewButton";
        private const string MultiPageViewButtonName = "MultiPageViewButton";
        private const string WholePageZoomButtonName = "WholePageZoomButton";
        private const string PageWidthZoomButtonName = "PageWidthZoomButton";
        private const string Zoom100ButtonName = "Zoom100Button";
        private const string SearchTextBoxName = "SearchTextBox";
        private const string SearchNextButtonName = "SearchNextButton";
        private const string SearchPrevButtonName = "SearchPrevButton";
        private const string DecreaseZoomButtonName = "DecreaseZoomButton";
        private const string ZoomSliderName = "ZoomSlider";
        private const string IncreaseZoomButtonName = "IncreaseZoomButton";
        private const string PdfExportButtonName = "PdfExportButton";
        private const string XpsExportButtonName = "XpsExportButton";
        private const string RtfExportButtonName = "RtfExportButton";
        private const string GoToFirstPageButtonName = "GoToFirstPageButton";
        private const string GoToPrevPageButtonName = "GoToPrevPageButton";
        private const string CurrentPageTextBoxName = "CurrentPageTextBox";
        private const string PageCountTextBlockName = "PageCountTextBlock";
        private const string GoToNextPageButtonName = "GoToNextPageButton";
        private const string GoToLastPageButtonName = "GoToLastPageButton";
        private const string ExcelExportButtonName = "ExcelExportButton";
        private const string ExcelOpenXMLExportButtonName = "OpenXMLExcelExportButton";
        private const string CurrentZoomLabelName = "CurrentZoomLabel";
        private const string SearchButtonName = "SearchButton";
        private const string XmlExportButtonName = "XmlExportButton";
        private const string CsvExportButtonName = "CsvExportButton";
        private const string TiffExportButtonName = "TiffExportButton";
        private const string MhtmlExportButtonName = "MhtmlExportButton";
        private const string WordExportButtonName = "WordExportButton";
        private const string WordOpenXMLExportButtonName = "OpenXMLWordExportButton";
        private const string ExportListControlName = "ExportListControl";
        private const string ExportExListControlName = "ExportExListControl";
        private const string PrintButtonName = "PrintButton";
        private const string CredentialsAreaName = "CredentialsArea";
        private const string ParametersAreaName = "ParametersArea";
        private const string CredentialsButtonName = "CredentialsButton";
        private const string ParametersButtonName = "ParametersButton";
        private const string ToolBalloonControlName = "ToolBalloonControl";
        private const string NavigationPanelName = "NavigationPanel";
        private const string ThumbnailsNavigationButtonName = "ThumbnailsNavigationButton";
        private const string DocumentElementColumnName = "DocumentElementColumn";
        private const string NavigationDocumentSpliterName = "NavigationDocumentSpliter";
        private const string DocumentThumbnailsElementName = "DocumentThumbnailsElement";
        private const string BookmarkNavigationButtonName = "BookmarkNavigationButton";
        private const string DocumentBookmarkElementName = "DocumentBookmarkElement";
        private const string RefreshButtonElementName = "RefreshButton";

        #endregion

        #region private vars

        /// <summary>
        /// Shared by every viewer in the process. ValidateLicense loads it once under syncLicense,
        /// and it stays null when validation throws. IsTrialLicence then reports a null license as
        /// a trial.
        /// </summary>
        private static GarteToLicense license = null;
        private static object syncLicense = new object();
        /// <summary>
        /// Created once, by the first viewer to raise Loaded, around that viewer's visual root;
        /// every later viewer reuses it.
        /// </summary>
        private static MouseWheelManager mouseWheelManager;
        /// <summary>
        /// Handed to every DocumentManager and communications proxy. They hold this proxy rather
        /// than the logger itself, so setting Logger later redirects messages from managers that
        /// already exist.
        /// </summary>
        private LoggerProxy _loggerProxy = new LoggerProxy();
        /// <summary>
        /// Set on the first slider change and cleared by zoomSlider_DragCompleted.
        /// </summary>
        private bool _zoomSliderRememberedPosition;
        /// <summary>
        /// True while UpdateControls writes the slider position. zoomSlider_ValueChanged then
        /// ignores that programmatic change instead of sending it back to the view model as a new
        /// zoom.
        /// </summary>
        private bool _zoomSliderSuspended;
        /// <summary>
        /// The last manager that was fully loaded when a new render or sort began. StopRendering
        /// falls back to it when a render in progress is cancelled.
        /// </summary>
        private DocumentManager _savedDocumentManager;
        /// <summary>
        /// Custom export buttons keyed by their generated unique Name. UpdateExListControls
        /// rebuilds it whenever export formats load.
        /// </summary>
        private Dictionary<string, ToolButton> exportList;
        private ViewManager viewManager;
        private ParameterList _parameterList;
        private List<Credential> _credentialsList;
        /// <summary>
        /// Starts true, so turning on PerformAutomaticRendering does nothing until a ReportName
        /// change clears it. EnsureReportIsRendered sets it back to true before it renders.
        /// </summary>
        private bool _reportWasRendered = true;

        /// <summary>
        /// Custom export filter descriptions handed to the communication layer through
        /// ISettingsProvider.CustomFilters. Callers fill the list returned by
        /// ReportingServicesCustomFilters.
        /// </summary>
        private readonly List<ICustomFilterInfo> _reportingServicesCustomFilters = new List<ICustomFilterInfo>();
        /// <summary>
        /// Guards the second check in EnsureReportIsRendered.
        /// </summary>
        private object _autoRenderLock = new object();

        /// <summary>
        /// Template parts. Each stays null until OnApplyTemplate finds it, and stays null for good
        /// if the template leaves it out.
        /// </summary>
        private ToggleButton panToolButton;
        private ToggleButton zoomInToolButton;
        private ToggleButton zoomOutToolButton;
        private ToggleButton regionZoomToolButton;
        private ToggleButton dynamicZoomToolButton;
        private ButtonBase backwardButton;
        private ButtonBase forwardButton;
        private DocumentPresenter documentView;
        private ToggleButton onePageViewButton;
        private ToggleButton continuedPageViewButton;
        private ToggleButton multiPageViewButton;
        private ToggleButton wholePageZoomButton;
        private ToggleButton pageWidthZoomButton;
        private ToggleButton zoom100Button;
        private TextBox searchTextBox;
        private ButtonBase searchNextButton;
        private ButtonBase searchPrevButton;
        private ButtonBase decreaseZoomButton;
        private ToolSlider zoomSlider;
        private ButtonBase increaseZoomButton;
        private ToolButton rtfExportButton;
        private ToolButton xpsExportButton;
        private ToolButton pdfExportButton;
        private ButtonBase goToFirstPageButton;
        private ButtonBase goToPrevPageButton;
        private TextBox currentPageTextBox;
        private TextBlock pageCountTextBlock;
        private ButtonBase goToNextPageButton;
        private ButtonBase goToLastPageButton;
        private ToolButton excelExportButton;
        private ToolButton openXMLExcelExportButton;
        private TextBlock currentZoomLabel;
        private ButtonBase searchButton;
        private ToolButton xmlExportButton;
        private ToolButton csvExportButton;
        private ToolButton tiffExportButton;
        private ToolButton mhtmlExportButton;
        private ToolButton wordExportButton;
        private ToolButton openXMLWordExportButton;
        private ExportListControl exportListControl;
        private ExportListControl exportExListControl;
        private ToolButton printButton;
        private ParametersPanel credentialsArea;
        private ParametersPanel parametersArea;
        private ButtonBase credentialsButton;
        private ButtonBase parametersButton;
        private ToolBalloon toolBalloon;
        private StackPanel NavigationPanel;
        private ToggleImageButton ThumbnailsNavigationButton;
        private ColumnDefinition DocumentElementColumn;
        private GridSplitter NavigationDocumentSpliter;
        private DocumentThumbnails DocumentThumbnailsElement;
        private ToggleImageButton BookmarkNavigationButton;
        private DocumentBookmark DocumentBookmarkElement;
        private ToolButton refreshButton;

        /// <summary>
        /// Export formats allowed on the toolbar; all eleven formats by default.
        /// SetCurrentExportList collapses the button of any format that is not listed, and
        /// IReportViewer.SetExportsList replaces the list.
        /// </summary>
        private List<ExportsEnum> _exportsList = new List<ExportsEnum>
        {
            ExportsEnum.Pdf,
            ExportsEnum.Rtf,
            ExportsEnum.Xps,
            ExportsEnum.Excel,
            ExportsEnum.Word,
            ExportsEnum.Image,
            ExportsEnum.Csv,
            ExportsEnum.Mhtml,
            ExportsEnum.Xml,
            ExportsEnum.OpenXMLExcel,
            ExportsEnum.OpenXMLWord
        };

        /// <summary>
        /// Width restored when a navigation pane opens. It is updated whenever a pane closes or the
        /// splitter is released, so a reopened pane keeps the width last dragged to. Starts at 200
        /// pixels.
        /// </summary>
        private GridLength saveColumnWidth = new GridLength(200);

        #endregion

        #region initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportViewer"/> class.
        /// </summary>
        public ReportViewer()
        {
            // Runs first, so the shared license is resolved before any other set-up. The
            // parameterless overload catches LicenseException, so a failed validation does not
            // stop construction.
            ValidateLicense();
            // Replaces the registered empty-string default, so HistoryID starts as null.
            HistoryID = null;
            // Makes WPF look up the default style and template keyed by ReportViewer in the theme
            // resources.
            DefaultStyleKey = typeof(ReportViewer);
            Loaded += ReportViewer_Loaded;
            // The ViewManager is created before localization and the commands, since both depend
            // on it. It receives this control as its view and as the IReportViewer service.
            viewManager = new ViewManager();
            viewManager.View = this;
            viewManager.AddService(typeof(IReportViewer), this);
            // LocalizationManager takes the ViewManager, so it can only be created after it. Every
            // tooltip, watermark and button-text binding later uses it as its source.
            viewManager.LocalizationManager = new LocalizationManager(viewManager);
            KeyDown += ReportViewer_KeyDown;
            KeyUp += ReportViewer_KeyUp;
            // Commands must exist before OnApplyTemplate, because the toolbar click handlers
            // execute these commands.
            InitializeCommands();
        }

        /// <summary>
        /// Double-checked locking loads the shared license once. The outer test skips the lock on
        /// later calls, and the inner test stops two threads that both saw null from validating
        /// twice. LicenseManager.Validate throws LicenseException when no license is granted; that
        /// is caught here, and license stays null. The provider check after the lock runs on every
        /// call, even with a null license.
        /// </summary>
        private void ValidateLicense(Type type)
        {
            if (license == null)
            {
                lock (syncLicense)
                {
                    if (license == null)
                    {
                        try
                        {
                            license = (GarteToLicense)LicenseManager.Validate(type, this);
                        }
                        catch (LicenseException)
                        {
                            // do nothing
                        }
                    }
                }
            }
            GarteToLicenseProvider.ValidateLicense(license, typeof(ServiceProcessor));
        }

        /// <summary>
        /// Catches LicenseException from either validation step so it never leaves the constructor.
        /// The outcome can then be seen only through IsTrialLicence.
        /// </summary>
        private void ValidateLicense()
        {
            try
            {
                ValidateLicense(typeof (ReportViewer));
            }
            catch (LicenseException)
            {
                // do nothing
            }
        }

        [Browsable(false)]
        [ExcludeDocumentation]
        internal static bool IsTrialLicence
        {
            // True when no license was loaded, when the license is a trial, or when it has expired
            // for ServiceProcessor. A null license short-circuits before any of its members are
            // read.
            get
            {
                return license == null || license.IsTrial || license.IsExpire(typeof(ServiceProcessor));
            }
        }

        /// <summary>
        /// Gets or sets the logger, used for message handling.
        /// </summary>
        /// <value>The logger, used for message handling.</value>
        public ILogger Logger
        {
            // Returns the proxy, not the logger that was set, so callers get the same object that
            // the document managers log through.
            get
            {
                return _loggerProxy;
            }
            set
            {
                _loggerProxy.Logger = value;
            }
        }

        /// <summary>
        /// Gets the document manager.
        /// </summary>
        /// <value>The document manager.</value>
        private DocumentManager DocumentManager
        {
            // Reads through ViewManager on every access, so it reflects the manager most recently
            // assigned by RenderDocument, RenderDrillthroughDocument or StopRendering. It can be
            // null before the first render, which is why most callers test it.
            get
            {
                return ViewManager.DocumentManager;
            }
        }

        /// <summary>
        /// Gets the view manager.
        /// </summary>
        /// <value>The view manager.</value>
        public ViewManager ViewManager
        {
            get
            {
                return viewManager;
            }
        }

        #endregion

        #region public vars

        /// <summary>
        /// Gets or sets the search text.
        /// </summary>
        /// <value>The search text.</value>
        public string SearchText
        {
            // Returns null before the template supplies the search box, and setting it then does
            // nothing. While the watermark is shown, the getter returns the watermark text.
            get
            {
                return searchTextBox != null ? searchTextBox.Text : null;
            }
            set
            {
                if (searchTextBox != null)
                {
                    searchTextBox.Text = value;
                }
            }
        }

        /// <summary>
        /// The reporting services URL dependency property.
        /// </summary>
        public static DependencyProperty ReportingServicesUrlProperty =
            DependencyProperty.Register("ReportingServicesUrl",
                                        typeof(string),
                                        typeof(ReportViewer),
                                        new PropertyMetadata(string.Empty)
                                        );

        /// <summary>
        /// Gets or sets the reporting services URL.
        /// </summary>
        /// <value>The reporting services URL.</value>
        public string ReportingServicesUrl
        {
            get
            {
                return (string)GetValue(ReportingServicesUrlProperty);
            }
            set
            {
                SetValue(ReportingServicesUrlProperty, value);
            }
        }

        /// <summary>
        /// Defaults to CredentialCache.DefaultCredentials, the credentials of the current process.
        /// That one default object is shared by every viewer that does not set its own.
        /// ISettingsProvider.Credentials hands this value to the communication layer.
        /// </summary>
        public static readonly DependencyProperty ReportingServicesCredentialProperty =
            DependencyProperty.Register("ReportingServicesCredential",
                                        typeof(NetworkCredential),
                                        typeof(ReportViewer),
                                        new UIPropertyMetadata(CredentialCache.DefaultCredentials)
                                        );

        /// <summary>
        /// Gets or sets the reporting services credential.
        /// </summary>
        /// <value>The reporting services credential.</value>
        public NetworkCredential ReportingServicesCredential
        {
            get
            {
                return (NetworkCredential)GetValue(ReportingServicesCredentialProperty);
            }
            set
            {
                SetValue(ReportingServicesCredentialProperty, value);
            }
        }

        /// <summary>
        /// Read by the communication layer through ISettingsProvider.Timeout. The default is 0, and
        /// this class applies no range check.
        /// </summary>
        public static readonly DependencyProperty ReportingServicesTimeoutProperty =
            DependencyProperty.Register("ReportingServicesTimeout",
                                        typeof(int),
                                        typeof(ReportViewer),
                                        new UIPropertyMetadata(0)
                                        );

        /// <summary>
        /// Gets or sets the reporting services timeout.
        /// </summary>
        /// <value>The reporting services timeout.</value>
        public int ReportingServicesTimeout
        {
            get
            {
                return (int)GetValue(ReportingServicesTimeoutProperty);
            }
            set
            {
                SetValue(ReportingServicesTimeoutProperty, value);
            }
        }

        /// <summary>
        /// The min thumbnail size dependency property.
        /// </summary>
        public static readonly DependencyProperty ThumbnailSizeProperty =
            DependencyProperty.Register("ThumbnailSize",
                                        typeof(ThumbnailSize),
                                        typeof(ReportViewer),
                                        new UIPropertyMetadata(new ThumbnailSize(90, 120))
                                        );

        /// <summary>
        /// Gets or sets the size of the min thumbnail.
        /// </summary>
        /// <value>The size of the min thumbnail.</value>
        public ThumbnailSize ThumbnailSize
        {
            get
            {
                return (ThumbnailSize)GetValue(ThumbnailSizeProperty);
            }
            set
            {
                SetValue(ThumbnailSizeProperty, value);
            }
        }

        /// <summary>
        /// Defaults to Simple; no code in this class reads it.
        /// </summary>
        public static DependencyProperty DebugModeProperty = DependencyProperty.Register("DebugMode",
            typeof(DebugModeEnum),
            typeof(ReportViewer),
           new PropertyMetadata(DebugModeEnum.Simple)
        );

        /// <summary>
        /// Gets or sets the debug mode.
        /// </summary>
        /// <value>The debug mode.</value>
        public DebugModeEnum DebugMode
        {
            get
            {
                return (DebugModeEnum)GetValue(DebugModeProperty);
            }
            set
            {
                SetValue(DebugModeProperty, value);
            }
        }

        /// <summary>
        /// Returns the single list created with the viewer, so callers add filters to it in place;
        /// there is no setter.
        /// </summary>
        public List<ICustomFilterInfo> ReportingServicesCustomFilters
        {
            get {
                return _reportingServicesCustomFilters;
            }
        }

        /// <summary>
        /// Changing ReportName triggers OnReportNameChanged, which may start a render when
        /// automatic rendering is on.
        /// </summary>
        public static DependencyProperty ReportNameProperty =
          DependencyProperty.Register("ReportName",
                                typeof(string),
                                typeof(ReportViewer),
                                new PropertyMetadata(
                                    string.Empty,
                                    OnReportNameChanged)
                                    );


        /// <summary>
        /// Static callback required by the metadata. It forwards to the instance overload with both
        /// values cast to string; a null value stays null.
        /// </summary>
        private static void OnReportNameChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var viewer = dependencyObject as ReportViewer;
            if (viewer != null)
            {
                viewer.OnReportNameChanged(e.OldValue as string, e.NewValue as string);
            }
        }

        /// <summary>
        /// Only a real change to a name that is not null, empty or whitespace marks the report as
        /// unrendered. For example, changing from "Sales" to "Stock" schedules a render, while
        /// clearing the name leaves the current report on screen. EnsureReportIsRendered renders at
        /// once only if PerformAutomaticRendering is already true; otherwise the pending flag waits
        /// for that property to turn on.
        /// </summary>
        private void OnReportNameChanged(string oldValue, string newValue)
        {
            if (oldValue != newValue && !string.IsNullOrWhiteSpace(newValue))
            {
                _reportWasRendered = false;
                EnsureReportIsRendered();
            }
        }

        /// <summary>
        /// Gets or sets the report name.
        /// </summary>
        /// <value>The report name.</value>
        public string ReportName
        {
            get
            {
                return (string)GetValue(ReportNameProperty);
            }
            set
            {
                SetValue(ReportNameProperty, value);
            }
        }

        /// <summary>
        /// Renders once per pending name. The flag is first checked without the lock for the common
        /// case, then checked again under _autoRenderLock so two racing callers cannot both render.
        /// It is set to true before RenderDocument, so a re-entrant call during rendering finds
        /// nothing pending. Both the ReportName and PerformAutomaticRendering callbacks call this,
        /// so a report renders when the second of the two conditions becomes true.
        /// </summary>
        private void EnsureReportIsRendered()
        {
            if (!_reportWasRendered && PerformAutomaticRendering)
            {
                lock (_autoRenderLock)
                {
                    if (!_reportWasRendered && PerformAutomaticRendering)
                    {
                        _reportWasRendered = true;
                        RenderDocument();
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to false. Turning it on calls EnsureReportIsRendered, so a name set earlier
        /// renders at that moment.
        /// </summary>
        public static readonly DependencyProperty PerformAutomaticRenderingProperty =
            DependencyProperty.Register("PerformAutomaticRendering", typeof(bool), typeof(ReportViewer), new UIPropertyMetadata(false, OnPerformAutomaticRenderingChanged));

        /// <summary>
        /// Gets or sets whether to perform automatic rendering.
        /// </summary>
        ///
        /// <value>Whether to perform automatic rendering.</value>
        public bool PerformAutomaticRendering
        {
            get
            {
                return (bool) GetValue(PerformAutomaticRenderingProperty);
            }
            set
            {
                SetValue(PerformAutomaticRenderingProperty, value);
            }
        }

        /// <summary>
        /// Acts only on a change to true; switching it off does not stop a render in progress.
        /// </summary>
        private static void OnPerformAutomaticRenderingChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue && obj is ReportViewer)
            {
                (obj as ReportViewer).EnsureReportIsRendered();
            }
        }

        /// <summary>
        /// Passed to DocumentManager.LoadDocument along with the report name. The constructor
        /// replaces the registered empty-string default with null.
        /// </summary>
        public static DependencyProperty HistoryIDProperty =
          DependencyProperty.Register("HistoryID",
                                      typeof(string),
                                      typeof(ReportViewer),
                                      new PropertyMetadata(string.Empty)
                                      );

        /// <summary>
        /// Gets or sets the history ID.
        /// </summary>
        /// <value>The history ID.</value>
        public string HistoryID
        {
            get
            {
                return (string)GetValue(HistoryIDProperty);
            }
            set
            {
                SetValue(HistoryIDProperty, value);
            }
        }

        /// <summary>
        /// The gap between pages dependency property.
        /// </summary>
        public static readonly DependencyProperty PageGapProperty =
            DependencyProperty.Register("PageGap", typeof(double), typeof(ReportViewer),
              new PropertyMetadata(5.0)
            );

        /// <summary>
        /// Gets or sets the gap between pages.
        /// </summary>
        /// <value>The gap between pages.</value>
        public double PageGap
        {
            get
            {
                return (double)GetValue(PageGapProperty);
            }
            set
            {
                SetValue(PageGapProperty, value);
            }
        }

        /// <summary>
        /// The page margin dependency property.
        /// </summary>
        public static readonly DependencyProperty PageMarginProperty =
            DependencyProperty.Register("PageMargin", typeof(double), typeof(ReportViewer),
              new PropertyMetadata(5.0)
            );

        /// <summary>
        /// Gets or sets the page margin.
        /// </summary>
        /// <value>The page margin.</value>
        public double PageMargin
        {
            get
            {
                return (double)GetValue(PageMarginProperty);
            }
            set
            {
                SetValue(PageMarginProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>The parameters.</value>
        public ParameterList Parameters
        {
            // Created empty on first read, so callers can add parameters without assigning a list.
            // Assigning null makes the next read create a fresh empty list.
            get { return _parameterList ?? (_parameterList = new ParameterList()); }
            set { _parameterList = value; }
        }

        /// <summary>
        /// Gets or sets the credentials.
        /// </summary>
        /// <value>The credentials.</value>
        public List<Credential> Credentials
        {
            // Created lazily like Parameters. RenderDocument copies every entry into the shared
            // CredentialsManager before loading.
            get { return _credentialsList ?? (_credentialsList = new List<Credential>()); }
            set { _credentialsList = value; }
        }

        /// <summary>
        /// Registered with null metadata, so the default is false. The two buffer-length properties
        /// below default to 0 in the same way. All three reach the view layer through the IView
        /// members.
        /// </summary>
        public static readonly DependencyProperty UsePageBufferProperty = DependencyProperty.Register("UsePageBuffer", typeof(bool), typeof(ReportViewer), null);
        
        /// <summary>
        /// Gets or sets a value indicating whether [use document buffer].
        /// </summary>
        /// <value><c>true</c> if [use document buffer]; otherwise, <c>false</c>.</value>
        public bool UsePageBuffer
        {
            get { return (bool)GetValue(UsePageBufferProperty); }
            set { SetValue(UsePageBufferProperty, value); }
        }

        public static readonly DependencyProperty PageBufferLengthBeforeProperty = DependencyProperty.Register("PageBufferLengthBefore", typeof(int), typeof(ReportViewer), null);
        /// <summary>
        /// Gets or sets the length of the document buffer before page.
        /// </summary>
        /// <value>The length of the document buffer before page.</value>
        public int PageBufferLengthBefore
        {
            get { return (int)GetValue(PageBufferLengthBeforeProperty); }
            set { SetValue(PageBufferLengthBeforeProperty, value); }
        }

        public static readonly DependencyProperty PageBufferLengthAfterProperty = DependencyProperty.Register("PageBufferLengthAfter", typeof(int), typeof(ReportViewer), null);
        /// <summary>
        /// Gets or sets the length of the document buffer after page.
        /// </summary>
        /// <value>The length of the document buffer after page.</value>
        public int PageBufferLengthAfter
        {
            get { return (int)GetValue(PageBufferLengthAfterProperty); }
            set { SetValue(PageBufferLengthAfterProperty, value); }
        }

        /// <summary>
        /// Has no default and no change callback. A ViewOptions set after the template is applied
        /// takes effect only when OnApplyTemplate or IReportViewer.SetExportsList runs again. While
        /// it is null, button visibility comes from the template and the export list alone.
        /// </summary>
        public static readonly DependencyProperty ViewOptionsProperty = DependencyProperty.Register("ViewOptions", typeof(ViewOptions), typeof(ReportViewer),
            new PropertyMetadata((PropertyChangedCallback)null));

        public ViewOptions ViewOptions
        {
            get { return (ViewOptions)GetValue(ViewOptionsProperty); }
            set { SetValue(ViewOptionsProperty, value); }
        }

        /// <summary>
        /// Each ProcessingExport flag is true while an export of that format runs.
        /// AnimationProcessChange sets and clears them. The matching CanExport method returns false
        /// while its flag is set, which disables both the button and the command until the save
        /// callback finishes.
        /// </summary>
        public static readonly DependencyProperty ProcessingExportPdfProperty = DependencyProperty.Register("ProcessingExportPdf", typeof(bool), typeof(ReportViewer),
            new PropertyMetadata()
            {
                DefaultValue = false
            });

        public bool ProcessingExportPdf
        {
            get { return (bool)GetValue(ProcessingExportPdfProperty); }
            set { SetValue(ProcessingExportPdfProperty, value);}
        }

        public static readonly DependencyProperty ProcessingExportRtfProperty = DependencyProperty.Register("ProcessingExportRtf", typeof(bool), typeof(ReportViewer),
            new PropertyMetadata()
            {
                DefaultValue = false
            });

        public bool ProcessingExportRtf
        {
            get { return (bool)GetValue(ProcessingExportRtfProperty); }
            set { SetValue(ProcessingExportRtfProperty, value); }
        }

        public static readonly DependencyProperty ProcessingExportXpsProperty = DependencyProperty.Register("ProcessingExportXps", typeof(bool), typeof(ReportViewer),
            new PropertyMetadata()
            {
                DefaultValue = false
            });

        public bool ProcessingExportXps
        {
            get { return (bool)GetValue(ProcessingExportXpsProperty); }
            set { SetValue(ProcessingExportXpsProperty, value); }
        }

        public static readonly DependencyProperty ProcessingExportExcelProperty = DependencyProperty.Register("ProcessingExportExcel", typeof(bool), typeof(ReportViewer),
            new PropertyMetadata()
            {
                DefaultValue = false
            });

        public bool ProcessingExportExcel
        {
            get { return (bool)GetValue(ProcessingExportExcelProperty); }
            set { SetValue(ProcessingExportExcelProperty, value); }
        }

        public static readonly DependencyProperty ProcessingExportWordProperty = DependencyProperty.Register("ProcessingExportWord", typeof(bool), typeof(ReportViewer),
            new PropertyMetadata()
            {
                DefaultValue = false
            });

        public bool ProcessingExportWord
        {
            get { return (bool)GetValue(ProcessingExportWordProperty); }
            set { SetValue(ProcessingExportWordProperty, value); }
        }

        public static readonly DependencyProperty ProcessingExportImageProperty = DependencyProperty.Register("ProcessingExportImage", typeof(bool), typeof(ReportViewer),
            new PropertyMetadata()
            {
                DefaultValue = false
            });

        public bool ProcessingExportImage
        {
            get { return (bool)GetValue(ProcessingExportImageProperty); }
            set { SetValue(ProcessingExportImageProperty, value); }
        }

        public static readonly DependencyProperty ProcessingExportCsvProperty = DependencyProperty.Register("ProcessingExportCsv", typeof(bool), typeof(ReportViewer),
            new PropertyMetadata()
            {
                DefaultValue = false
            });

        public bool ProcessingExportCsv
        {
            get { return (bool)GetValue(ProcessingExportCsvProperty); }
            set { SetValue(ProcessingExportCsvProperty, value); }
        }

        public static readonly DependencyProperty ProcessingExportMhtmlProperty = DependencyProperty.Register("ProcessingExportMhtml", typeof(bool), typeof(ReportViewer),
            new PropertyMetadata()
            {
                DefaultValue = false
            });

        public bool ProcessingExportMhtml
        {
            get { return (bool)GetValue(ProcessingExportMhtmlProperty); }
            set { SetValue(ProcessingExportMhtmlProperty, value); }
        }

        public static readonly DependencyProperty ProcessingExportXmlProperty = DependencyProperty.Register("ProcessingExportXml", typeof(bool), typeof(ReportViewer),
            new PropertyMetadata()
            {
                DefaultValue = false
            });

        public bool ProcessingExportXml
        {
            get { return (bool)GetValue(ProcessingExportXmlProperty); }
            set { SetValue(ProcessingExportXmlProperty, value); }
        }

        public static readonly DependencyProperty ProcessingExportOpenXMLExcelProperty = DependencyProperty.Register("ProcessingExportOpenXMLExcel", typeof(bool), typeof(ReportViewer),
            new PropertyMetadata()
            {
                DefaultValue = false
            });

        public bool ProcessingExportOpenXMLExcel
        {
            get { return (bool)GetValue(ProcessingExportOpenXMLExcelProperty); }
            set { SetValue(ProcessingExportOpenXMLExcelProperty, value); }
        }

        public static readonly DependencyProperty ProcessingExportOpenXMLWordProperty = DependencyProperty.Register("ProcessingExportOpenXMLWord", typeof(bool), typeof(ReportViewer),
            new PropertyMetadata()
            {
                DefaultValue = false
            });

        public bool ProcessingExportOpenXMLWord
        {
            get { return (bool)GetValue(ProcessingExportOpenXMLWordProperty); }
            set { SetValue(ProcessingExportOpenXMLWordProperty, value); }
        }

        /// <summary>
        /// Set by AnimatePrinting and cleared when the print helper raises PrintingCompleted.
        /// CanPrint returns false in between, so a second print cannot start through the command.
        /// </summary>
        public static readonly DependencyProperty ProcessingPrintingProperty = DependencyProperty.Register("ProcessingPrinting", typeof(bool), typeof(ReportViewer), new UIPropertyMetadata(false));

        public bool ProcessingPrinting
        {
            get
            {
                return (bool)GetValue(ProcessingPrintingProperty);
            }
            set
            {
                SetValue(ProcessingPrintingProperty, value);
            }
        }

        /// <summary>
        /// Multiplier applied to each wheel delta before it reaches the current tool. With the
        /// default of 40, a delta of 120 reaches the tool as 4800.
        /// </summary>
        public static readonly DependencyProperty MouseWheelSpeedProperty = DependencyProperty.Register("MouseWheelSpeed", typeof(double), typeof(ReportViewer), new PropertyMetadata(40.0));

        public double MouseWheelSpeed
        {
            get { return (double)GetValue(MouseWheelSpeedProperty); }
            set { SetValue(MouseWheelSpeedProperty, value); }
        }

        /// <summary>
        /// Defaults to 0.2 seconds; this class only stores it.
        /// </summary>
        public static readonly DependencyProperty AnimationDurationProperty = DependencyProperty.Register("AnimationDuration", typeof(Duration), typeof(ReportViewer),
          new PropertyMetadata(new Duration(TimeSpan.FromSeconds(0.2)))
       );

        /// <summary>
        /// Gets or sets the animation duration.
        /// </summary>
        /// <value>The duration of the animation.</value>
        public Duration AnimationDuration
        {
            get
            {
                return (Duration)GetValue(AnimationDurationProperty);
            }
            set
            {
                SetValue(AnimationDurationProperty, value);
            }
        }

        /// <summary>
        /// Style slots for report states and presenters; this class only stores them and applies
        /// none of them itself.
        /// </summary>
        public static readonly DependencyProperty InitializingStateStyleProperty = DependencyProperty.Register("InitializingStateStyle", typeof(Style), typeof(ReportViewer), null);

        /// <summary>
        /// Gets or sets the style, that corresponds to the ReportState.Initializing.
        /// </summary>
        /// <value>The style, that corresponds to the ReportState.Initializing.</value>
        public Style InitializingStateStyle
        {
            get
            {
                return (Style)GetValue(InitializingStateStyleProperty);
            }
            set
            {
                SetValue(InitializingStateStyleProperty, value);
            }
        }

        public static readonly DependencyProperty LoadingStateStyleProperty = DependencyProperty.Register("LoadingStateStyle", typeof(Style), typeof(ReportViewer), null);

        /// <summary>
        /// Gets or sets the style, that corresponds to the ReportState.Loading.
        /// </summary>
        /// <value>The style, that corresponds to the ReportState.Loading.</value>
        public Style LoadingStateStyle
        {
            get
            {
                return (Style)GetValue(LoadingStateStyleProperty);
            }
            set
            {
                SetValue(LoadingStateStyleProperty, value);
            }
        }

        public static readonly DependencyProperty LoadingPageStyleProperty = DependencyProperty.Register("LoadingPageStyle", typeof(Style), typeof(ReportViewer), null);

        public Style LoadingPageStyle
        {
            get
            {
                return (Style)GetValue(LoadingPageStyleProperty);
            }
            set
            {
                SetValue(LoadingPageStyleProperty, value);
            }
        }

        public static readonly DependencyProperty PagePresenterStyleProperty = DependencyProperty.Register("PagePresenterStyle", typeof(Style), typeof(ReportViewer), null);

        public Style PagePresenterStyle
        {
            get
            {
                return (Style)GetValue(PagePresenterStyleProperty);
            }
            set
            {
                SetValue(PagePresenterStyleProperty, value);
            }
        }

        public static readonly DependencyProperty ErrorPresenterStyleProperty = DependencyProperty.Register("ErrorPresenterStyle", typeof(Style), typeof(ReportViewer), null);

        public Style ErrorPresenterStyle
        {
            get
            {
                return (Style)GetValue(ErrorPresenterStyleProperty);
            }
            set
            {
                SetValue(ErrorPresenterStyleProperty, value);
            }
        }

        public static readonly DependencyProperty NoReportStyleProperty = DependencyProperty.Register("NoReportStyle", typeof(Style), typeof(ReportViewer), null);

        public Style NoReportStyle
        {
            get
            {
                return (Style)GetValue(NoReportStyleProperty);
            }
            set
            {
                SetValue(NoReportStyleProperty, value);
            }
        }

        public static readonly DependencyProperty SelectStyleProperty = DependencyProperty.Register("SelectStyle", typeof(Style), typeof(ReportViewer), null);

        public Style SelectStyle
        {
            get
            {
                return (Style)GetValue(SelectStyleProperty);
            }
            set
            {
                SetValue(SelectStyleProperty, value);
            }
        }

        public static readonly DependencyProperty RenderingStateStyleProperty = DependencyProperty.Register("RenderingStateStyle", typeof(Style), typeof(ReportViewer), null);

        /// <summary>
        /// Gets or sets the style, that corresponds to the ReportState.Rendering.
        /// </summary>
        /// <value>The style, that corresponds to the ReportState.Rendering.</value>
        public Style RenderingStateStyle
        {
            get
            {
                return (Style)GetValue(RenderingStateStyleProperty);
            }
            set
            {
                SetValue(RenderingStateStyleProperty, value);
            }
        }

        /// <summary>
        /// A plain CLR property rather than a dependency property, so it cannot be bound or styled.
        /// Print reads it to choose between image printing and document printing.
        /// </summary>
        private bool _useImagePrinting;
        /// <summary>
        /// Gets or sets a value indicating whether to use image printing.
        /// </summary>
        /// <value><c>true</c> Image printing should be used; otherwise, <c>false</c>.</value>
        public bool UseImagePrinting
        {
            get
            {
                return _useImagePrinting;
            }
            set
            {
                _useImagePrinting = value;
            }
        }

        /// <summary>
        /// Resolution handed to PrintingHelper.PrintImage when UseImagePrinting is on; defaults to
        /// 96, with no range enforced.
        /// </summary>
        private int _imagePrintingDpi = 96;
        /// <summary>
        /// Gets or sets the image printing dots per inch.
        /// </summary>
        /// <value>The image printing dots per inch.</value>
        public int ImagePrintingDpi
        {
            get
            {
                return _imagePrintingDpi;
            }
            set
            {
                _imagePrintingDpi = value;
            }
        }

        /// <summary>
        /// Style and brushes for the printing dialog; this class only stores them.
        /// </summary>
        public static readonly DependencyProperty PrintingDialogStyleProperty = DependencyProperty.Register("PrintingDialogStyle", typeof(Style), typeof(ReportViewer), null);

        /// <summary>
        /// Gets or sets the printing dialog style.
        /// </summary>
        /// <value>The printing dialog style.</value>
        public Style PrintingDialogStyle
        {
            get { return (Style)GetValue(PrintingDialogStyleProperty); }
            set
            {
                SetValue(PrintingDialogStyleProperty, value);
            }
        }

        public static readonly DependencyProperty PrintingDialogBorderBrushProperty = DependencyProperty.Register("PrintingDialogBorderBrush", typeof(Brush), typeof(ReportViewer), null);
        public Brush PrintingDialogBorderBrush
        {
            get { return (Brush)GetValue(PrintingDialogBorderBrushProperty); }
            set
            {
                SetValue(PrintingDialogBorderBrushProperty, value);
            }
        }

        public static readonly DependencyProperty PrintingDialogChromeBrushProperty = DependencyProperty.Register("PrintingDialogChromeBrush", typeof(Brush), typeof(ReportViewer), null);
        public Brush PrintingDialogChromeBrush
        {
            get { return (Brush)GetValue(PrintingDialogChromeBrushProperty); }
            set
            {
                SetValue(PrintingDialogChromeBrushProperty, value);
            }
        }

        /// <summary>
        /// Applied by CreateCustomExportButton to each generated custom export button. A change
        /// after the buttons exist reaches only the buttons built by the next UpdateExListControls.
        /// </summary>
        public static readonly DependencyProperty CustomExportButtonStyleProperty = DependencyProperty.Register("CustomExportButtonStyle", typeof(Style), typeof(ReportViewer), null);
        public Style CustomExportButtonStyle
        {
            get { return (Style)GetValue(CustomExportButtonStyleProperty); }
            set { SetValue(CustomExportButtonStyleProperty, value); }
        }

        public static readonly DependencyProperty ToolBarBackgroundProperty = DependencyProperty.Register("ToolBarBackground", typeof(Brush), typeof(ReportViewer), null);

        public Brush ToolBarBackground
        {
            get { return (Brush)GetValue(ToolBarBackgroundProperty); }
            set { SetValue(ToolBarBackgroundProperty, value); }
        }

        /// <summary>
        /// Visibility of the toolbar and status bar, both Visible by default; this class only
        /// stores them.
        /// </summary>
        public static readonly DependencyProperty ToolBarVisibleProperty = DependencyProperty.Register("ToolBarVisible", typeof(Visibility), typeof(ReportViewer), 
            new PropertyMetadata(Visibility.Visible));

        public Visibility ToolBarVisible
        {
            get { return (Visibility)GetValue(ToolBarVisibleProperty); }
            set { SetValue(ToolBarVisibleProperty, value); }
        }

        public static readonly DependencyProperty StatusBarVisibleProperty = DependencyProperty.Register("StatusBarVisible", typeof(Visibility), typeof(ReportViewer),
            new PropertyMetadata(Visibility.Visible));

        public Visibility StatusBarVisible
        {
            get { return (Visibility)GetValue(StatusBarVisibleProperty); }
            set { SetValue(StatusBarVisibleProperty, value); }
        }

        /// <summary>
        /// Colour brushes for the thumbnail and bookmark panes, the toolbar and the parameters
        /// panel; this class only stores them.
        /// </summary>
        public static readonly DependencyProperty ThumbnailsListBoxForegroundProperty = DependencyProperty.Register("ThumbnailsListBoxForeground", typeof(Brush), typeof(ReportViewer), null);

        public Brush ThumbnailsListBoxForeground
        {
            get { return (Brush)GetValue(ThumbnailsListBoxForegroundProperty); }
            set { SetValue(ThumbnailsListBoxForegroundProperty, value); }
        }

        public static readonly DependencyProperty ThumbnailsListBoxBackgroundProperty = DependencyProperty.Register("ThumbnailsListBoxBackground", typeof(Brush), typeof(ReportViewer), null);

        public Brush ThumbnailsListBoxBackground
        {
            get { return (Brush)GetValue(ThumbnailsListBoxBackgroundProperty); }
            set { SetValue(ThumbnailsListBoxBackgroundProperty, value); }
        }

        public static readonly DependencyProperty BookmarksTreeForegroundProperty = DependencyProperty.Register("BookmarksTreeForeground", typeof(Brush), typeof(ReportViewer), null);

        public Brush BookmarksTreeForeground
        {
            get { return (Brush)GetValue(BookmarksTreeForegroundProperty); }
            set { SetValue(BookmarksTreeForegroundProperty, value); }
        }

        public static readonly DependencyProperty BookmarksTreeBackgroundProperty = DependencyProperty.Register("BookmarksTreeBackground", typeof(Brush), typeof(ReportViewer), null);

        public Brush BookmarksTreeBackground
        {
            get { return (Brush)GetValue(BookmarksTreeBackgroundProperty); }
            set { SetValue(BookmarksTreeBackgroundProperty, value); }
        }

        public static readonly DependencyProperty BookmarksTitleForegroundProperty = DependencyProperty.Register("BookmarksTitleForeground", typeof(Brush), typeof(ReportViewer), null);

        public Brush BookmarksTitleForeground
        {
            get { return (Brush)GetValue(BookmarksTitleForegroundProperty); }
            set { SetValue(BookmarksTitleForegroundProperty, value); }
        }

        public static readonly DependencyProperty ThumbnailsTitleForegroundProperty = DependencyProperty.Register("ThumbnailsTitleForeground", typeof(Brush), typeof(ReportViewer), null);
        public Brush ThumbnailsTitleForeground
        {
            get { return (Brush)GetValue(ThumbnailsTitleForegroundProperty); }
            set { SetValue(ThumbnailsTitleForegroundProperty, value); }
        }
        public static readonly DependencyProperty BookmarksLinesForegroundProperty = DependencyProperty.Register("BookmarksLinesForeground", typeof(Brush), typeof(ReportViewer), null);

        public Brush BookmarksLinesForeground
        {
            get { return (Brush)GetValue(BookmarksLinesForegroundProperty); }
            set { SetValue(BookmarksLinesForegroundProperty, value); }
        }

        public static readonly DependencyProperty NavigationButtonBackgroundProperty = DependencyProperty.Register("NavigationButtonBackground", typeof(Brush), typeof(ReportViewer), null);

        public Brush NavigationButtonBackground
        {
            get { return (Brush)GetValue(NavigationButtonBackgroundProperty); }
            set { SetValue(NavigationButtonBackgroundProperty, value); }
        }

        public static readonly DependencyProperty ToolBarForegroundProperty = DependencyProperty.Register("ToolBarForeground", typeof(Brush), typeof(ReportViewer), null);

        public Brush ToolBarForeground
        {
            get { return (Brush)GetValue(ToolBarForegroundProperty); }
            set { SetValue(ToolBarForegroundProperty, value); }
        }

        public static readonly DependencyProperty ParametersPanelBackgroundProperty = DependencyProperty.Register("ParametersPanelBackground", typeof(Brush), typeof(ReportViewer), null);

        public Brush ParametersPanelBackground
        {
            get { return (Brush)GetValue(ParametersPanelBackgroundProperty); }
            set { SetValue(ParametersPanelBackgroundProperty, value); }
        }

        public static readonly DependencyProperty ParametersPanelForegroundProperty = DependencyProperty.Register("ParametersPanelForeground", typeof(Brush), typeof(ReportViewer), null);

        public Brush ParametersPanelForeground
        {
            get { return (Brush)GetValue(ParametersPanelForegroundProperty); }
            set { SetValue(ParametersPanelForegroundProperty, value); }
        }
        
        /// <summary>
        /// Stored only; this class never reads the cursor template itself.
        /// </summary>
        public static readonly DependencyProperty PanToolCursorTemplateProperty = DependencyProperty.Register("PanToolCursorTemplate", typeof(ControlTemplate), typeof(ReportViewer), null);

        public ControlTemplate PanToolCursorTemplate
        {
            get { return (ControlTemplate)GetValue(PanToolCursorTemplateProperty); }
            set { SetValue(PanToolCursorTemplateProperty, value); }
        }

        /// <summary>
        /// Defaults to 0. OnVisibilityNavigationPanel sets it to 0 or 36, but only when
        /// VisibilityNavigationPanel changes. Because the default Visible never raises that
        /// callback, the width stays 0 until the visibility has been changed at least once.
        /// </summary>
        public static readonly DependencyProperty NavigationPanelWidthProperty = DependencyProperty.Register("NavigationPanelWidth", typeof(double), typeof(ReportViewer), null);

        public double NavigationPanelWidth
        {
            get { return (double)GetValue(NavigationPanelWidthProperty); }
            set { SetValue(NavigationPanelWidthProperty, value); }
        }

        public static readonly DependencyProperty DocumentElementBackgroundProperty = DependencyProperty.Register("DocumentElementBackground", typeof(Brush), typeof(ReportViewer), null);

        public Brush DocumentElementBackground
        {
            get { return (Brush)GetValue(DocumentElementBackgroundProperty); }
            set { SetValue(DocumentElementBackgroundProperty, value); }
        }

        /// <summary>
        /// When this is anything other than Visible, LoadPageThumbnails skips thumbnail set-up
        /// after a document loads.
        /// </summary>
        public static readonly DependencyProperty ThumbnailsVisibilityProperty = DependencyProperty.Register("ThumbnailsVisibility", typeof(Visibility), typeof(ReportViewer),
            new PropertyMetadata(Visibility.Visible));

        public Visibility ThumbnailsVisibility
        {
            get { return (Visibility)GetValue(ThumbnailsVisibilityProperty); }
            set { SetValue(ThumbnailsVisibilityProperty, value); }
        }

        /// <summary>
        /// Minimum width given to the pane column when a pane opens. LoadPageThumbnails sets it to
        /// the thumbnail width plus 56. Closing a pane zeroes the column's minimum, not this value.
        /// </summary>
        public static readonly DependencyProperty DocumentColumnMinWidthProperty = DependencyProperty.Register("DocumentColumnMinWidth", typeof(double), typeof(ReportViewer), null);

        public double DocumentColumnMinWidth
        {
            get { return (double)GetValue(DocumentColumnMinWidthProperty); }
            set { SetValue(DocumentColumnMinWidthProperty, value); }
        }

        /// <summary>
        /// True while a thumbnail or bookmark pane is open. While it is set, the hover handlers
        /// leave the strip's opacity alone.
        /// </summary>
        internal static readonly DependencyProperty IsActiveNavigationPanelProperty = DependencyProperty.Register("IsActiveNavigationPanel", typeof(bool), typeof(ReportViewer), null);

        internal bool IsActiveNavigationPanel
        {
            get { return (bool)GetValue(IsActiveNavigationPanelProperty); }
            set { SetValue(IsActiveNavigationPanelProperty, value); }
        }

        public static readonly DependencyProperty NavigationPanelBackgroundProperty = DependencyProperty.Register("NavigationPanelBackground", typeof(Brush), typeof(ReportViewer), null);

        public Brush NavigationPanelBackground
        {
            get { return (Brush)GetValue(NavigationPanelBackgroundProperty); }
            set { SetValue(NavigationPanelBackgroundProperty, value); }
        }

        /// <summary>
        /// A change to this property resizes the strip through OnVisibilityNavigationPanel.
        /// </summary>
        public static readonly DependencyProperty VisibilityNavigationPanelProperty = DependencyProperty.Register("VisibilityNavigationPanel", typeof(Visibility), typeof(ReportViewer),
            new PropertyMetadata(Visibility.Visible, OnVisibilityNavigationPanel ));

        public Visibility VisibilityNavigationPanel
        {
            get { return (Visibility)GetValue(VisibilityNavigationPanelProperty); }
            set { SetValue(VisibilityNavigationPanelProperty, value); }
        }

        /// <summary>
        /// Casts directly, since only ReportViewer registers this property. Only Collapsed gives
        /// width 0, so Hidden is treated like Visible and gives 36.
        /// </summary>
        public static void OnVisibilityNavigationPanel(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var reportViewer = (ReportViewer)obj;
            if (((Visibility)args.NewValue) == Visibility.Collapsed)
            {
                reportViewer.NavigationPanelWidth = 0;
            }
            else
            {
                reportViewer.NavigationPanelWidth = 36;
            }
        }

        /// <summary>
        /// OnApplyTemplate uses this for the presenter's cursors only when ViewOptions is null; a
        /// non-null ViewOptions supplies its own CustomCursorsUsing instead.
        /// </summary>
        public static readonly DependencyProperty CustomCursorsUsingProperty = DependencyProperty.Register("CustomCursorsUsing", typeof(bool), typeof(ReportViewer), new PropertyMetadata(true));

        public bool CustomCursorsUsing
        {
            get { return (bool)GetValue(CustomCursorsUsingProperty); }
            set { SetValue(CustomCursorsUsingProperty, value); }
        }

        /// <summary>
        /// Copied onto each new DocumentManager by RenderDocument and RenderDrillthroughDocument. A
        /// change affects the next render, not the document already shown.
        /// </summary>
        public static readonly DependencyProperty SSRSRenderingCultureProperty =
            DependencyProperty.Register("SSRSRenderingCulture",
                                        typeof(string),
                                        typeof(ReportViewer),
                                        new PropertyMetadata(""));

        /// <summary>
        /// Gets or sets the SSRS rendering culture.
        /// </summary>
        /// <value>The SSRS rendering culture.</value>
        public string SSRSRenderingCulture
        {
            get
            {
                return (string)GetValue(SSRSRenderingCultureProperty);
            }
            set
            {
                SetValue(SSRSRenderingCultureProperty, value);
            }
        }

        /// <summary>
        /// Copied to DocumentManager.XDpi at each render, as CustomYDpi is to YDpi; both default to
        /// 96.
        /// </summary>
        public static readonly DependencyProperty CustomXDpiProperty = DependencyProperty.Register("CustomXDpi", typeof(int), typeof(ReportViewer),
             new PropertyMetadata(96));

        public int CustomXDpi
        {
            get
            {
                return (int)GetValue(CustomXDpiProperty);
            }
            set
            {
                SetValue(CustomXDpiProperty, value);
            }
        }

        public static readonly DependencyProperty CustomYDpiProperty = DependencyProperty.Register("CustomYDpi", typeof(int), typeof(ReportViewer),
             new PropertyMetadata(96));

        public int CustomYDpi
        {
            get
            {
                return (int)GetValue(CustomYDpiProperty);
            }
            set
            {
                SetValue(CustomYDpiProperty, value);
            }
        }

        public static readonly DependencyProperty PrintingPageIndentWidthProperty = DependencyProperty.Register("PrintingPageIndentWidth", typeof(double), typeof(ReportViewer),
         new PropertyMetadata(0.1));

        /// <summary>
        /// Gets or sets the width of the page indent while printing.
        /// </summary>
        /// <value>The width of the page indent while printing</value>
        public double PrintingPageIndentWidth
        {
            get
            {
                return (double)GetValue(PrintingPageIndentWidthProperty);
            }
            set
            {
                // Accepts only fractions of the page from 0 to 1 inclusive and silently ignores
                // anything else; for example, 1.5 keeps the previous value. XAML and bindings call
                // SetValue directly and skip this check.
                if (value >= 0 && value <= 1)
                {
                    SetValue(PrintingPageIndentWidthProperty, value);
                }
            }
        }

        public static readonly DependencyProperty PrintingPageIndentHeightProperty = DependencyProperty.Register("PrintingPageIndentHeight", typeof(double), typeof(ReportViewer),
         new PropertyMetadata(0.1));

        /// <summary>
        /// Gets or sets the height of the page indent while printing.
        /// </summary>
        /// <value>The height of the page indent while printing</value>
        public double PrintingPageIndentHeight
        {
            get
            {
                return (double)GetValue(PrintingPageIndentHeightProperty);
            }
            set
            {
                // Same 0 to 1 check as PrintingPageIndentWidth, with the same bypass through
                // SetValue.
                if (value >= 0 && value <= 1)
                {
                    SetValue(PrintingPageIndentHeightProperty, value);
                }
            }
        }

        /// <summary>
        /// The field name differs from the registered name. XAML, styles and bindings must use
        /// UseDetectPrintOrientationFunction. Defaults to true.
        /// </summary>
        public  static readonly DependencyProperty UseOldPrintFunctionProperty = DependencyProperty.Register("UseDetectPrintOrientationFunction", typeof(bool), typeof(ReportViewer), new PropertyMetadata(true));

        /// <summary>
        /// Gets or sets whether to use method fot detect the page orientation for printing.
        /// </summary>
        /// <value><c>true</c> if the old way should be used; otherwise, <c>false</c>.</value>
        public bool UseDetectPrintOrientationFunction
        {
            get { return (bool)GetValue(UseOldPrintFunctionProperty); }
            set { SetValue(UseOldPrintFunctionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the custom authentication credential.
        /// </summary>
        /// <value>The custom authentication credential.</value>
        public CustomAuthenticationCredential CustomAuthenticationCredential { get; set; }

        /// <summary>
        /// When true, PerformActionsOnBookmarksLoaded opens the bookmark pane as soon as a document
        /// with a non-empty map loads.
        /// </summary>
        public static readonly DependencyProperty ShowBookmarksPanelAutomaticallyProperty = DependencyProperty.Register("ShowBookmarksPanelAutomatically", typeof(bool), typeof(ReportViewer), new PropertyMetadata(false));

        public bool ShowBookmarksPanelAutomatically
        {
            get { return (bool)GetValue(ShowBookmarksPanelAutomaticallyProperty); }
            set { SetValue(ShowBookmarksPanelAutomaticallyProperty, value); }
        }

        /// <summary>
        /// The commands
        /// </summary>
        public static readonly DependencyProperty CommandsProperty = DependencyProperty.Register("Commands", typeof(ReportViewerCommands), typeof(ReportViewer), new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the commands collection of ReportViewer.
        /// </summary>
        /// <value>Commands collection of ReportViewer.</value>
        public ReportViewerCommands Commands
        {
            get { return (ReportViewerCommands)GetValue(CommandsProperty); }
            set { SetValue(CommandsProperty, value); }
        }
        
        #endregion

        #region protected methods

        /// <summary>
        /// Shared precondition for nearly every CanExecute method. It requires a DocumentManager
        /// with a loaded Document and a view model that is a DocumentViewModel, so error and empty
        /// views return false.
        /// </summary>
        private bool IsDocumentViewed()
        {
            var isDocumentExist = DocumentManager != null && DocumentManager.Document != null;
            var isDocumentViewModel = ViewManager.ViewModel is DocumentViewModel;
            return isDocumentExist && isDocumentViewModel;
        }

        /// <summary>
        /// Pairs each command with an On* handler and a Can* test. Both are virtual, and most click
        /// handlers below execute these commands instead of acting directly, so a subclass can
        /// change toolbar behaviour by overriding them. Export commands are typed bool; the find
        /// commands take the search text and get string.Empty as their third argument.
        /// </summary>
        private void InitializeCommands()
        {
            Commands = new ReportViewerCommands();

            Commands.RenderDocumentCommand = new ReportViewerCommand<object>(OnRenderDocument, CanRenderDocument);
            Commands.ClearViewAreaCommand = new ReportViewerCommand<object>(OnClearViewArea, CanClearViewArea);
            Commands.DecreaseZoomCommand = new ReportViewerCommand<object>(OnDecreaseZoom, CanDecreaseZoom);
            Commands.IncreaseZoomCommand = new ReportViewerCommand<object>(OnIncreaseZoom, CanIncreaseZoom);
            Commands.SetContinuedPageModeCommand = new ReportViewerCommand<object>(OnSetContinuedPageModel, CanSetContinuedPageModel);
            Commands.SetSinglePageModeCommand = new ReportViewerCommand<object>(OnSetSinglePageView, CanSetSinglePageView);
            Commands.GoToLastPageCommand = new ReportViewerCommand<object>(OnGoToLastPage, CanGoToLastPage);
            Commands.GoToNextPageCommand = new ReportViewerCommand<object>(OnGoToNextPage, CanGoToNextPage);
            Commands.GoToPreviousPageCommand = new ReportViewerCommand<object>(OnGoToPreviousPage, CanGoToPreviousPage);
            Commands.GoToFirstPageCommand = new ReportViewerCommand<object>(OnGoToFirstPage, CanGoToFirstPage);
            Commands.SetZoomToRegionToolCommand = new ReportViewerCommand<object>(OnSetZoomToRegionTool, CanSetZoomToRegionTool);
            Commands.SetDynamicZoomToolCommand = new ReportViewerCommand<object>(OnSetDynamicZoomTool, CanSetDynamicZoomTool);
            Commands.SetZoomInToolCommand = new ReportViewerCommand<object>(OnSetZoomInTool, CanSetZoomInTool);
            Commands.SetZoomOutToolCommand = new ReportViewerCommand<object>(OnSetZoomOutTool, CanSetZoomOutTool);
            Commands.SetPanToolCommand = new ReportViewerCommand<object>(OnSetPanTool, CanSetPanTool);
            Commands.PageWidthZoomCommand = new ReportViewerCommand<object>(OnPageWidthZoom, CanSetPageWidthZoom);
            Commands.WholePageZoomCommand = new ReportViewerCommand<object>(OnWholePageZoom, CanSetWholePageZoom);
            Commands.PageZoom100Command = new ReportViewerCommand<object>(OnPageZoom100, CanSetPageZoom100);
            Commands.HistoryForwardCommand = new ReportViewerCommand<object>(OnHistoryForward, CanHistoryGoForward);
            Commands.HistoryBackwardCommand = new ReportViewerCommand<object>(OnHistoryBackward, CanHistoryGoBackward);
            Commands.PrintCommand = new ReportViewerCommand<object>(OnPrint, CanPrint);
            Commands.RefreshDocumentCommand = new ReportViewerCommand<object>(OnRefreshDocument, CanRefreshDocument);
            Commands.ExportToWordCommand = new ReportViewerCommand<bool>(OnExportToWord, CanExportWord);
            Commands.ExportToExcelCommand = new ReportViewerCommand<bool>(OnExportToExcel, CanExportExcel);
            Commands.ExportToPdfCommand = new ReportViewerCommand<bool>(OnExportToPdf, CanExportPdf);
            Commands.ExportToTiffCommand = new ReportViewerCommand<bool>(OnExportToImage, CanExportImage);
            Commands.ExportToXMLCommand = new ReportViewerCommand<bool>(OnExportToXml, CanExportXml);
            Commands.ExportToCsvCommand = new ReportViewerCommand<bool>(OnExportToCsv, CanExportCsv);
            Commands.ExportToMhtmlCommand = new ReportViewerCommand<bool>(OnExportToMhtml, CanExportMhtml);
            Commands.ExportToRtfCommand = new ReportViewerCommand<bool>(OnExportToRtf, CanExportRtf);
            Commands.ExportToXpsCommand = new ReportViewerCommand<bool>(OnExportToXps, CanExportXps);
            Commands.ExportToOpenXMLExcelCommand = new ReportViewerCommand<bool>(OnExportToOpenXMLExcel, CanExportOpenXMLExcel);
            Commands.ExportToOpenXMLWordCommand = new ReportViewerCommand<bool>(OnExportToOpenXMLWord, CanExportOpenXMLWord);
            Commands.FindTextCommand = new ReportViewerCommand<string>(OnFindText, CanFindText, string.Empty);
            Commands.FindNextTextCommand = new ReportViewerCommand<string>(OnFindNextText, CanFindNextText, string.Empty);
            Commands.FindPreviousTextCommand = new ReportViewerCommand<string>(OnFindPreviousText, CanFindPreviousText, string.Empty);
        }
        
        protected virtual bool CanIncreaseZoom()
        {
            return IsDocumentViewed();
        }

        protected virtual bool CanDecreaseZoom()
        {
            return IsDocumentViewed();
        }

        protected virtual bool CanSetContinuedPageModel()
        {
            return IsDocumentViewed();
        }

        protected virtual bool CanSetSinglePageView()
        {
            return IsDocumentViewed();
        }

        /// <summary>
        /// Going to the last page reuses the next-page test: the last page is reachable whenever
        /// any later page exists.
        /// </summary>
        protected virtual bool CanGoToLastPage()
        {
            return ViewManager.ViewModel.CanGoToNextPage && IsDocumentViewed();
        }

        protected virtual bool CanGoToNextPage()
        {
            return ViewManager.ViewModel.CanGoToNextPage && IsDocumentViewed();
        }

        protected virtual bool CanGoToPreviousPage()
        {
            return ViewManager.ViewModel.CanGoToPrevPage && IsDocumentViewed();
        }

        /// <summary>
        /// Likewise, the first page is reachable whenever any earlier page exists.
        /// </summary>
        protected virtual bool CanGoToFirstPage()
        {
            return ViewManager.ViewModel.CanGoToPrevPage && IsDocumentViewed();
        }

        protected virtual bool CanSetZoomToRegionTool()
        {
            return IsDocumentViewed();
        }

        protected virtual bool CanSetDynamicZoomTool()
        {
            return IsDocumentViewed();
        }

        protected virtual bool CanSetZoomInTool()
        {
            return IsDocumentViewed();
        }

        protected virtual bool CanSetZoomOutTool()
        {
            return IsDocumentViewed();
        }

        protected virtual bool CanSetPanTool()
        {
            return IsDocumentViewed();
        }

        protected virtual bool CanSetPageWidthZoom()
        {
            return IsDocumentViewed();
        }

        protected virtual bool CanSetWholePageZoom()
        {
            return IsDocumentViewed();
        }

        protected virtual bool CanSetPageZoom100()
        {
            return IsDocumentViewed();
        }

        /// <summary>
        /// History moves need both an entry in that direction and a viewed document.
        /// </summary>
        protected virtual bool CanHistoryGoForward()
        {
            return ViewManager.CanForward && IsDocumentViewed();
        }

        protected virtual bool CanHistoryGoBackward()
        {
            return ViewManager.CanBackward && IsDocumentViewed();
        }

        /// <summary>
        /// ProcessingPrinting blocks a second print while one is running.
        /// </summary>
        protected virtual bool CanPrint()
        {
            return IsDocumentViewed() && !ProcessingPrinting;
        }

        protected virtual bool CanRefreshDocument()
        {
            return IsDocumentViewed();
        }

        /// <summary>
        /// Through this command, each format exports once at a time: its ProcessingExport flag
        /// stays true from Export until the save callback finishes.
        /// </summary>
        protected virtual bool CanExportPdf()
        {
            return IsDocumentViewed() &&  !ProcessingExportPdf;
        }

        protected virtual bool CanExportRtf()
        {
            return IsDocumentViewed() && !ProcessingExportRtf;
        }

        protected virtual bool CanExportXps()
        {
            return IsDocumentViewed() && !ProcessingExportXps;
        }

        protected virtual bool CanExportExcel()
        {
            return IsDocumentViewed() && !ProcessingExportExcel;
        }

        protected virtual bool CanExportWord()
        {
            return IsDocumentViewed() && !ProcessingExportWord;
        }

        protected virtual bool CanExportImage()
        {
            return IsDocumentViewed() && !ProcessingExportImage;
        }

        protected virtual bool CanExportCsv()
        {
            return IsDocumentViewed() && !ProcessingExportCsv;
        }

        protected virtual bool CanExportMhtml()
        {
            return IsDocumentViewed() && !ProcessingExportMhtml;
        }

        protected virtual bool CanExportXml()
        {
            return IsDocumentViewed() && !ProcessingExportXml;
        }

        protected virtual bool CanExportOpenXMLExcel()
        {
            return IsDocumentViewed() && !ProcessingExportOpenXMLExcel;
        }

        protected virtual bool CanExportOpenXMLWord()
        {
            return IsDocumentViewed() && !ProcessingExportOpenXMLWord;
        }

        /// <summary>
        /// Searching is blocked while a WaitTool is the current tool, that is, between
        /// IReportViewer.StartWaiting and StopWaiting.
        /// </summary>
        protected virtual bool CanFindText()
        {
            return !IsWaiting() && IsDocumentViewed();
        }

        /// <summary>
        /// Next and previous stay disabled while TextNotFound is set, which
        /// searchTextBox_TextChanged does on every edit.
        /// </summary>
        protected virtual bool CanFindNextText()
        {
            return !IsWaiting() && IsDocumentViewed() && !DocumentManager.TextNotFound;
        }

        protected virtual bool CanFindPreviousText()
        {
            return !IsWaiting() && IsDocumentViewed() && !DocumentManager.TextNotFound;
        }

        /// <summary>
        /// Always true, so rendering can start from any state, including when no document exists.
        /// </summary>
        protected virtual bool CanRenderDocument()
        {
            return true;
        }

        protected virtual bool CanClearViewArea()
        {
            return true;
        }

        bool IsWaiting()
        {
            return ViewManager.Tool is WaitTool;
        }

        private bool IsDocumentNotNull()
        {
            return DocumentManager != null && DocumentManager.Document != null;
        }

        private bool IsHistoryMode()
        {
            return IsDocumentViewed() || ViewManager.ViewModel is ErrorModel;
        }

        /// <summary>
        /// Each export handler passes a fixed format to Export. Export marks that format busy, then
        /// saves the result through a file dialog.
        /// </summary>
        protected virtual void OnExportToOpenXMLWord()
        {
            Export(ExportFormat.OpenXMLWord);
        }

        protected virtual void OnExportToOpenXMLExcel()
        {
            Export(ExportFormat.OpenXMLExcel);
        }

        protected virtual void OnExportToImage()
        {
            Export(ExportFormat.Image);
        }

        protected virtual void OnExportToXml()
        {
            Export(ExportFormat.Xml);
        }

        protected virtual void OnExportToCsv()
        {
            Export(ExportFormat.Csv);
        }

        protected virtual void OnExportToMhtml()
        {
            Export(ExportFormat.Mhtml);
        }

        protected virtual void OnExportToRtf()
        {
            Export(ExportFormat.Rtf);
        }

        protected virtual void OnExportToXps()
        {
            Export(ExportFormat.Xps);
        }

        protected virtual void OnPrint()
        {
            Print();
        }

        protected virtual void OnRenderDocument()
        {
            RenderDocument();
        }

        /// <summary>
        /// Passes true as the second argument, unlike the EmptyModel calls in StopRendering and
        /// SetEmptyViewModel, which pass false.
        /// </summary>
        protected virtual void OnClearViewArea()
        {
            // Устанавливаем представление пустое, чтобы не было white Error.
            ViewManager.SetViewModel(new EmptyModel(ViewManager), true);
        }

        protected virtual void OnDecreaseZoom()
        {
            ViewManager.ViewModel.ZoomOut(true);
        }

        protected virtual void OnIncreaseZoom()
        {
            ViewManager.ViewModel.ZoomIn(true);
        }

        protected virtual void OnSetContinuedPageModel()
        {
            SetPageModel(PageModel.Continued);
        }

        protected virtual void OnSetSinglePageView()
        {
            SetPageModel(PageModel.Single);
        }

        /// <summary>
        /// Each page move first saves the current view model into history, so the history holds the
        /// page shown before the move.
        /// </summary>
        protected virtual void OnGoToLastPage()
        {
            ViewManager.RememberViewModel();
            ViewManager.ViewModel.GoToLastPage();
        }

        protected virtual void OnGoToNextPage()
        {
            ViewManager.RememberViewModel();
            ViewManager.ViewModel.GoToNextPage();
        }

        protected virtual void OnGoToPreviousPage()
        {
            ViewManager.RememberViewModel();
            ViewManager.ViewModel.GoToPrevPage();
        }

        protected virtual void OnGoToFirstPage()
        {
            ViewManager.RememberViewModel();
            ViewManager.ViewModel.GoToFirstPage();
        }

        /// <summary>
        /// Each tool command replaces ViewManager.Tool with a new instance. UpdateControls sets
        /// each tool toggle's checked state from the type of the current tool.
        /// </summary>
        protected virtual void OnSetZoomToRegionTool()
        {
            ViewManager.Tool = new RegionZoomTool(ViewManager);
        }

        protected virtual void OnSetDynamicZoomTool()
        {
            ViewManager.Tool = new DynamicZoomTool(ViewManager);
        }

        protected virtual void OnSetZoomInTool()
        {
            ViewManager.Tool = new ZoomInTool(ViewManager);
        }


        protected virtual void OnSetZoomOutTool()
        {
            ViewManager.Tool = new ZoomOutTool(ViewManager);
        }

        protected virtual void OnSetPanTool()
        {
            ViewManager.Tool = new PanTool(ViewManager);
        }

        /// <summary>
        /// SetZoom ignores the 1.0 scale for the fitted modes; only OnPageZoom100 actually uses it.
        /// </summary>
        protected virtual void OnPageWidthZoom()
        {
            SetZoom(ZoomMode.PageWidth, 1.0);
        }

        protected virtual void OnWholePageZoom()
        {
            SetZoom(ZoomMode.WholePage, 1.0);
        }

        protected virtual void OnPageZoom100()
        {
            SetZoom(ZoomMode.Scale, 1.0);
        }

        protected virtual void OnHistoryForward()
        {
            ViewManager.Forward();
        }

        protected virtual void OnHistoryBackward()
        {
            ViewManager.Backward();
        }

        /// <summary>
        /// Hides the parameter and credential panels and restores the search watermark before
        /// re-rendering; RenderDocument(true) also clears history.
        /// </summary>
        protected virtual void OnRefreshDocument()
        {
            ResetUIElements();
            RenderDocument(true);
        }

        protected virtual void OnExportToExcel()
        {
            Export(ExportFormat.Excel);
        }

        protected virtual void OnExportToWord()
        {
            Export(ExportFormat.Word);
        }

        protected virtual void OnExportToPdf()
        {
            Export(ExportFormat.Pdf);
        }

        #endregion

        #region public methods


        /// <summary>
        /// Sets the localization.
        /// </summary>
        /// <param name="source">The source stream.</param>
        public void SetLocalization(Stream source)
        {
            // Does nothing when there is no LocalizationManager. Otherwise the stream must be in
            // whatever format LoadLocalization accepts.
            if (ViewManager.LocalizationManager != null)
            {
                ViewManager.LocalizationManager.LoadLocalization(source);
            }
        }

        /// <summary>
        /// Stops the report rendering.
        /// </summary>
        public void StopRendering()
        {
            // Cancels only a load in progress (Init, Loading or Rendering); a loaded or failed
            // document is left alone. After the running manager is disposed, the outcome depends
            // on the saved manager. With none, the view goes empty. With a saved manager in the
            // Disposed state, it is reinstated, history steps back one entry, and a continuous
            // page view is rebuilt. With a saved manager in any other state, history is cleared,
            // the saved reference is dropped and the view goes empty. With no manager at all, the
            // view is simply emptied.
            if (ViewManager.DocumentManager != null)
            {
                if (ViewManager.DocumentManager.State == DocumentState.Init
                    || ViewManager.DocumentManager.State == DocumentState.Loading
                    || ViewManager.DocumentManager.State == DocumentState.Rendering)
                {
                    ViewManager.DocumentManager.Dispose();
                    if (_savedDocumentManager == null)
                    {
                        ViewManager.SetViewModel(new EmptyModel(ViewManager), false);
                    }
                    else
                    {
                        ViewManager.DocumentManager = _savedDocumentManager;
                        if (_savedDocumentManager.State == DocumentState.Disposed)
                        {
                            ViewManager._Backward();
                            ResetUIElements();
                            ViewManager.SetViewModel(new ContinuedPageModel(ViewManager), false);
                        }
                        else
                        {
                            ViewManager.ClearHistory();
                            _savedDocumentManager = null;
                            ViewManager.SetViewModel(new EmptyModel(ViewManager), false);
                        }
                    }
                }
            }
            else
            {
                ViewManager.SetViewModel(new EmptyModel(ViewManager), false);
            }
        }

        /// <summary>
        /// Offers a save dialog named after the export result and writes the bytes only if the user
        /// confirms; cancelling writes nothing and raises no error. The extension sets both the
        /// default extension and the single filter; for example, "Sales.pdf" gives ".pdf" and the
        /// filter "Document (.pdf)|*.pdf". File.WriteAllBytes overwrites an existing file.
        /// </summary>
        private void SaveExportToFileSystem(byte[] data, string reportName)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            string fileExtension = Path.GetExtension(reportName);
            
            saveFileDialog.FileName = reportName;
            saveFileDialog.DefaultExt = fileExtension;
            saveFileDialog.Filter = string.Format("Document ({0})|*{0}", fileExtension);

            if (saveFileDialog.ShowDialog() == true)
            {
                string fileName = saveFileDialog.FileName;
                File.WriteAllBytes(fileName, data);
            }
        }

        /// <summary>
        /// Exports the report to selected format.
        /// </summary>
        ///
        /// <param name="format">The format.</param>
        public void Export(ExportFormat format)
        {
            // Marks the format busy before the asynchronous export starts, so its button and
            // command disable at once.
            AnimationProcessChange(format, true);
            // The callback runs when the export returns. A failure while saving goes to
            // DocumentManager.HandleError instead of escaping, and the busy flag is cleared
            // afterwards in either case.
            ExportToStream(format,
                (result) =>
                {
                    try
                    {
                        SaveExportToFileSystem(result.Data, result.FileName);
                    }
                    catch (Exception e)
                    {
                        DocumentManager.HandleError(e);
                    }
                    AnimationProcessChange(format, false);
                });
        }

        /// <summary>
        /// Custom filter exports keep their busy state on the button's CustomFilterState rather
        /// than on a ProcessingExport property. A null state falls back to the public string
        /// overload, which sets no busy indicator.
        /// </summary>
        private void Export(string format, CustomFilterState state)
        {
            if (state == null)
            {
                Export(format);
                return;
            }
            state.ProcessingExport = true;
            ExportToStream(format,
                (result) =>
                {
                    try
                    {
                        SaveExportToFileSystem(result.Data, result.FileName);
                    }
                    catch (Exception e)
                    {
                        DocumentManager.HandleError(e);
                    }
                    state.ProcessingExport = false;
                });
        }

        /// <summary>
        /// Exports by raw server format name without a busy flag, so repeated calls are not
        /// blocked.
        /// </summary>
        public void Export(string format)
        {
            ExportToStream(format,
                (result) =>
                {
                    try
                    {
                        SaveExportToFileSystem(result.Data, result.FileName);
                    }
                    catch (Exception e)
                    {
                        DocumentManager.HandleError(e);
                    }
                });
        }

        /// <summary>
        /// Maps each format to its ProcessingExport property. A format without a case changes no
        /// flag but still refreshes the controls. UpdateControls runs after every change so the
        /// button's enabled state follows the flag.
        /// </summary>
        private void AnimationProcessChange(ExportFormat format, bool animate)
        {
            switch (format)
            {
                case ExportFormat.Pdf:
                    {
                        ProcessingExportPdf = animate;
                    }
                    break;
                case ExportFormat.Rtf:
                    {
                        ProcessingExportRtf = animate;
                    }
                    break;
                case ExportFormat.Xps:
                    {
                        ProcessingExportXps = animate;
                    }
                    break;
                case ExportFormat.Excel:
                    {
                        ProcessingExportExcel = animate;
                    }
                    break;
                case ExportFormat.Word:
                    {
                        ProcessingExportWord = animate;
                    }
                    break;
                case ExportFormat.Image:
                    {
                        ProcessingExportImage = animate;
                    }
                    break;
                case ExportFormat.Csv:
                    {
                        ProcessingExportCsv = animate;
                    }
                    break;
                case ExportFormat.Mhtml:
                    {
                        ProcessingExportMhtml = animate;
                    }
                    break;
                case ExportFormat.Xml:
                    {
                        ProcessingExportXml = animate;
                    }
                    break;
                case ExportFormat.OpenXMLExcel:
                    {
                        ProcessingExportOpenXMLExcel = animate;
                    }
                    break;
                case ExportFormat.OpenXMLWord:
                    {
                        ProcessingExportOpenXMLWord = animate;
                    }
                    break;
            }
            UpdateControls();
        }

        /// <summary>
        /// Exports the report to the stream.
        /// </summary>
        /// <param name="format">The report exporting format.</param>
        /// <param name="callBack">The delegate to call when report is exported.</param>
        public void ExportToStream(ExportFormat format, Action<ExportResult> callBack)
        {
            // GetName converts the enum value into the format name that the string overload sends
            // on.
            ExportToStream(format.GetName(), callBack);
        }

        /// <summary>
        /// Exports the report to the stream.
        /// </summary>
        /// <param name="format">Format of report exporting. (Use GarteTo.ReportingServices.EntityModel.Infrastructure.Export.reportingService2005.MimeTypes. Only supportable).</param>
        /// <param name="callBack">The delegate to call when report is exported.</param>
        public void ExportToStream(string format, Action<ExportResult> callBack)
        {
            // Does nothing before the first render, when there is no DocumentManager; the callback
            // is then never invoked.
            if (DocumentManager != null)
            {
                DocumentManager.ExportToStream(format, callBack);
            }
        }

        /// <summary>
        /// Prints the document.
        /// </summary>
        public void Print()
        {
            // Both branches raise ProcessingPrinting for the duration of the print.
            // UseImagePrinting selects raster printing at ImagePrintingDpi; otherwise
            // PrintDocument prints through the helper's Print.
            if (UseImagePrinting)
            {
                var printingHelper = new PrintingHelper(DocumentManager);
                AnimatePrinting();
                // The completion handler is attached before printing starts, so a completion
                // raised during PrintImage itself is still seen.
                printingHelper.PrintingCompleted += ((o, e) =>
                {
                    DisablePrintingAnimation();
                });
                printingHelper.PrintImage(ImagePrintingDpi);
            }
            else
            {
                PrintDocument();
            }
        }

        /// <summary>
        /// Renders the document.
        /// </summary>
        public void RenderDocument()
        {
            // Equivalent to RenderDocument(true), so history is cleared.
            RenderDocument(true);
        }

        /// <summary>
        /// Renders the document.
        /// </summary>
        /// <param name="needClearHistory">if set to <c>true</c> [need clear history].</param>
        public void RenderDocument(bool needClearHistory)
        {
            // RenderGeneral must run first. It records the current view, detaches and disposes the
            // old manager, and resets the panels before the new manager replaces it.
            RenderGeneral();
            if (needClearHistory)
            {
                ViewManager.ClearHistory();
            }
            // The proxy comes from the overridable CreateCommunicationProxy. Its ExecutionChanged
            // event keeps the execution ID and the history in step with the server.
            CommunicationsProxy communicatinProxy = CreateCommunicationProxy(_loggerProxy);
            communicatinProxy.ExecutionChanged += communicatinProxy_ExecutionChanged;
            // The new manager replaces the previous one on the ViewManager. Settings are copied
            // from the viewer's properties now, so later property changes affect only the next
            // render.
            ViewManager.DocumentManager = new DocumentManager(ViewManager, _loggerProxy, this, communicatinProxy);
            DocumentManager.CustomAuthenticationCredential = CustomAuthenticationCredential;
            DocumentManager.SSRSRenderingCulture = SSRSRenderingCulture;
            DocumentManager.XDpi = CustomXDpi;
            DocumentManager.YDpi = CustomYDpi;
            // Handlers are attached before LoadDocument, so events raised while loading are
            // received.
            DocumentManager.DocumentLoaded += docManager_DocumentLoaded;
            DocumentManager.ExportFormatsLoaded += docManager_ExportFormatsLoaded;
            DocumentManager.HandlingError += DocumentManager_HandlingError;

            // Every configured credential is added to the shared CredentialsManager again on each
            // render; how repeated entries are treated is up to AddCredential.
            foreach (var credential in Credentials)
            {
                CredentialsManager.Instance.AddCredential(credential.DataSourceName, credential.UserName, credential.Password);
            }
            
            DocumentManager.ThumbnailLoaded += DocumentManager_ThumbnailLoaded;
            DocumentManager.LoadDocument(ReportName, HistoryID, Parameters);
            // Starts each document with the pan tool; docManager_DocumentLoaded sets it again once
            // loading finishes.
            ViewManager.Tool = new PanTool(ViewManager);
        }

        /// <summary>
        /// Stores the new execution ID on the current execution info and rewrites history entries
        /// that referred to the old ID, so history navigation points at the current execution.
        /// </summary>
        private void communicatinProxy_ExecutionChanged(object sender, ExecutinChangedEventArgs e)
        {
            DocumentManager.CurrentExecutionInfo.ExecutionID = e.NewExecution;
            ViewManager.RefreshExecutionToHistory(e.OldExecution, e.NewExecution);
        }

        /// <summary>
        /// Override point for the transport. The default LocalCommunicationsProxy receives the
        /// logger and the viewer itself as its other two arguments.
        /// </summary>
        protected virtual CommunicationsProxy CreateCommunicationProxy(ILogger logger)
        {
            return new LocalCommunicationsProxy(logger, this, this);
        }
        
        /// <summary>
        /// Same set-up as RenderDocument, but history is kept so the user can step back from the
        /// drillthrough target. The new manager is built from the current one.
        /// </summary>
        private void RenderDrillthroughDocument(string drillThroughId)
        {
            RenderGeneral();
            ViewManager.DocumentManager = new DocumentManager(ViewManager, ViewManager.DocumentManager, _loggerProxy);
            DocumentManager.CustomAuthenticationCredential = CustomAuthenticationCredential;
            DocumentManager.SSRSRenderingCulture = SSRSRenderingCulture;
            DocumentManager.XDpi = CustomXDpi;
            DocumentManager.YDpi = CustomYDpi;
            DocumentManager.DocumentLoaded += docManager_DocumentLoaded;
            DocumentManager.HandlingError += DocumentManager_HandlingError;
            DocumentManager.LoadDrillthroughTargetDocument(drillThroughId);
            DocumentManager.ThumbnailLoaded += DocumentManager_ThumbnailLoaded;
            ViewManager.Tool = new PanTool(ViewManager);
        }

        /// <summary>
        /// Starts a drillthrough information request on the current manager.
        /// </summary>
        public void GetExtendedDrillThroughInfo(string drillThroughId)
        {
            DocumentManager.StartGetDrillThroughInfo(drillThroughId);
        }

        /// <summary>
        /// Detaches the viewer's error handler first, so the disposed manager can no longer report
        /// through HandlingError. A manager that had fully loaded is kept in _savedDocumentManager
        /// as StopRendering's fallback.
        /// </summary>
        private void RenderGeneral()
        {
            ViewManager.RememberViewModel();
            if (ViewManager.DocumentManager != null)
            {
                DocumentManager.HandlingError -= DocumentManager_HandlingError;
                if (ViewManager.DocumentManager.State == DocumentState.Loaded)
                {
                    _savedDocumentManager = ViewManager.DocumentManager;
                }
                ViewManager.DocumentManager.Dispose();
            }
            ResetUIElements();
            ClearNavigationElement();
        }

        /// <summary>
        /// Records a history entry together with the toggle parameters before asking the manager to
        /// toggle the item.
        /// </summary>
        private void ToggleItem(string toggleParams)
        {
            ViewManager.RememberViewModel(toggleParams);
            DocumentManager.ToggleItem(toggleParams);
        }

        /// <summary>
        /// Keeps a fully loaded manager in _savedDocumentManager, as RenderGeneral does, before the
        /// sort is requested.
        /// </summary>
        private void Sort(string sortParams)
        {
            if (ViewManager.DocumentManager != null)
            {
                if (ViewManager.DocumentManager.State == DocumentState.Loaded)
                {
                    _savedDocumentManager = ViewManager.DocumentManager;
                }
                ViewManager.DocumentManager.Dispose();
            }

            DocumentManager.Sort(sortParams);
        }

        /// <summary>
        /// Returns search, parameters and credentials to their resting state. The watermark is
        /// restored only when both the search box and a manager exist, because the watermark flag
        /// lives on the manager.
        /// </summary>
        private void ResetUIElements()
        {
            if (searchTextBox != null && DocumentManager != null)
            {
                DocumentManager.IsSearchWathermarkVisible = true;
                BindSearchWatermark();
            }
            if (parametersArea != null)
            {
                parametersArea.IsHidden = true;
            }
            if (credentialsArea != null)
            {
                credentialsArea.IsHidden = true;
            }
        }
        #endregion

        #region toolbar elements

        #region viewer
        /// <summary>
        /// Collects every template part, attaches handlers and localized tooltips, then applies
        /// visibility rules. The order matters: ApplyTemplateViewOptions and SetCurrentExportList
        /// read fields that the earlier ApplyTemplate* calls assign. UpdateControls runs last so
        /// enabled states reflect the parts just found.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The panes get the current manager now. It may still be null before the first render,
            // and ShowThumbnailsElement assigns it again later.
            DocumentThumbnailsElement = GetTemplateChild(DocumentThumbnailsElementName) as DocumentThumbnails;
            if (DocumentThumbnailsElement != null)
            {
                DocumentThumbnailsElement.DocumentManager = DocumentManager;
                DocumentThumbnailsElement.ApplyTemplate();
            }

            DocumentBookmarkElement = GetTemplateChild(DocumentBookmarkElementName) as DocumentBookmark;
            if (DocumentBookmarkElement != null)
            {
                DocumentBookmarkElement.DocumentManager = DocumentManager;
                DocumentBookmarkElement.ApplyTemplate();
            }

            documentView = GetTemplateChild(DocumentPresenterName) as DocumentPresenter;
            if (documentView != null)
            {
                // The presenter draws through the same ViewManager as the viewer.
                documentView.ViewManager = ViewManager;
                // ViewOptions takes precedence over the viewer's own CustomCursorsUsing when it is
                // set.
                if (ViewOptions != null)
                {
                    documentView.CustomCursorsUsing = this.ViewOptions.CustomCursorsUsing;
                }
                else
                {
                    documentView.CustomCursorsUsing = CustomCursorsUsing;
                }
            }


            panToolButton = GetTemplateChild(PanToolButtonName) as ToggleButton;
            if (panToolButton != null)
            {
                LocalizeBindTooltip(panToolButton, "TooltipPan");
                panToolButton.Click += panToolButton_Click;
            }

            ApplyTemplateZoomElements();
            ApplyTemplateNavigationElements();
            ApplyTemplateRefreshElement();
            ApplyTemplateViewModelChangeButtons();
            ApplyTemplateSearchElements();
            ApplyTemplateExportAndPrintElements();
            ApplyTemplateParametersElements();
            ApplyTemplateViewOptions();
            // Fetches the thumbnail and bookmark parts again and attaches their events. This comes
            // after the manager assignment above.
            ApplyNavigationPanelElements();
            
            SetCurrentExportList();
            UpdateControls();
        }

        /// <summary>
        /// Creates the process-wide wheel manager once. Later viewers, even in other windows, reuse
        /// the one built from the first viewer's visual root.
        /// </summary>
        private void ReportViewer_Loaded(object sender, RoutedEventArgs e)
        {
            if (mouseWheelManager == null)
            {
                mouseWheelManager = new MouseWheelManager(VisualTreeHelperUtils.GetRootElement(this) as UIElement);
            }
        }

        #endregion

        #region params


        /// <summary>
        /// Raised in AcceptParametersMethod before the parameters are sent. Handlers receive the
        /// collection, which is the very object that gets sent. They can edit it, cancel the
        /// render, or ask for the panel to reopen.
        /// </summary>
        public event EventHandler<ParametersProcessingEventArgs> ParametersProcessing;       

        /// <summary>
        /// Raised by IReportViewer.SetParameters before the panel is filled, so handlers can change
        /// the collection the panel shows.
        /// </summary>
        public event EventHandler<ParameterVisibilityChangingEventArgs> ParameterVisibilityChanging;

        /// <summary>
        /// Values edited in the parameters panel. They are loaded into the panel when it opens and
        /// replaced when the user accepts.
        /// </summary>
        private List<ReportParameterValue> parameterValues =
            new List<ReportParameterValue>();

        /// <summary>
        /// Plays the same role for data source credentials.
        /// </summary>
        private List<ReportDataSourceCredential> dataSourceCredential =
           new List<ReportDataSourceCredential>();

        /// <summary>
        /// Wires both panels. When the template is applied after a report has loaded, the panels
        /// are refilled from the current execution info but stay hidden. The accept and cancel
        /// buttons get their text by binding to the localization manager.
        /// </summary>
        private void ApplyTemplateParametersElements()
        {
            credentialsButton = GetTemplateChild(CredentialsButtonName) as ButtonBase;
            if (credentialsButton != null)
            {
                LocalizeBindTooltip(credentialsButton, "TooltipCredentials");
                credentialsButton.Click += credentialsButton_Click;
            }
            credentialsArea = GetTemplateChild(CredentialsAreaName) as ParametersPanel;
            if (credentialsArea != null)
            {
                // The accept and cancel actions are assigned delegates rather than event
                // subscriptions, so applying the template again replaces them instead of adding
                // duplicates.
                credentialsArea.AcceptButtonClick = AcceptCredentialsMethod;
                credentialsArea.CancelButtonClick = CancelCredentialsMethod;
                if (DocumentManager != null && DocumentManager.CurrentExecutionInfo != null && DocumentManager.CurrentExecutionInfo.DataSourcePrompts.Length > 0)
                {
                    dataSourceCredential = credentialsArea.FillDataSourceCredentials(new List<ReportDataSource>(DocumentManager.CurrentExecutionInfo.DataSourcePrompts), ViewManager.LocalizationManager);
                    credentialsArea.IsHidden = true;
                    UpdateParametersControls();
                }
                if (ViewManager != null)
                {
                    Binding acceptButtonBinding = new Binding("ParametersSetCredentials");
                    acceptButtonBinding.Source = ViewManager.LocalizationManager;
                    credentialsArea.AcceptButton.SetBinding(ContentControl.ContentProperty, acceptButtonBinding);
                    Binding cancelButtonBinding = new Binding("ParametersCancel");
                    cancelButtonBinding.Source = ViewManager.LocalizationManager;
                    credentialsArea.CancelButton.SetBinding(ContentControl.ContentProperty, cancelButtonBinding);
                }
            }
            parametersButton = GetTemplateChild(ParametersButtonName) as ButtonBase;
            if (parametersButton != null)
            {
                LocalizeBindTooltip(parametersButton, "TooltipParameters");
                parametersButton.Click += parametersButton_Click;
            }
            parametersArea = GetTemplateChild(ParametersAreaName) as ParametersPanel;
            if (parametersArea != null)
            {
                parametersArea.ParameterValueChanged += parametersArea_ParameterValueChanged;
                parametersArea.AcceptButtonClick = AcceptParametersMethod;
                parametersArea.CancelButtonClick = CancelParametersMethod;
                if (DocumentManager != null && DocumentManager.CurrentExecutionInfo != null && DocumentManager.CurrentExecutionInfo.Parameters.Length > 0)
                {
                    parameterValues = parametersArea.FillParameterValues(new List<ReportParameter>(DocumentManager.CurrentExecutionInfo.Parameters), ViewManager.LocalizationManager);
                    parametersArea.IsHidden = true;
                    UpdateParametersControls();
                }
                if (ViewManager != null)
                {
                    Binding acceptButtonBinding = new Binding("ParametersSetParameters");
                    acceptButtonBinding.Source = ViewManager.LocalizationManager;
                    parametersArea.AcceptButton.SetBinding(ContentControl.ContentProperty, acceptButtonBinding);
                    Binding cancelButtonBinding = new Binding("ParametersCancel");
                    cancelButtonBinding.Source = ViewManager.LocalizationManager;
                    parametersArea.CancelButton.SetBinding(ContentControl.ContentProperty, cancelButtonBinding);
                }
            }
        }

        /// <summary>
        /// Each edit is sent at once in the ParameterDefining state, whereas accepting the panel
        /// sends its values in the Init state.
        /// </summary>
        private void parametersArea_ParameterValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            DocumentManager.SetParameters(e.NewParameterValueList, DocumentState.ParameterDefining);
        }

        /// <summary>
        /// Loads the last accepted credentials before showing the panel, so it opens with those
        /// values.
        /// </summary>
        private void credentialsButton_Click(object sender, RoutedEventArgs e)
        {
            credentialsArea.LoadDataSourceCredentials(dataSourceCredential);
            credentialsArea.IsHidden = false;
            UpdateParametersControls();
        }

        private void parametersButton_Click(object sender, RoutedEventArgs e)
        {
            parametersArea.LoadParameterValues(parameterValues);
            parametersArea.IsHidden = false;
            UpdateParametersControls();
        }

        /// <summary>
        /// Saved credentials are kept for the next time the panel opens and are also sent to the
        /// manager straight away.
        /// </summary>
        private void AcceptCredentialsMethod()
        {
            dataSourceCredential = credentialsArea.SaveDataSourceCredentials();
            credentialsArea.IsHidden = true;
            DocumentManager.SetCredentials(dataSourceCredential);
        }

        private void CancelCredentialsMethod()
        {
            credentialsArea.IsHidden = true;
            UpdateParametersControls();
        }

        /// <summary>
        /// Reads the panel and wraps the values in a ReportParameterValueList for
        /// ParametersProcessing handlers. parameterValues is then set to that same collection, so
        /// handler edits are what gets sent. Unless a handler sets CancelRender, the values go to
        /// the manager in the Init state. If it cancels and sets ShowParametersPanel, the panel
        /// reopens with those values; cancelling alone leaves the panel closed.
        /// </summary>
        private void AcceptParametersMethod()
        { 
            parameterValues = parametersArea.GetParameterValues();
            parametersArea.IsHidden = true;
            ReportParameterValueList collection = ReportParameterValueList.CreateFromList(parameterValues);
            var preRenderArgs = new ParametersProcessingEventArgs
            {
                Collection = collection, CancelRender = false, ShowParametersPanel = false
            };
            parameterValues = collection;
            if (ParametersProcessing != null) 
                ParametersProcessing(this, preRenderArgs);
            if (!preRenderArgs.CancelRender) 
                DocumentManager.SetParameters(parameterValues, DocumentState.Init);            
            else if (preRenderArgs.ShowParametersPanel)
                ShowParametersPanel(parameterValues);
        }

        /// <summary>
        /// Hides the panel without sending anything; the values accepted earlier stay in
        /// parameterValues.
        /// </summary>
        private void CancelParametersMethod()
        {
            parametersArea.IsHidden = true;
            UpdateParametersControls();
            if (DocumentManager.CurrentExecutionInfo != DocumentManager.CurrentExecutionInfo)
            {
                ((IReportViewer)this).SetParameters(new List<ReportParameter>(DocumentManager.CurrentExecutionInfo.Parameters), false);
            }
        }
        #endregion

        // To hide buttons with setting without customization.
        #region view options       
         
        private void ApplyTemplateExportAndPrintViewOptions()
        {
            // Does nothing when ViewOptions is null. Otherwise each export button and the print
            // button becomes Visible or Collapsed from its flag, so a flag can also bring back a
            // button that was collapsed earlier.
            if (ViewOptions != null)
            {
                if (excelExportButton != null)
                {
                    excelExportButton.Visibility = this.ViewOptions.ExcelExportBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (openXMLExcelExportButton != null)
                {
                    openXMLExcelExportButton.Visibility = this.ViewOptions.OpenXMLExcelExportBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (pdfExportButton != null)
                {
                    pdfExportButton.Visibility = this.ViewOptions.PDFExportBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (rtfExportButton != null)
                {
                    rtfExportButton.Visibility = this.ViewOptions.RTFExportBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (xpsExportButton != null)
                {
                    xpsExportButton.Visibility = this.ViewOptions.XPSExportBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (xmlExportButton != null)
                {
                    xmlExportButton.Visibility = this.ViewOptions.XMLExportBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (csvExportButton != null)
                {
                    csvExportButton.Visibility = this.ViewOptions.CSVExportBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (tiffExportButton != null)
                {
                    tiffExportButton.Visibility = this.ViewOptions.TIFFExportBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (mhtmlExportButton != null)
                {
                    mhtmlExportButton.Visibility = this.ViewOptions.MHTMLExportBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (wordExportButton != null)
                {
                    wordExportButton.Visibility = this.ViewOptions.WordExportBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (openXMLWordExportButton != null)
                {
                    openXMLWordExportButton.Visibility = this.ViewOptions.OpenXMLWordExportBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (this.printButton != null)
                {
                    printButton.Visibility = this.ViewOptions.PrintElementBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Applies the export rules first, then the same flag-to-visibility rule to navigation,
        /// search, zoom, parameter and tool buttons. Several buttons share one flag; for example,
        /// all four page buttons follow PageNavigatorBrowsing.
        /// </summary>
        private void ApplyTemplateViewOptions()
        {
            ApplyTemplateExportAndPrintViewOptions();
            if (ViewOptions != null)
            {
                if (continuedPageViewButton != null)
                {
                    continuedPageViewButton.Visibility = this.ViewOptions.PageModelNavigatorBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (onePageViewButton != null)
                {
                    onePageViewButton.Visibility = this.ViewOptions.PageModelNavigatorBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (backwardButton != null)
                {
                    backwardButton.Visibility = this.ViewOptions.HistoryNavigatorBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (forwardButton != null)
                {
                    forwardButton.Visibility = this.ViewOptions.HistoryNavigatorBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (refreshButton != null)
                {
                    refreshButton.Visibility = this.ViewOptions.RefreshButtonBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (goToFirstPageButton != null)
                {
                    goToFirstPageButton.Visibility = this.ViewOptions.PageNavigatorBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (goToLastPageButton != null)
                {
                    goToLastPageButton.Visibility = this.ViewOptions.PageNavigatorBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (goToNextPageButton != null)
                {
                    goToNextPageButton.Visibility = this.ViewOptions.PageNavigatorBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (goToPrevPageButton != null)
                {
                    goToPrevPageButton.Visibility = this.ViewOptions.PageNavigatorBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (searchButton != null)
                {
                    searchButton.Visibility = this.ViewOptions.SearchElementsBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (searchNextButton != null)
                {
                    searchNextButton.Visibility = this.ViewOptions.SearchElementsBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (searchPrevButton != null)
                {
                    searchPrevButton.Visibility = this.ViewOptions.SearchElementsBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (searchPrevButton != null)
                {
                    searchPrevButton.Visibility = this.ViewOptions.SearchElementsBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (searchTextBox != null)
                {
                    searchTextBox.Visibility = this.ViewOptions.SearchElementsBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (zoom100Button != null)
                {
                    zoom100Button.Visibility = this.ViewOptions.ZoomElementsBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (zoomInToolButton != null)
                {
                    zoomInToolButton.Visibility = this.ViewOptions.ZoomElementsBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (zoomOutToolButton != null)
                {
                    zoomOutToolButton.Visibility = this.ViewOptions.ZoomElementsBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (regionZoomToolButton != null)
                {
                    regionZoomToolButton.Visibility = this.ViewOptions.ZoomElementsBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (dynamicZoomToolButton != null)
                {
                    dynamicZoomToolButton.Visibility = this.ViewOptions.ZoomElementsBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (increaseZoomButton != null)
                {
                    increaseZoomButton.Visibility = this.ViewOptions.ZoomElementsBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (decreaseZoomButton != null)
                {
                    decreaseZoomButton.Visibility = this.ViewOptions.ZoomElementsBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (zoomSlider != null)
                {
                    zoomSlider.Visibility = this.ViewOptions.ZoomElementsBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (credentialsButton != null)
                {
                    credentialsButton.Visibility = this.ViewOptions.CredentialsElementBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (parametersButton != null)
                {
                    parametersButton.Visibility = this.ViewOptions.ParametersElementBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (wholePageZoomButton != null)
                {
                    wholePageZoomButton.Visibility = this.ViewOptions.WholePageZoomButtonBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (pageWidthZoomButton != null)
                {
                    pageWidthZoomButton.Visibility = this.ViewOptions.PageWidthZoomButtonBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                if (panToolButton != null)
                {
                    panToolButton.Visibility = this.ViewOptions.PanToolButtonBrowsing
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
            }
        }
        #endregion

        #region search

        /// <summary>
        /// Attaches the search box events and the watermark. It also binds the not-found balloon
        /// text to the localization manager's SearchNotFound.
        /// </summary>
        private void ApplyTemplateSearchElements()
        {
            searchTextBox = GetTemplateChild(SearchTextBoxName) as TextBox;
            if (searchTextBox != null)
            {
                LocalizeBindTooltip(searchTextBox, "TooltipSearch");
                searchTextBox.KeyUp += searchTextBox_KeyUp;
                searchTextBox.TextChanged += searchTextBox_TextChanged;
                searchTextBox.LostFocus += searchTextBox_LostFocus;
                searchTextBox.GotFocus += searchTextBox_GotFocus;
                BindSearchWatermark();
            }

            searchButton = GetTemplateChild(SearchButtonName) as ButtonBase;
            if (searchButton != null)
            {
                LocalizeBindTooltip(searchButton, "TooltipFind");
                searchButton.Click += searchButton_Click;
            }

            searchNextButton = GetTemplateChild(SearchNextButtonName) as ButtonBase;
            if (searchNextButton != null)
            {
                LocalizeBindTooltip(searchNextButton, "TooltipFindNext");
                searchNextButton.Click += searchNextButton_Click;
            }

            searchPrevButton = GetTemplateChild(SearchPrevButtonName) as ButtonBase;
            if (searchPrevButton != null)
            {
                LocalizeBindTooltip(searchPrevButton, "TooltipFindPrevious");
                searchPrevButton.Click += searchPrevButton_Click;
            }

            toolBalloon = GetTemplateChild(ToolBalloonControlName) as ToolBalloon;
            if (toolBalloon != null)
            {
                Binding balloonBinding = new Binding("SearchNotFound");
                balloonBinding.Source =  ViewManager.LocalizationManager;
                toolBalloon.SetBinding(ToolBalloon.TextProperty, balloonBinding);
            }
        }

        /// <summary>
        /// Empty text is ignored. A first search starts from the beginning of the report, while a
        /// next-match search continues from the current position. Both pass
        /// SearchDirectionEnum.Backward, the previous-match search passes Forward, and the
        /// Return-key path in searchTextBox_KeyUp uses the same mapping.
        /// </summary>
        private void OnFindText(string searchText)
        {
            if (!String.IsNullOrEmpty(searchText))
            {
                Search(searchText, SearchDirectionEnum.Backward, true);
            }
        }

        private void OnFindNextText(string searchText)
        {
            if (!String.IsNullOrEmpty(searchText))
            {
                Search(searchText, SearchDirectionEnum.Backward, false);
            }
        }

        private void OnFindPreviousText(string searchText)
        {
            if (!String.IsNullOrEmpty(searchText))
            {
                Search(searchText, SearchDirectionEnum.Forward, false);
            }
        }

        /// <summary>
        /// Like most toolbar click handlers here, this goes through the command, so a subclass
        /// override of the Can* or On* method applies. CanExecute receives null, and Execute
        /// receives the search box text.
        /// </summary>
        private void searchPrevButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.FindPreviousTextCommand != null && Commands.FindPreviousTextCommand.CanExecute(null))
            {
                Commands.FindPreviousTextCommand.Execute(searchTextBox.Text);
            }
        }

        private void searchNextButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.FindNextTextCommand != null && Commands.FindNextTextCommand.CanExecute(null))
            {
                Commands.FindNextTextCommand.Execute(searchTextBox.Text);
            }
        }

        private void searchButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.FindTextCommand != null && Commands.FindTextCommand.CanExecute(null))
            {
                Commands.FindTextCommand.Execute(searchTextBox.Text);
            }
        }

        /// <summary>
        /// Return runs a next-match search when that button is enabled, otherwise a first search
        /// when the find button is. This calls DocumentManager directly and bypasses the commands.
        /// Any key then refreshes the controls so the buttons follow the text.
        /// </summary>
        private void searchTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (DocumentManager != null && DocumentManager.Document != null)
            {
                if (e.Key == Key.Return)
                {
                    if (searchNextButton.IsEnabled)
                    {
                        DocumentManager.Search(searchTextBox.Text, SearchDirectionEnum.Backward, false);
                    }
                    else if (searchButton.IsEnabled)
                    {
                        DocumentManager.Search(searchTextBox.Text, SearchDirectionEnum.Backward, true);
                    }
                }
                UpdateControls();
            }
        }

        /// <summary>
        /// Searches the text in report.
        /// </summary>
        /// <param name="text">The searched text.</param>
        /// <param name="direction">The search direction.</param>
        /// <param name="fromBeginning"> Indicates that the search will begin at the beginning of the report.</param>
        public void Search(string text, SearchDirectionEnum direction, bool fromBeginning)
        {
            // Public entry point that does nothing before the first render.
            if (DocumentManager != null)
            {
                DocumentManager.Search(text, direction, fromBeginning);
            }
        }

        internal void FocusSearchTextBox()
        {
            if (searchTextBox != null)
            {
                searchTextBox.Focus();
            }
        }

        /// <summary>
        /// Opens the not-found balloon when the template has one; its text is bound in
        /// ApplyTemplateSearchElements.
        /// </summary>
        internal void ShowTextNotFoundBalloon()
        {
            if (toolBalloon != null)
            {
                toolBalloon.IsBalloonOpen = true;
            }
        }

        /// <summary>
        /// Edits made while the watermark is hidden clear the previous search highlights and set
        /// TextNotFound, so next and previous disable until TextNotFound is cleared. Text set while
        /// the watermark shows does not pass this test.
        /// </summary>
        private void searchTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DocumentManager != null && !DocumentManager.IsSearchWathermarkVisible)
            {
                ViewManager.ViewModel.ResetSearchResult();
                DocumentManager.TextNotFound = true;
                UpdateControls();
            }
        }

        /// <summary>
        /// Restores the watermark when the box is left empty or blank; for example, three spaces
        /// count as blank.
        /// </summary>
        private void searchTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(searchTextBox.Text.Trim()))
            {
                if (DocumentManager != null)
                {
                    DocumentManager.IsSearchWathermarkVisible = true;
                }
                BindSearchWatermark();
            }
        }

        /// <summary>
        /// Leaving watermark mode: ClearValue removes the watermark binding so a later language
        /// change cannot overwrite typed text. Then text, opacity and font style return to normal.
        /// The opacity change alters the brush that BindSearchWatermark assigned.
        /// </summary>
        private void searchTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (DocumentManager.IsSearchWathermarkVisible)
            {
                if (DocumentManager != null)
                {
                    DocumentManager.IsSearchWathermarkVisible = false;
                }
                searchTextBox.ClearValue(TextBox.TextProperty);
                searchTextBox.Text = string.Empty ;
                searchTextBox.Foreground.Opacity = 1.0;
                searchTextBox.FontStyle = FontStyles.Normal;
            }
        }

        /// <summary>
        /// Shows the watermark in italic, half-opaque black. The OneWay binding replaces the
        /// directly set text and keeps the watermark in step with the current language until
        /// searchTextBox_GotFocus clears it.
        /// </summary>
        private void BindSearchWatermark()
        {
            SolidColorBrush backgroundBrush = new SolidColorBrush(Colors.Black) { Opacity = 0.5 };
            searchTextBox.Foreground = backgroundBrush;
            searchTextBox.FontStyle = FontStyles.Italic;
            searchTextBox.Text = ViewManager.LocalizationManager.SearchWatermark;
            Binding searchWatermarkBinding = new Binding("SearchWatermark");
            searchWatermarkBinding.Source = ViewManager.LocalizationManager;
            searchWatermarkBinding.Mode = BindingMode.OneWay;
            searchTextBox.SetBinding(TextBox.TextProperty, searchWatermarkBinding);
        }

        #endregion

        #region zoom

        private void ApplyTemplateZoomElements()
        {
            zoomInToolButton = GetTemplateChild(ZoomInToolButtonName) as ToggleButton;
            if (zoomInToolButton != null)
            {
                LocalizeBindTooltip(zoomInToolButton, "TooltipZoomIn");
                zoomInToolButton.Click += zoomInToolButton_Click;
            }

            zoomOutToolButton = GetTemplateChild(ZoomOutToolButtonName) as ToggleButton;
            if (zoomOutToolButton != null)
            {
                LocalizeBindTooltip(zoomOutToolButton, "TooltipZoomOut");
                zoomOutToolButton.Click += zoomOutToolButton_Click;
            }

            zoomSlider = GetTemplateChild(ZoomSliderName) as ToolSlider;
            if (zoomSlider != null)
            {
                // The slider works in natural-log units. Its range, ln(0.1) to ln(10), about -2.30
                // to 2.30, covers 10% to 1000%, and position 0 is 100%. A SmallChange of 1
                // multiplies the scale by e, about 2.72.
                zoomSlider.Minimum = Math.Log(0.1);
                zoomSlider.Maximum = Math.Log(10.0);
                zoomSlider.SmallChange = 1.0;
                zoomSlider.ValueChanged += zoomSlider_ValueChanged;
                zoomSlider.DragCompleted += zoomSlider_DragCompleted;
            }

            decreaseZoomButton = GetTemplateChild(DecreaseZoomButtonName) as ButtonBase;
            if (decreaseZoomButton != null)
            {
                LocalizeBindTooltip(decreaseZoomButton, "TooltipZoomDecrease");
                decreaseZoomButton.Click += decreaseZoomButton_Click;
            }

            increaseZoomButton = GetTemplateChild(IncreaseZoomButtonName) as ButtonBase;
            if (increaseZoomButton != null)
            {
                LocalizeBindTooltip(increaseZoomButton, "TooltipZoomIncrease");
                increaseZoomButton.Click += increaseZoomButton_Click;
            }

            wholePageZoomButton = GetTemplateChild(WholePageZoomButtonName) as ToggleButton;
            if (wholePageZoomButton != null)
            {
                LocalizeBindTooltip(wholePageZoomButton, "TooltipWholePage");
                wholePageZoomButton.Click += wholePageZoomButton_Click;
            }

            pageWidthZoomButton = GetTemplateChild(PageWidthZoomButtonName) as ToggleButton;
            if (pageWidthZoomButton != null)
            {
                LocalizeBindTooltip(pageWidthZoomButton, "TooltipPageWidth");
                pageWidthZoomButton.Click += pageWidthZoomButton_Click;
            }

            zoom100Button = GetTemplateChild(Zoom100ButtonName) as ToggleButton;
            if (zoom100Button != null)
            {
                LocalizeBindTooltip(zoom100Button, "TooltipZoom100");
                zoom100Button.Click += zoom100Button_Click;
            }

            regionZoomToolButton = GetTemplateChild(RegionZoomToolButtonName) as ToggleButton;
            if (regionZoomToolButton != null)
            {
                LocalizeBindTooltip(regionZoomToolButton, "TooltipZoomToRegion");
                regionZoomToolButton.Click += regionZoomToolButton_Click;
            }

            dynamicZoomToolButton = GetTemplateChild(DynamicZoomToolButtonName) as ToggleButton;
            if (dynamicZoomToolButton != null)
            {
                LocalizeBindTooltip(dynamicZoomToolButton, "TooltipZoomDynamic");
                dynamicZoomToolButton.Click += dynamicZoomToolButton_Click;
            }

            currentZoomLabel = GetTemplateChild(CurrentZoomLabelName) as TextBlock;
        }

        private void zoomInToolButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.SetZoomInToolCommand != null && Commands.SetZoomInToolCommand.CanExecute(null))
            {
                Commands.SetZoomInToolCommand.Execute(null);
            }
        }

        private void zoomOutToolButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.SetZoomOutToolCommand != null && Commands.SetZoomOutToolCommand.CanExecute(null))
            {
                Commands.SetZoomOutToolCommand.Execute(null);
            }
        }

        private void regionZoomToolButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.SetZoomToRegionToolCommand != null && Commands.SetZoomToRegionToolCommand.CanExecute(null))
            {
                Commands.SetZoomToRegionToolCommand.Execute(null);
            }
        }

        private void dynamicZoomToolButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.SetDynamicZoomToolCommand != null && Commands.SetDynamicZoomToolCommand.CanExecute(null))
            {
                Commands.SetDynamicZoomToolCommand.Execute(null);
            }
        }

        private void wholePageZoomButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.WholePageZoomCommand != null && Commands.WholePageZoomCommand.CanExecute(null))
            {
                Commands.WholePageZoomCommand.Execute(null);
            }
        }

        private void pageWidthZoomButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.PageWidthZoomCommand != null && Commands.PageWidthZoomCommand.CanExecute(null))
            {
                Commands.PageWidthZoomCommand.Execute(null);
            }
        }

        private void zoom100Button_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.PageZoom100Command != null && Commands.PageZoom100Command.CanExecute(null))
            {
                Commands.PageZoom100Command.Execute(null);
            }
        }

        /// <summary>
        /// Emulating the zoom manipulations.
        /// </summary>
        /// <param name="mode">ZoomMode.</param>
        /// <param name="scale">Value of new scale.</param>
        public void SetZoom(ZoomMode mode, double scale)
        {
            // WholePage and PageWidth ignore the scale. Scale mode applies it; for example,
            // SetZoom(ZoomMode.Scale, 1.5) shows 150%. Other modes do nothing.
            switch (mode)
            {
                case ZoomMode.WholePage:
                case ZoomMode.PageWidth:
                    {
                        ViewManager.ViewModel.ChangeZoom(mode, true);
                    }
                    break;
                case ZoomMode.Scale:
                    {
                        ViewManager.ViewModel.ChangeZoom(scale, true);
                    }
                    break;
           }
        }

        #endregion

        #region zoom slider

        /// <summary>
        /// Turns the slider position back into a scale with Exp. Positions within 5% of 100% snap
        /// to exactly 1; for example, 0.04 gives 1.041, which becomes 1. Unlike the zoom buttons,
        /// this passes false as the second argument. Changes made by UpdateControls are skipped
        /// through _zoomSliderSuspended.
        /// </summary>
        private void zoomSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!_zoomSliderSuspended)
            {
                if (!_zoomSliderRememberedPosition)
                {
                    _zoomSliderRememberedPosition = true;
                }
                double newScale = Math.Exp(e.NewValue);
                if (Math.Abs(newScale - 1) < 0.05)
                {
                    newScale = 1;
                }
                ViewManager.ViewModel.ChangeZoom(newScale, false);
            }
        }

        /// <summary>
        /// Ends the drag tracking that zoomSlider_ValueChanged started.
        /// </summary>
        private void zoomSlider_DragCompleted(object sender, EventArgs e)
        {
            _zoomSliderRememberedPosition = false;
        }
        #endregion

        #region ZoomInOut

        /// <summary>
        /// Calls the view model directly rather than IncreaseZoomCommand, so overriding
        /// CanIncreaseZoom or OnIncreaseZoom does not affect this button. The decrease button below
        /// does the same.
        /// </summary>
        private void increaseZoomButton_Click(object sender, RoutedEventArgs e)
        {
            ViewManager.ViewModel.ZoomIn(true);
        }

        private void decreaseZoomButton_Click(object sender, RoutedEventArgs e)
        {
            ViewManager.ViewModel.ZoomOut(true);
        }
        #endregion

        #region model

        private void ApplyTemplateViewModelChangeButtons()
        {
            onePageViewButton = GetTemplateChild(SinglePageViewButtonName) as ToggleButton;
            if (onePageViewButton != null)
            {
                LocalizeBindTooltip(onePageViewButton, "TooltipSinglePageMode");
                onePageViewButton.Click += singlePageViewButton_Click;
            }

            continuedPageViewButton = GetTemplateChild(ContinuedPageViewButtonName) as ToggleButton;
            if (continuedPageViewButton != null)
            {
                LocalizeBindTooltip(continuedPageViewButton, "TooltipContinuedPageMode");
                continuedPageViewButton.Click += continuedPageViewButton_Click;
            }

            multiPageViewButton = GetTemplateChild(MultiPageViewButtonName) as ToggleButton;
            if (multiPageViewButton != null)
            {
                LocalizeBindTooltip(multiPageViewButton, "TooltipMultiPageMode");
                multiPageViewButton.Click += multiPageViewButton_Click;
            } 
        }

        private void singlePageViewButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.SetSinglePageModeCommand != null && Commands.SetSinglePageModeCommand.CanExecute(null))
            {
                Commands.SetSinglePageModeCommand.Execute(null);
            }
        }

        private void continuedPageViewButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.SetContinuedPageModeCommand != null && Commands.SetContinuedPageModeCommand.CanExecute(null))
            {
                Commands.SetContinuedPageModeCommand.Execute(null);
            }
        }

        /// <summary>
        /// Records the choice in history, then swaps in a new model of the matching type; any other
        /// PageModel value is only recorded.
        /// </summary>
        private void SetPageModel(PageModel model)
        {
            ViewManager.RememberPageModel(model);
            switch (model)
            {
                case PageModel.Continued:
                    {
                        SetPageModel(typeof(ContinuedPageModel));
                    }
                    break;
                case PageModel.Single:
                    {
                        SetPageModel(typeof(SinglePageModel));
                    }
                    break;
            }
        }

        /// <summary>
        /// The type must derive from DocumentViewModel and have a constructor taking the
        /// ViewManager, or Activator throws. The new model receives the current one through
        /// AssignParameters before it replaces it.
        /// </summary>
        private void SetPageModel(Type modelType)
        {
            DocumentViewModel viewModel = Activator.CreateInstance(modelType, ViewManager) as DocumentViewModel;
            viewModel.AssignParameters(ViewManager.ViewModel);
            ViewManager.SetViewModel(viewModel, false);
        }

        private void multiPageViewButton_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        #region navigation

        /// <summary>
        /// Wires the history buttons, page buttons and page box. The page count is filled now only
        /// if a document is already loaded; otherwise docManager_DocumentLoaded fills it.
        /// </summary>
        private void ApplyTemplateNavigationElements()
        {

            backwardButton = GetTemplateChild(BackwardButtonName) as ButtonBase;
            if (backwardButton != null)
            {
                LocalizeBindTooltip(backwardButton, "TooltipBackward");
                backwardButton.Click += backwardButton_Click;
            }
            forwardButton = GetTemplateChild(ForwardButtonName) as ButtonBase;
            if (forwardButton != null)
            {
                LocalizeBindTooltip(forwardButton, "TooltipForward");
                forwardButton.Click += forwardButton_Click;
            }

            goToFirstPageButton = GetTemplateChild(GoToFirstPageButtonName) as ButtonBase;
            if (goToFirstPageButton != null)
            {
                LocalizeBindTooltip(goToFirstPageButton, "TooltipFirstPage");
                goToFirstPageButton.Click += goToFirstPageButton_Click;
            }

            goToLastPageButton = GetTemplateChild(GoToLastPageButtonName) as ButtonBase;
            if (goToLastPageButton != null)
            {
                LocalizeBindTooltip(goToLastPageButton, "TooltipLastPage");
                goToLastPageButton.Click += goToLastPageButton_Click;
            }

            goToPrevPageButton = GetTemplateChild(GoToPrevPageButtonName) as ButtonBase;
            if (goToPrevPageButton != null)
            {
                LocalizeBindTooltip(goToPrevPageButton, "TooltipPreviousPage");
                goToPrevPageButton.Click += goToPrevPageButton_Click;
            }

            goToNextPageButton = GetTemplateChild(GoToNextPageButtonName) as ButtonBase;
            if (goToNextPageButton != null)
            {
                LocalizeBindTooltip(goToNextPageButton, "TooltipNextPage");
                goToNextPageButton.Click += goToNextPageButton_Click;
            }

            currentPageTextBox = GetTemplateChild(CurrentPageTextBoxName) as TextBox;
            if (currentPageTextBox != null)
            {
                LocalizeBindTooltip(currentPageTextBox, "TooltipCurrentPage");
                currentPageTextBox.KeyUp += currentPageTextBox_KeyUp;
                currentPageTextBox.LostFocus += currentPageTextBox_LostFocus;
            }

            pageCountTextBlock = GetTemplateChild(PageCountTextBlockName) as TextBlock;
            if (pageCountTextBlock != null)
            {
                if (DocumentManager != null && DocumentManager.Document != null)
                {
                    pageCountTextBlock.Text = DocumentManager.Document.Pages.Count.ToString();
                }
            }
        }

        /// <summary>
        /// Uses the part name itself as the localization key for the tooltip.
        /// </summary>
        private void ApplyTemplateRefreshElement()
        {
            refreshButton = (ToolButton)GetTemplateChild(RefreshButtonElementName);
            if (refreshButton != null)
            {
                LocalizeBindTooltip(refreshButton, RefreshButtonElementName);
                refreshButton.Click += RefreshButton_Click;
            }
        }

        private void backwardButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.HistoryBackwardCommand != null && Commands.HistoryBackwardCommand.CanExecute(null))
            {
                Commands.HistoryBackwardCommand.Execute(null);
            }
        }

        private void forwardButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.HistoryForwardCommand != null && Commands.HistoryForwardCommand.CanExecute(null))
            {
                Commands.HistoryForwardCommand.Execute(null);
            }
        }

        /// <summary>
        /// Return applies the typed page; losing focus does the same through
        /// currentPageTextBox_LostFocus.
        /// </summary>
        private void currentPageTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                UpdatePageNumberByText(currentPageTextBox.Text);
            }
        }

        private void goToNextPageButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.GoToNextPageCommand != null && Commands.GoToNextPageCommand.CanExecute(null))
            {
                Commands.GoToNextPageCommand.Execute(null);
            }
        }

        private void goToPrevPageButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.GoToPreviousPageCommand != null && Commands.GoToPreviousPageCommand.CanExecute(null))
            {
                Commands.GoToPreviousPageCommand.Execute(null);
            }
        }

        private void goToLastPageButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.GoToLastPageCommand != null && Commands.GoToLastPageCommand.CanExecute(null))
            {
                Commands.GoToLastPageCommand.Execute(null);
            }
        }

        private void goToFirstPageButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.GoToFirstPageCommand != null && Commands.GoToFirstPageCommand.CanExecute(null))
            {
                Commands.GoToFirstPageCommand.Execute(null);
            }
        }

        private void currentPageTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            UpdatePageNumberByText(currentPageTextBox.Text);
        }

        /// <summary>
        /// Accepts whole numbers from 1 to the page count. With 10 pages, "3" moves to page 3 after
        /// saving history, while "0", "11" or "abc" fall through to UpdateControls, which puts the
        /// current page number back in the box. Entering the page already shown adds no history
        /// entry.
        /// </summary>
        private void UpdatePageNumberByText(string text)
        {
            int currentPageNumber;
            if (int.TryParse(text, out currentPageNumber)
                && currentPageNumber > 0
                && currentPageNumber <= ViewManager.DocumentManager.Document.Pages.Count)
            {
                if (ViewManager.ViewModel.PageNumber != currentPageNumber)
                {
                    ViewManager.RememberViewModel();
                    ViewManager.ViewModel.PageNumber = currentPageNumber;
                }
            }
            else
            {
                UpdateControls();
            }
        }
        #endregion

        #region export and print

        /// <summary>
        /// Finds the fixed export buttons, both export list controls and the print button. Custom
        /// export buttons are built only when the extra list control exists.
        /// </summary>
        private void ApplyTemplateExportAndPrintElements()
        {
            excelExportButton = GetTemplateChild(ExcelExportButtonName) as ToolButton;
            if (excelExportButton != null)
            {
                LocalizeBindTooltip(excelExportButton, "TooltipExportToExcel");
                excelExportButton.Click += excelExportButton_Click;
            }

            openXMLExcelExportButton = GetTemplateChild(ExcelOpenXMLExportButtonName) as ToolButton;
            if (openXMLExcelExportButton != null)
            {
                LocalizeBindTooltip(openXMLExcelExportButton, "TooltipExportToOpenXMLExcel");
                openXMLExcelExportButton.Click += excelOpenXMLExportButton_Click;
            }

            pdfExportButton = GetTemplateChild(PdfExportButtonName) as ToolButton;
            if (pdfExportButton != null)
            {
                LocalizeBindTooltip(pdfExportButton, "TooltipExportToPDF");
                pdfExportButton.Click += pdfExportButton_Click;
            }

            rtfExportButton = GetTemplateChild(RtfExportButtonName) as ToolButton;
            if (rtfExportButton != null)
            {
                LocalizeBindTooltip(rtfExportButton, "TooltipExportToRTF");
                rtfExportButton.Click += rtfExportButton_Click;
            }

            xpsExportButton = GetTemplateChild(XpsExportButtonName) as ToolButton;
            if (xpsExportButton != null)
            {
                LocalizeBindTooltip(xpsExportButton, "TooltipExportToXPS");
                xpsExportButton.Click += xpsExportButton_Click;
            }

            xmlExportButton = GetTemplateChild(XmlExportButtonName) as ToolButton;
            if (xmlExportButton != null)
            {
                LocalizeBindTooltip(xmlExportButton, "TooltipExportToXML");
                xmlExportButton.Click += xmlExportButton_Click;
            }

            csvExportButton = GetTemplateChild(CsvExportButtonName) as ToolButton;
            if (csvExportButton != null)
            {
                LocalizeBindTooltip(csvExportButton, "TooltipExportToCSV");
                csvExportButton.Click += csvExportButton_Click;
            }

            tiffExportButton = GetTemplateChild(TiffExportButtonName) as ToolButton;
            if (tiffExportButton != null)
            {
                LocalizeBindTooltip(tiffExportButton, "TooltipExportToTIFF");
                tiffExportButton.Click += tiffExportButton_Click;
            }

            mhtmlExportButton = GetTemplateChild(MhtmlExportButtonName) as ToolButton;
            if (mhtmlExportButton != null)
            {
                LocalizeBindTooltip(mhtmlExportButton, "TooltipExportToMHTML");
                mhtmlExportButton.Click += mhtmlExportButton_Click;
            }

            wordExportButton = GetTemplateChild(WordExportButtonName) as ToolButton;
            if (wordExportButton != null)
            {
                LocalizeBindTooltip(wordExportButton, "TooltipExportToWord");
                wordExportButton.Click += wordExportButton_Click;
            }

            openXMLWordExportButton = GetTemplateChild(WordOpenXMLExportButtonName) as ToolButton;
            if (openXMLWordExportButton != null)
            {
                LocalizeBindTooltip(openXMLWordExportButton, "TooltipExportToOpenXMLWord");
                openXMLWordExportButton.Click += wordOpenXMLExportButton_Click;
            }

            exportListControl = GetTemplateChild(ExportListControlName) as ExportListControl;
            // The first list holds the fixed-format buttons; the second holds the custom filter
            // buttons built by UpdateExListControls.
            exportExListControl = GetTemplateChild(ExportExListControlName) as ExportListControl;

            printButton = GetTemplateChild(PrintButtonName) as ToolButton;
            if (printButton != null)
            {
                LocalizeBindTooltip(printButton, "TooltipPrint");
                printButton.Click += printButton_Click;
            }

            if (exportExListControl != null)
            {
                UpdateExListControls();
            }
        }

        private void pdfExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.ExportToPdfCommand != null && Commands.ExportToPdfCommand.CanExecute(null))
            {
                Commands.ExportToPdfCommand.Execute(null);
            }
        }

        private void xpsExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.ExportToXpsCommand != null && Commands.ExportToXpsCommand.CanExecute(null))
            {
                Commands.ExportToXpsCommand.Execute(null);
            }
        }

        private void rtfExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.ExportToRtfCommand != null && Commands.ExportToRtfCommand.CanExecute(null))
            {
                Commands.ExportToRtfCommand.Execute(null);
            }
        }

        private void excelExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.ExportToExcelCommand != null && Commands.ExportToExcelCommand.CanExecute(null))
            {
                Commands.ExportToExcelCommand.Execute(null);
            }
        }

        private void excelOpenXMLExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.ExportToOpenXMLExcelCommand != null && Commands.ExportToOpenXMLExcelCommand.CanExecute(null))
            {
                Commands.ExportToOpenXMLExcelCommand.Execute(null);
            }
        }

        private void xmlExportButton_Click(object sender , RoutedEventArgs e)
        {
            if (Commands != null && Commands.ExportToXMLCommand != null && Commands.ExportToXMLCommand.CanExecute(null))
            {
                Commands.ExportToXMLCommand.Execute(null);
            }
        }

        private void csvExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.ExportToCsvCommand != null && Commands.ExportToCsvCommand.CanExecute(null))
            {
                Commands.ExportToCsvCommand.Execute(null);
            }
        }

        private void tiffExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.ExportToTiffCommand != null && Commands.ExportToTiffCommand.CanExecute(null))
            {
                Commands.ExportToTiffCommand.Execute(null);
            }
        }

        private void mhtmlExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.ExportToMhtmlCommand != null && Commands.ExportToMhtmlCommand.CanExecute(null))
            {
                Commands.ExportToMhtmlCommand.Execute(null);
            }
        }

        private void wordExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.ExportToWordCommand != null && Commands.ExportToWordCommand.CanExecute(null))
            {
                Commands.ExportToWordCommand.Execute(null);
            }
        }

        private void wordOpenXMLExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.ExportToOpenXMLWordCommand != null && Commands.ExportToOpenXMLWordCommand.CanExecute(null))
            {
                Commands.ExportToOpenXMLWordCommand.Execute(null);
            }
        }

        private void printButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.PrintCommand != null && Commands.PrintCommand.CanExecute(null))
            {
                Commands.PrintCommand.Execute(null);
            }
        }

        /// <summary>
        /// Prints the document.
        /// </summary>
        private void PrintDocument()
        {
            // As in Print, the completion handler is attached before Print is called, so
            // ProcessingPrinting is cleared when the helper reports completion.
            PrintingHelper printingHelper = new PrintingHelper(DocumentManager);
            AnimatePrinting();
            printingHelper.PrintingCompleted += ((o, e) =>
            {
                DisablePrintingAnimation();
            });
            printingHelper.Print();
        }

        private void DisablePrintingAnimation()
        {
            ProcessingPrinting = false;
        }

        private void AnimatePrinting()
        {
            ProcessingPrinting = true;
        }

        private void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.RefreshDocumentCommand != null && Commands.RefreshDocumentCommand.CanExecute(null))
            {
                Commands.RefreshDocumentCommand.Execute(null);
            }
        }

        /// <summary>
        /// Custom export filters arrive with the export formats, so the custom list is rebuilt each
        /// time they load.
        /// </summary>
        private void docManager_ExportFormatsLoaded(object sender, EventArgs e)
        {
            UpdateExListControls();
        }

        /// <summary>
        /// Rebuilds the custom export buttons from DocumentManager.CustomFilters. Old items are
        /// cleared and one button is built per filter. The list control then shows them, selecting
        /// the first if nothing is selected, or is collapsed when there are none. With no manager,
        /// the previous exportList is reused.
        /// </summary>
        private void UpdateExListControls()
        {
            if (exportExListControl != null && DocumentManager != null)
            {
                if (exportExListControl.ExportItems != null)
                {
                    exportExListControl.ExportItems.Clear();
                }
                exportList = new Dictionary<string, ToolButton>();
                if (DocumentManager.CustomFilters != null)
                {
                    if (DocumentManager.CustomFilters.Count > 0)
                    {
                        exportExListControl.Visibility = Visibility.Visible;
                    }
                    for (int index = 0; index < DocumentManager.CustomFilters.Count; index++)
                    {
                        var filter = DocumentManager.CustomFilters[index];
                        // Both images decode from one stream, so Position is rewound before each
                        // BitmapImage reads it.
                        var pictureStream = new MemoryStream(filter.Picture);

                        pictureStream.Position = 0;
                        var enabledBitmap = new BitmapImage();
                        enabledBitmap.BeginInit();
                        enabledBitmap.StreamSource = pictureStream;
                        enabledBitmap.EndInit();

                        pictureStream.Position = 0;
                        var disabledBitmap = new BitmapImage();
                        disabledBitmap.BeginInit();
                        disabledBitmap.StreamSource = pictureStream;
                        disabledBitmap.EndInit();

                        var enabledImage = new Image { Source = enabledBitmap };
                        // The disabled image is the same picture drawn at half opacity.
                        var disabledImage = new Image { Source = disabledBitmap, Opacity = 0.5 };

                        ToolButton exportButton = CreateCustomExportButton(filter, enabledImage, disabledImage);
                        exportList.Add(exportButton.Name, exportButton);
                    }
                }
            }
            if (exportExListControl != null)
            {
                if (exportList != null && exportList.Count > 0)
                {
                    var exportItems = new List<ToolButton>();
                    foreach (string key in exportList.Keys)
                    {
                        exportItems.Add(exportList[key]);
                    }
                    exportExListControl.ExportItems = exportItems;
                    if (exportExListControl.SelectedIndex == -1)
                    {
                        exportExListControl.SelectedIndex = 0;
                    }
                    exportExListControl.Visibility = Visibility.Visible;
                }
                else
                {
                    exportExListControl.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// The Name appends a GUID without dashes (32 hex digits) to the filter name, so two
        /// filters with the same name still get distinct dictionary keys. Tag keeps the plain
        /// filter name, which the click handler passes on as the export format. The
        /// CustomFilterState in DataContext carries the busy flag, bound TwoWay to the button's
        /// processing-animation visibility.
        /// </summary>
        private ToolButton CreateCustomExportButton(ExportFilter filter, Image enabledImage, Image disabledImage)
        {
            var exportButton = new ToolButton
            {
                TooltipText = filter.DisplayName,
                DisabledContent = disabledImage,
                Content = enabledImage,
                Name = filter.ExportFilterName + Guid.NewGuid().ToString().Replace("-", ""),
                MinHeight = 20,
                Tag = filter.ExportFilterName,
                DataContext = new CustomFilterState()
            };
            if (CustomExportButtonStyle != null)
            {
                exportButton.Style = CustomExportButtonStyle;
                // The style is set in code after the button was created, so OnApplyTemplate is
                // called explicitly here.
                exportButton.OnApplyTemplate();
            }
            exportButton.Click += (senders, args) =>
            {
                var button = senders as ToolButton;
                if (button != null)
                {
                    Export(button.Tag as string, button.DataContext as CustomFilterState);
                }
            };
            Binding processingBinding = new Binding("ProcessingExport");
            processingBinding.Converter = new BoolToVisibleOrHiddenConverter();
            processingBinding.Mode = BindingMode.TwoWay;
            exportButton.SetBinding(ToolButton.ProcessingAnimationVisibilityProperty, processingBinding);
            return exportButton;
        }
        #endregion

        #region mouse modes

        private void panToolButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.SetPanToolCommand != null && Commands.SetPanToolCommand.CanExecute(null))
            {
                Commands.SetPanToolCommand.Execute(null);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Wires the navigation strip, its two toggle buttons and both panes. It also collapses the
        /// pane column to 0, so no pane shows until one is opened.
        /// </summary>
        private void ApplyNavigationPanelElements()
        {
            NavigationPanel = GetTemplateChild(NavigationPanelName) as StackPanel;
            if (NavigationPanel != null)
            {
                NavigationPanel.MouseEnter += NavigationPanel_MouseEnter;
                NavigationPanel.MouseLeave += NavigationPanel_MouseLeave;
                ThumbnailsNavigationButton = GetTemplateChild(ThumbnailsNavigationButtonName) as ToggleImageButton;
                if (ThumbnailsNavigationButton != null)
                {
                    ThumbnailsNavigationButton.Click += ThumbnailsNavigationButton_Click;
                    ThumbnailsNavigationButton.MouseEnter += NavigationPanelButton_MouseEnter;
                    ThumbnailsNavigationButton.MouseLeave += NavigationPanelButton_MouseLeave;
                }
                BookmarkNavigationButton = GetTemplateChild(BookmarkNavigationButtonName) as ToggleImageButton;
                if (BookmarkNavigationButton != null)
                {
                    BookmarkNavigationButton.Click += BookmarkNavigationButton_Click;
                    BookmarkNavigationButton.MouseEnter += NavigationPanelButton_MouseEnter;
                    BookmarkNavigationButton.MouseLeave += NavigationPanelButton_MouseLeave;
                }
            }
            DocumentElementColumn = GetTemplateChild(DocumentElementColumnName) as ColumnDefinition;
            if (DocumentElementColumn != null)
            {
                DocumentElementColumn.Width = new GridLength(0);
            }
            DocumentBookmarkElement = GetTemplateChild(DocumentBookmarkElementName) as DocumentBookmark;
            if (DocumentBookmarkElement != null)
            {
                DocumentBookmarkElement.Collapse += DocumentBookmarkElement_Collapse;
                DocumentBookmarkElement.SelectedItemChanged += DocumentBookmarkElement_SelectedItemChanged;
                DocumentBookmarkElement.SetLocalization(ViewManager.LocalizationManager);
            }
            DocumentThumbnailsElement = GetTemplateChild(DocumentThumbnailsElementName) as DocumentThumbnails;
            if (DocumentThumbnailsElement != null)
            {
                DocumentThumbnailsElement.Collapse += DocumentThumbnailsElement_Collapse;
                DocumentThumbnailsElement.SelectedItemChanged += DocumentThumbnailsElement_SelectedItemChanged;
                DocumentThumbnailsElement.LoadThumbnail += DocumentThumbnailsElement_LoadThumbnail;
                DocumentThumbnailsElement.SetLocalization(ViewManager.LocalizationManager);
            }
            NavigationDocumentSpliter = GetTemplateChild(NavigationDocumentSpliterName) as GridSplitter;
            if(NavigationDocumentSpliter != null)
            {
                NavigationDocumentSpliter.MouseLeftButtonUp += NavigationDocumentSpliter_MouseLeftButtonUp;
            }
        }

        #region UI Updating

        /// <summary>
        /// Recomputes the enabled and checked states of the toolbar parts. The inputs are whether a
        /// WaitTool is active, whether a document is loaded and shown in a DocumentViewModel, and,
        /// for the history buttons, whether an ErrorModel is shown. It ends by refreshing the
        /// parameter buttons and raising CanExecuteChanged on all commands so bound command sources
        /// re-query.
        /// </summary>
        private void UpdateControls()
        {
            if (documentView != null)
            {
                documentView.UpdateView();
            }

            bool waiting = (ViewManager.Tool is WaitTool);

            bool isDocumentNotNull = DocumentManager != null && DocumentManager.Document != null;
            bool isDocumentViewModel = (ViewManager.ViewModel is DocumentViewModel);
            bool isLoadedDocument = isDocumentNotNull && isDocumentViewModel;
            // History buttons stay usable on an error view so the user can step back from a failed
            // report.
            bool isWorkingWithDocument = isLoadedDocument || ViewManager.ViewModel is ErrorModel;

            if (backwardButton != null)
            {
                backwardButton.IsEnabled = !waiting && ViewManager.CanBackward && isWorkingWithDocument;
            }

            if (forwardButton != null)
            {
                forwardButton.IsEnabled = !waiting && ViewManager.CanForward && isWorkingWithDocument;
            }

            // Refresh stays available after an error, even while waiting, so a failed load can be
            // retried.
            if (refreshButton != null)
            {
                refreshButton.IsEnabled = !waiting && isLoadedDocument;
                if (DocumentManager != null && DocumentManager.State == DocumentState.Error)
                {
                    refreshButton.IsEnabled = true;
                }
            }

            if (goToFirstPageButton != null)
            {
                goToFirstPageButton.IsEnabled = !waiting && ViewManager.ViewModel.CanGoToPrevPage && isLoadedDocument;
            }

            if (goToPrevPageButton != null)
            {
                goToPrevPageButton.IsEnabled = !waiting && ViewManager.ViewModel.CanGoToPrevPage && isLoadedDocument;
            }

            if (goToLastPageButton != null)
            {
                goToLastPageButton.IsEnabled = !waiting && ViewManager.ViewModel.CanGoToNextPage && isLoadedDocument;
            }

            if (goToNextPageButton != null)
            {
                goToNextPageButton.IsEnabled = !waiting && ViewManager.ViewModel.CanGoToNextPage && isLoadedDocument;
            }

            if (increaseZoomButton != null)
            {
                increaseZoomButton.IsEnabled = !waiting && isLoadedDocument;
            }

            if (decreaseZoomButton != null)
            {
                decreaseZoomButton.IsEnabled = !waiting && isLoadedDocument;
            }

            // The suspend flag brackets the write so this update is not echoed back as a zoom
            // change; for example, a scale of 2 places the thumb at ln 2, about 0.69.
            if (zoomSlider != null)
            {
                _zoomSliderSuspended = true;
                zoomSlider.Value = Math.Log(ViewManager.ViewModel.Zoom.Scale);
                zoomSlider.IsEnabled = !waiting && isLoadedDocument;
                _zoomSliderSuspended = false;
            }

            if (currentZoomLabel != null)
            {
                // P0 formats the scale as a whole percentage; for example, 1.5 shows as 150%,
                // spaced as the current culture dictates.
                currentZoomLabel.Text = ViewManager.ViewModel.Zoom.Scale.ToString("P0");
            }

            if (onePageViewButton != null)
            {
                onePageViewButton.IsEnabled = !waiting && isLoadedDocument;
                onePageViewButton.IsChecked = isLoadedDocument && ViewManager.ViewModel is SinglePageModel;
            }

            if (continuedPageViewButton != null)
            {
                // Continuous mode cannot be chosen while whole-page zoom is active. Its checked
                // state needs only a non-null document, not the view-model test.
                continuedPageViewButton.IsEnabled = !waiting
                    && isLoadedDocument
                    && ViewManager.ViewModel.ZoomMode != ZoomMode.WholePage;
                continuedPageViewButton.IsChecked = !waiting
                    && isDocumentNotNull
                    && ViewManager.ViewModel is ContinuedPageModel;
            }

            // The multi-page button is always unchecked and collapsed.
            if (multiPageViewButton != null)
            {
                multiPageViewButton.IsEnabled = !waiting && isLoadedDocument;
                multiPageViewButton.IsChecked = false;
                multiPageViewButton.Visibility = Visibility.Collapsed;
            }

            if (panToolButton != null)
            {
                panToolButton.IsEnabled = !waiting && isLoadedDocument;
                panToolButton.IsChecked = isLoadedDocument && ViewManager.Tool is PanTool;
            }

            if (dynamicZoomToolButton != null)
            {
                dynamicZoomToolButton.IsEnabled = !waiting && isLoadedDocument;
                dynamicZoomToolButton.IsChecked = isLoadedDocument && ViewManager.Tool is DynamicZoomTool;
            }

            if (regionZoomToolButton != null)
            {
                regionZoomToolButton.IsEnabled = !waiting && isLoadedDocument;
                regionZoomToolButton.IsChecked = isLoadedDocument && ViewManager.Tool is RegionZoomTool;
            }
            if (zoomInToolButton != null)
            {
                zoomInToolButton.IsEnabled = !waiting && isLoadedDocument;
                zoomInToolButton.IsChecked = isLoadedDocument && ViewManager.Tool is ZoomInTool;
            }
            if (zoomOutToolButton != null)
            {
                zoomOutToolButton.IsEnabled = !waiting && isLoadedDocument;
                zoomOutToolButton.IsChecked = isLoadedDocument && ViewManager.Tool is ZoomOutTool;
            }

            if (pageWidthZoomButton != null)
            {
                pageWidthZoomButton.IsEnabled = !waiting && isLoadedDocument;
                pageWidthZoomButton.IsChecked = isLoadedDocument && ViewManager.ViewModel.Zoom.Mode == ZoomMode.PageWidth;
            }

            if (wholePageZoomButton != null)
            {
                wholePageZoomButton.IsEnabled = !waiting && isLoadedDocument;
                wholePageZoomButton.IsChecked = isLoadedDocument && ViewManager.ViewModel.Zoom.Mode == ZoomMode.WholePage;
            }

            if (zoom100Button != null)
            {
                zoom100Button.IsEnabled = !waiting && isLoadedDocument;
                // Checked only in Scale mode within 0.01 of 100%, so 99.5% counts and 98% does
                // not.
                zoom100Button.IsChecked = isLoadedDocument && ViewManager.ViewModel.Zoom.Mode == ZoomMode.Scale && Math.Abs(ViewManager.ViewModel.Zoom.Scale - 1.0) < 0.01;
            }

            // A missing search box counts as having text. The manager members below are read only
            // when searchIsEnabled is true, which already needs a loaded document, so they are
            // never read on a null manager. The watermark test stops the watermark text from
            // counting as a query.
            bool searchIsEnabled = !waiting
                    && isLoadedDocument
                    && ((searchTextBox == null) || !string.IsNullOrEmpty(searchTextBox.Text));
            if (searchNextButton != null)
            {
                searchNextButton.IsEnabled = searchIsEnabled && !DocumentManager.TextNotFound && !DocumentManager.IsSearchWathermarkVisible;
            }
            if (searchPrevButton != null)
            {
                searchPrevButton.IsEnabled = searchIsEnabled && !DocumentManager.TextNotFound && !DocumentManager.IsSearchWathermarkVisible;
            }
            if (searchButton != null)
            {
                searchButton.IsEnabled = searchIsEnabled && !DocumentManager.IsSearchWathermarkVisible;
            }
            if (searchTextBox != null)
            {
                searchTextBox.IsEnabled = !waiting && isLoadedDocument;
            }

            // Export buttons use the virtual CanExport methods, so one override changes both the
            // command and the button.
            if (pdfExportButton != null)
            {
                pdfExportButton.IsEnabled = CanExportPdf();
            }

            if (rtfExportButton != null)
            {
                rtfExportButton.IsEnabled = CanExportRtf();
            }

            if (xpsExportButton != null)
            {
                xpsExportButton.IsEnabled = CanExportXps();
            }

            if (excelExportButton != null)
            {
                excelExportButton.IsEnabled = CanExportExcel();
            }

            if (openXMLExcelExportButton != null)
            {
                openXMLExcelExportButton.IsEnabled = CanExportOpenXMLExcel();
            }

            if (currentPageTextBox != null)
            {
                currentPageTextBox.IsEnabled = !waiting && isLoadedDocument;
                // Shows the current page number, or empties the box when no document is viewed.
                currentPageTextBox.Text = (isLoadedDocument) ? ViewManager.ViewModel.PageNumber.ToString() : string.Empty;
            }

            if (xmlExportButton != null)
            {
                xmlExportButton.IsEnabled = CanExportXml();
            }

            if (csvExportButton != null)
            {
                csvExportButton.IsEnabled = CanExportCsv();
            }

            if (tiffExportButton != null)
            {
                tiffExportButton.IsEnabled = CanExportImage();
            }

            if (mhtmlExportButton != null)
            {
                mhtmlExportButton.IsEnabled = CanExportMhtml();
            }

            if (wordExportButton != null)
            {
                wordExportButton.IsEnabled = CanExportWord();
            }

            if (openXMLWordExportButton != null)
            {
                openXMLWordExportButton.IsEnabled = CanExportOpenXMLWord();
            }

            if (exportListControl != null)
            {
                exportListControl.IsEnabled = !waiting && isLoadedDocument;
            }

            if (exportExListControl != null)
            {
                exportExListControl.IsEnabled = !waiting && isLoadedDocument;
            }

            if (printButton != null)
            {
                printButton.IsEnabled = CanPrint();
            }

            if (DocumentThumbnailsElement != null)
            {
                // Passes -1 to clear the thumbnail selection when no document is shown.
                DocumentThumbnailsElement.SetSelection(isLoadedDocument ? ViewManager.ViewModel.PageNumber : -1);
            }
            UpdateParametersControls();
            Commands.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Each of the credentials and parameters buttons needs data from the current execution, a
        /// document, error or empty view, a filled and hidden panel of its own, and the other panel
        /// closed. So at most one of the two panels can be opened from its button at a time.
        /// </summary>
        private void UpdateParametersControls()
        {
            bool waiting = ViewManager.Tool is WaitTool;
            bool haveDataSources = DocumentManager != null
                                   && DocumentManager.CurrentExecutionInfo != null
                                   && DocumentManager.CurrentExecutionInfo.DataSourcePrompts.Length > 0
                                   && (ViewManager.ViewModel is DocumentViewModel || ViewManager.ViewModel is ErrorModel || ViewManager.ViewModel is EmptyModel);
            if (credentialsArea != null && credentialsArea.ContentPanel != null)
            {
                haveDataSources = haveDataSources && credentialsArea.ContentPanel.Children.Count > 0 && credentialsArea.IsHidden;
            }
            if (credentialsButton != null)
            {
                credentialsButton.IsEnabled = !waiting && haveDataSources && (parametersArea == null || parametersArea.IsHidden);
            }
            bool haveParameters = DocumentManager != null
                                  && DocumentManager.CurrentExecutionInfo != null
                                  && DocumentManager.CurrentExecutionInfo.Parameters.Length > 0
                                  && (ViewManager.ViewModel is DocumentViewModel || ViewManager.ViewModel is ErrorModel || ViewManager.ViewModel is EmptyModel);
            if (parametersArea != null && parametersArea.ContentPanel != null)
            {
                haveParameters = haveParameters && parametersArea.ContentPanel.Children.Count > 0 && parametersArea.IsHidden;
            }
            if (parametersButton != null)
            {
                parametersButton.IsEnabled = !waiting && haveParameters && (credentialsArea == null || credentialsArea.IsHidden);
            }
        }
        
        /// <summary>
        /// Binds the tooltip text to the named LocalizationManager property so it follows language
        /// changes. ToggleToolButton and ToolButton each use their own tooltip property, tested in
        /// that order. Any other control is localized only if the template already gave it a
        /// ToolTip object; otherwise nothing is bound.
        /// </summary>
        private void LocalizeBindTooltip(FrameworkElement control, string localizeManagerProperty)
        {
            Binding binding = new Binding(localizeManagerProperty);
            binding.Source = ViewManager.LocalizationManager;
            if (control is ToggleToolButton)
            {
                control.SetBinding(ToggleToolButton.TooltipTextProperty, binding);
            }
            else if (control is ToolButton)
            {
                control.SetBinding(ToolButton.TooltipTextProperty, binding);
            }
            else
            {
                var toolTip = (ToolTip)ToolTipService.GetToolTip(control);
                if (toolTip != null)
                {
                    toolTip.SetBinding(ContentControl.ContentProperty, binding);
                }
            }
        }

        #endregion

        #region extension links

        /// <summary>
        /// Replaces the allowed formats, reapplies ViewOptions so buttons can reappear, then
        /// collapses the buttons that are not listed.
        /// </summary>
        void IReportViewer.SetExportsList(List<ExportsEnum> exportsList)
        {
            _exportsList = exportsList;
            ApplyTemplateExportAndPrintViewOptions();
            SetCurrentExportList();
        }

        /// <summary>
        /// Only collapses and never shows. A button hidden here comes back only through
        /// ApplyTemplateExportAndPrintViewOptions, which acts only when ViewOptions is set. The
        /// fixed list control is then reduced to its non-collapsed items, or collapsed if none
        /// remain. Because ExportItems is replaced, removed items are no longer in the control for
        /// later calls.
        /// </summary>
        private void SetCurrentExportList()
        {
            if (excelExportButton != null && !_exportsList.Contains(ExportsEnum.Excel))
            {
                excelExportButton.Visibility = Visibility.Collapsed;
            }
            if (openXMLExcelExportButton != null && !_exportsList.Contains(ExportsEnum.OpenXMLExcel))
            {
                openXMLExcelExportButton.Visibility = Visibility.Collapsed;
            }
            if (pdfExportButton != null && !_exportsList.Contains(ExportsEnum.Pdf))
            {
                pdfExportButton.Visibility = Visibility.Collapsed;
            }
            if (rtfExportButton != null && !_exportsList.Contains(ExportsEnum.Rtf))
            {
                rtfExportButton.Visibility = Visibility.Collapsed;
            }
            if (xpsExportButton != null && !_exportsList.Contains(ExportsEnum.Xps))
            {
                xpsExportButton.Visibility = Visibility.Collapsed;
            }
            if (xmlExportButton != null && !_exportsList.Contains(ExportsEnum.Xml))
            {
                xmlExportButton.Visibility = Visibility.Collapsed;
            }
            if (csvExportButton != null && !_exportsList.Contains(ExportsEnum.Csv))
            {
                csvExportButton.Visibility = Visibility.Collapsed;
            }
            if (tiffExportButton != null && !_exportsList.Contains(ExportsEnum.Image))
            {
                tiffExportButton.Visibility = Visibility.Collapsed;
            }
            if (mhtmlExportButton != null && !_exportsList.Contains(ExportsEnum.Mhtml))
            {
                mhtmlExportButton.Visibility = Visibility.Collapsed;
            }
            if (wordExportButton != null && !_exportsList.Contains(ExportsEnum.Word))
            {
                wordExportButton.Visibility = Visibility.Collapsed;
            }
            if (openXMLWordExportButton != null && !_exportsList.Contains(ExportsEnum.OpenXMLWord))
            {
                openXMLWordExportButton.Visibility = Visibility.Collapsed;
            }
            if (exportListControl != null)
            {
                List<ToolButton> visibleExportItems = new List<ToolButton>();
                foreach (ToolButton item in exportListControl.ExportItems)
                {
                    if (item.Visibility != Visibility.Collapsed)
                    {
                        visibleExportItems.Add(item);
                    }
                }
                if (visibleExportItems.Count > 0)
                {
                    exportListControl.ExportItems = visibleExportItems;
                    if (exportListControl.SelectedIndex == -1)
                    {
                        exportListControl.SelectedIndex = 0;
                    }
                    exportListControl.Visibility = Visibility.Visible;
                }
                else
                {
                    exportListControl.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Fills the credentials panel from the server's prompts. With showPanel false, the filled
        /// values are sent to the manager at once instead of being shown.
        /// </summary>
        void IReportViewer.SetCredentials(List<ReportDataSource> credentials, bool showPanel)
        {
            if (credentialsArea != null)
            {
                dataSourceCredential = credentialsArea.FillDataSourceCredentials(credentials, ViewManager.LocalizationManager);
                if (showPanel)
                {
                    credentialsArea.IsHidden = false;
                    UpdateParametersControls();
                }
                else
                {
                    DocumentManager.SetCredentials(dataSourceCredential);
                }
            }
        }

        /// <summary>
        /// ParameterVisibilityChanging handlers may adjust the collection before the panel is
        /// filled. With showPanel true, three cases follow. If the panel has fields but none
        /// visible, it accepts them automatically and renders. If some are visible, the panel opens
        /// for the user. With no fields at all, the report renders directly. With showPanel false,
        /// the panel is only filled.
        /// </summary>
        void IReportViewer.SetParameters(List<ReportParameter> parameters, bool showPanel)
        {
            if (parametersArea != null)
            {
                ReportParameterList collection = ReportParameterList.CreateFromList(parameters);
                if (ParameterVisibilityChanging != null)
                {
                    var preRenderArgs = new ParameterVisibilityChangingEventArgs {ParametersCollection = collection};
                    ParameterVisibilityChanging(this, preRenderArgs);
                }
                parameters = collection;
                parameterValues = parametersArea.FillParameterValues(parameters, ViewManager.LocalizationManager);
                if (showPanel)
                {
                    if (parametersArea.ContentPanel != null && parametersArea.ContentPanel.Children.Count > 0)
                    {
                        if (!HaveVisibleParameters(parametersArea.ContentPanel.Children))
                        {
                            // AcceptButtonClick is the delegate assigned in
                            // ApplyTemplateParametersElements, AcceptParametersMethod, so the
                            // hidden values still pass through ParametersProcessing.
                            parametersArea.AcceptButtonClick();
                            DocumentManager.RenderCurrentReport();
                        }
                        else
                        {
                            parametersArea.IsHidden = false;
                            UpdateParametersControls();
                        }
                    }
                    else
                    {
                        DocumentManager.RenderCurrentReport();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true at the first Visible child. Hidden and Collapsed both count as not visible,
        /// and an empty collection returns false.
        /// </summary>
        private bool HaveVisibleParameters(UIElementCollection uIElementCollection)
        {
            foreach (UIElement element in uIElementCollection)
            {
                if (element.Visibility == Visibility.Visible)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Passes drillthrough information to HyperLinkInfoLoaded subscribers; with no subscribers
        /// it is dropped.
        /// </summary>
        void IReportViewer.HandleCustomHyperlinkClick(DrillThroughInfo drillThroughInfo)
        {
            if (HyperLinkInfoLoaded != null)
            {
                HyperLinkInfoLoaded(this, new DrillThroughInfoEventArgs {DrillThroughInformation = drillThroughInfo});
            }
        }

        /// <summary>
        /// Show parameters panel, witch consists all parameters, need for report rendering.
        /// </summary>
        public void ShowParametersPanel()
        {
            // Opens the panel only when the current execution has at least one parameter. Values
            // are refilled from the server's parameter list, so edits that were never accepted are
            // replaced.
            if (parametersArea != null && DocumentManager != null && DocumentManager.CurrentExecutionInfo != null && DocumentManager.CurrentExecutionInfo.Parameters.Length > 0)
            {
                parameterValues = parametersArea.FillParameterValues(new List<ReportParameter>(DocumentManager.CurrentExecutionInfo.Parameters), ViewManager.LocalizationManager);
                parametersArea.IsHidden = false;
                UpdateParametersControls();
            }
        }
        /// <summary>
        /// Reopens the panel with the given values; AcceptParametersMethod uses it when a handler
        /// cancels and asks for the panel.
        /// </summary>
        private void ShowParametersPanel(List<ReportParameterValue> reportParameters)
        {
            if (parametersArea != null)
            {
                parametersArea.LoadParameterValues(reportParameters);
                parametersArea.IsHidden = false;
                UpdateParametersControls();
            }
        }
        #endregion

        /// <summary>
        /// Wraps the current tool in a WaitTool that remembers it, and StopWaiting restores that
        /// tool. A second StartWaiting wraps the first WaitTool, so two StopWaiting calls are
        /// needed to get back to the original tool.
        /// </summary>
        void IReportViewer.StartWaiting()
        {
            UpdateControls();
            ViewManager.Tool = new WaitTool(ViewManager, ViewManager.Tool);
        }

        /// <summary>
        /// If the current tool is not a WaitTool, nothing is restored, but the controls are still
        /// refreshed.
        /// </summary>
        void IReportViewer.StopWaiting()
        {
            WaitTool waitTool = ViewManager.Tool as WaitTool;
            if (waitTool != null)
            {
                ViewManager.Tool = waitTool.PrevTool;
            }
            UpdateControls();
        }

        #region Navigation Panel

        /// <summary>
        /// Public way to add the current view to history.
        /// </summary>
        public void SaveInHistory()
        {
            ViewManager.RememberViewModel();
        }

        /// <summary>
        /// Bookmark links save history first, so the view before the jump stays in history.
        /// </summary>
        private void NavigateToBookmarkElement(string bookmarkLabel)
        {
            ViewManager.RememberViewModel();
            DocumentManager.NavigateToBookmark(bookmarkLabel);
        }

        /// <summary>
        /// The toggle's new state decides open or close; opening thumbnails unchecks the bookmark
        /// toggle.
        /// </summary>
        private void ThumbnailsNavigationButton_Click(object sender, RoutedEventArgs e)
        {
            if (ThumbnailsNavigationButton != null)
            {
                if (ThumbnailsNavigationButton.IsChecked.Value)
                {
                    ShowThumbnailsElement();
                }
                else
                {
                    HideDocumentElement();
                }
            }
        }

        private void BookmarkNavigationButton_Click(object sender, RoutedEventArgs e)
        {
            if (BookmarkNavigationButton != null)
            {
                if (BookmarkNavigationButton.IsChecked.Value)
                {
                    ShowBookmarkElement();
                }
                else
                {
                    HideDocumentElement();
                }
            }
        }

        /// <summary>
        /// The hover visual states apply only to unchecked buttons, so a checked button keeps its
        /// checked look.
        /// </summary>
        private void NavigationPanelButton_MouseEnter(object sender, MouseEventArgs e)
        {
            var button = sender as ToggleImageButton;
            if (button != null)
            {
                if (!(bool)button.IsChecked)
                    VisualStateManager.GoToState(button, "OverrideMouseOver", true);
            }
        }

        private void NavigationPanelButton_MouseLeave(object sender, MouseEventArgs e)
        {
            var button = sender as ToggleImageButton;
            if (button != null)
            {
                if (!(bool)button.IsChecked)
                    VisualStateManager.GoToState(button, "OverrideNormal", true);
            }
        }

        /// <summary>
        /// Brightens the strip on hover only while no pane is open; an open pane leaves the strip's
        /// opacity unchanged.
        /// </summary>
        private void NavigationPanel_MouseEnter(object sender, RoutedEventArgs e)
        {
            if (!IsActiveNavigationPanel)
            {
                ((StackPanel)sender).Opacity = 1;
            }
        }

        private void NavigationPanel_MouseLeave(object sender, RoutedEventArgs e)
        {
            if (!IsActiveNavigationPanel)
            {
                ((StackPanel)sender).Opacity = OpacityLevel;
            }
        }

        /// <summary>
        /// Clears the pane's IsCollapse flag, closes the pane column, and dims the strip when no
        /// pane remains active.
        /// </summary>
        private void DocumentBookmarkElement_Collapse(object sender, System.EventArgs e)
        {
            ((NavigationDocumentElement)sender).IsCollapse = false;
            HideDocumentElement();
            if (!IsActiveNavigationPanel)
            {
                if (NavigationPanel != null)
                    NavigationPanel.Opacity = OpacityLevel;
            }
        }

        private void DocumentThumbnailsElement_Collapse(object sender, System.EventArgs e)
        {
            ((NavigationDocumentElement)sender).IsCollapse = false;
            HideDocumentElement();
            if (!IsActiveNavigationPanel)
            {
                if (NavigationPanel != null)
                    NavigationPanel.Opacity = OpacityLevel;
            }
        }

        /// <summary>
        /// Stores the width the column was dragged to, so the next pane to open uses it.
        /// </summary>
        private void NavigationDocumentSpliter_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            saveColumnWidth = DocumentElementColumn.Width;
        }

        /// <summary>
        /// Selecting a map entry navigates to that entry's element and region; a cleared selection
        /// does nothing.
        /// </summary>
        private void DocumentBookmarkElement_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            if (e.NewValue != null)
                DocumentManager.NavigateToDocumentMapLabel(((ItemBookmark)e.NewValue).ElementId,
                                                           ((ItemBookmark)e.NewValue).reportRegion);
        }

        /// <summary>
        /// Thumbnail indices are zero-based and pages one-based, so index 0 goes to page 1. The
        /// empty Rect carries no region within the page.
        /// </summary>
        private void DocumentThumbnailsElement_SelectedItemChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                var item = (ThumbnailImage)e.AddedItems[0];
                var reportRegion = new ReportRegion(item._Index + 1, new Rect(0, 0, 0, 0));
                DocumentManager.NavigateToPageFromThumbnail(reportRegion);
            }
        }

        /// <summary>
        /// After a load, the tool returns to pan, the saved report state is restored, the page
        /// count is shown, and the thumbnail and bookmark panes are filled.
        /// </summary>
        private void docManager_DocumentLoaded(object sender, EventArgs e)
        {
            ViewManager.Tool = new PanTool(ViewManager);
            ViewManager.RestoreReportState();
            if (pageCountTextBlock != null)
            {
                pageCountTextBlock.Text = DocumentManager.Document.Pages.Count.ToString();
            }
            LoadPageThumbnails();
            LoadDocumentTree();
        }

        /// <summary>
        /// Hands each loaded thumbnail image to the pane by page number.
        /// </summary>
        private void DocumentManager_ThumbnailLoaded(object sender, ThumbnailLoadedEventArgs e)
        {
            DocumentThumbnailsElement.SetThumbnailImage(e.PageNumber, e.ImageSource);
        }

        /// <summary>
        /// With thumbnails visible, the pane gets the manager's thumbnail collection, and the
        /// column minimum becomes the thumbnail width plus 56; for example, 90 gives 146. The
        /// minimum is applied now only if a pane is open; otherwise it is applied when one opens.
        /// </summary>
        private void LoadPageThumbnails()
        {
            if (ThumbnailsVisibility == Visibility.Visible)
            {
                if (DocumentThumbnailsElement != null)
                {
                    DocumentThumbnailsElement.SetThumbnailsInfo(DocumentManager.ThumbnailCollection);
                }
                DocumentColumnMinWidth = DocumentManager.ThumbnailSize.Width + 56;
                if (IsActiveNavigationPanel)
                {
                    if (DocumentElementColumn != null)
                        DocumentElementColumn.MinWidth = DocumentColumnMinWidth;
                }
            }
        }
        private void DocumentThumbnailsElement_LoadThumbnail(object sender, GetThumbnailsEventArgs e)
        {
            DocumentManager.GetPageThumbnail(e.PageNumber);
        }

        /// <summary>
        /// Bookmarks appear only for a non-empty document map. A missing or zero-entry map hides
        /// the bookmark button and closes an empty pane; otherwise the tree loads and the pane may
        /// open automatically.
        /// </summary>
        private void LoadDocumentTree()
        {
            if (!string.IsNullOrEmpty(DocumentManager.DocumentXMLTree))
            {
                if (DocumentBookmarkElement != null)
                {
                    DocumentBookmarkElement.xmlTree = DocumentManager.DocumentXMLTree;
                    if (DocumentBookmarkElement.CountIsZero(DocumentManager.DocumentXMLTree))
                    {
                        BookmarkNavigationButton.Visibility = Visibility.Collapsed;
                        HideEmptyBookmarkElement();
                        return;
                    }
                    else
                    {
                        DocumentBookmarkElement.LoadTree();
                        BookmarkNavigationButton.Visibility = Visibility.Visible;
                        PerformActionsOnBookmarksLoaded();
                    }
                }
            }
            else
            {
                if (DocumentBookmarkElement != null && BookmarkNavigationButton != null)
                {
                    BookmarkNavigationButton.Visibility = Visibility.Collapsed;
                    HideEmptyBookmarkElement();
                }
            }
        }

        private void PerformActionsOnBookmarksLoaded()
        {
            if (ShowBookmarksPanelAutomatically)
            {
                ShowBookmarkElement();
                BookmarkNavigationButton.IsChecked = true;
            }
        }

        /// <summary>
        /// Opens the bookmark pane: it unchecks the thumbnails toggle, restores the saved column
        /// width and minimum, swaps pane visibility and shows the splitter.
        /// </summary>
        private void ShowBookmarkElement()
        {
            ThumbnailsNavigationButton.IsChecked = false;
            IsActiveNavigationPanel = true;
            DocumentElementColumn.Width = saveColumnWidth;
            DocumentElementColumn.MinWidth = DocumentColumnMinWidth;
            if (DocumentThumbnailsElement != null)
            {
                DocumentThumbnailsElement.Visibility = Visibility.Collapsed;
            }
            if (DocumentBookmarkElement != null)
            {
                DocumentBookmarkElement.Visibility = Visibility.Visible;
            }
            if (NavigationDocumentSpliter != null)
            {
                NavigationDocumentSpliter.Visibility = Visibility.Visible;
            }
            UpdateControls();
        }

        /// <summary>
        /// Mirrors the bookmark case, and also hands both panes the current manager, since the one
        /// set when the template was applied may since have been replaced.
        /// </summary>
        private void ShowThumbnailsElement()
        {
            BookmarkNavigationButton.IsChecked = false;
            IsActiveNavigationPanel = true;
            DocumentElementColumn.Width = saveColumnWidth;
            DocumentElementColumn.MinWidth = DocumentColumnMinWidth;
            if (DocumentBookmarkElement != null)
            {
                DocumentBookmarkElement.DocumentManager = DocumentManager;
                DocumentBookmarkElement.Visibility = Visibility.Collapsed;
            }

            if (DocumentThumbnailsElement != null)
            {
                DocumentThumbnailsElement.DocumentManager = DocumentManager;
                DocumentThumbnailsElement.Visibility = Visibility.Visible;
            }
            if (NavigationDocumentSpliter != null)
            {
                NavigationDocumentSpliter.Visibility = Visibility.Visible;
            }
            UpdateControls();
        }

        /// <summary>
        /// Closes the column only when the bookmark pane reports IsCollapse, saving the current
        /// width first.
        /// </summary>
        private void HideEmptyBookmarkElement()
        {
            if (DocumentBookmarkElement != null && DocumentBookmarkElement.IsCollapse)
            {
                if (DocumentElementColumn != null)
                {
                    saveColumnWidth = DocumentElementColumn.Width;
                    DocumentElementColumn.Width = new GridLength(0);
                    DocumentElementColumn.MinWidth = 0;
                }
            }
        }

        /// <summary>
        /// Closes whichever pane is open. The width is saved for the next opening, the column and
        /// its minimum drop to 0, both panes hide and reset IsCollapse, and the splitter hides.
        /// </summary>
        private void HideDocumentElement()
        {
            IsActiveNavigationPanel = false;
            if (DocumentElementColumn != null)
            {
                saveColumnWidth = DocumentElementColumn.Width;
                DocumentElementColumn.Width = new GridLength(0);
                DocumentElementColumn.MinWidth = 0;
            }
            if (DocumentBookmarkElement != null)
            {
                DocumentBookmarkElement.Visibility = Visibility.Collapsed;
                DocumentBookmarkElement.IsCollapse = false;
            }
            if (DocumentThumbnailsElement != null)
            {
                DocumentThumbnailsElement.Visibility = Visibility.Collapsed;
                DocumentThumbnailsElement.IsCollapse = false;
            }
            if (NavigationDocumentSpliter != null)
            {
                NavigationDocumentSpliter.Visibility = Visibility.Collapsed;
            }
            UpdateControls();
        }

        #endregion
        
        #region ReportViewer events

        /// <summary>
        /// Custom handlers see every link first; setting Handled there skips the built-in handling.
        /// </summary>
        void IReportViewer.RaiseHyperlinkClick(ReportHyperlinkEventArgs args)
        {
            if (CustomHyperlinkClick != null)
            {
                CustomHyperlinkClick(this, args);
            }

            if (!args.Handled)
            {
                OnHyperlinkClick(args);
            }
        }

        /// <summary>
        /// Called when [hyperlink click].
        /// </summary>
        /// <param name="args">The <see cref="ReportHyperlinkEventArgs"/> instance containing the event data.</param>
        public virtual void OnHyperlinkClick(ReportHyperlinkEventArgs args)
        {
            // Built-in schemes lose their prefix and are handled here: report: (7 characters)
            // starts a drillthrough, sort: (5) sorts, toggle: (7) toggles and bookmark: (9) jumps.
            // For example, "toggle:abc" passes "abc". Any other link goes to HyperlinkClick and is
            // ignored without subscribers. The prefix test is case-sensitive.
            string hyperlink = args.Hyperlink;
            if (hyperlink.StartsWith("report:"))
            {
                args.Handled = true;
                RenderDrillthroughDocument(hyperlink.Remove(0, 7));
                return;
            }
            if (hyperlink.StartsWith("sort:"))
            {
                args.Handled = true;
                Sort(hyperlink.Remove(0, 5));
                return;
            }
            if (hyperlink.StartsWith("toggle:"))
            {
                args.Handled = true;
                ToggleItem(hyperlink.Remove(0, 7));
                return;
            }
            if (hyperlink.StartsWith("bookmark:"))
            {
                args.Handled = true;
                NavigateToBookmarkElement(hyperlink.Remove(0, 9));
                return;
            }
            if (HyperlinkClick != null)
            {
                HyperlinkClick(this, args);
            }
        }

        /// <summary>
        /// Occurs when can handle drill through additional information.
        /// </summary>
        public event EventHandler<DrillThroughInfoEventArgs> HyperLinkInfoLoaded;

        /// <summary>
        /// Occurs when report hyperlink has been clicked.
        /// </summary>
        public event EventHandler<ReportHyperlinkEventArgs> HyperlinkClick;

        /// <summary>
        /// Occurs when custom hyperlink has been clicked.
        /// </summary>
        public event EventHandler<ReportHyperlinkEventArgs> CustomHyperlinkClick;


        /// <summary>
        /// These interface entry points forward to virtual On* methods, so a subclass can act
        /// before or instead of the public events.
        /// </summary>
        void IReportViewer.RaisePageLoaded(PageLoadedEventArgs args)
        {
            OnPageLoaded(args);
        }

        /// <summary>
        /// Called after page was loaded.
        /// </summary>
        /// <param name="args">The <see cref="PageLoadedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnPageLoaded(PageLoadedEventArgs args)
        {
            if (PageLoaded != null)
            {
                PageLoaded(this, args);
            }
        }
   
        /// <summary>
        /// Occurs after page was loaded.
        /// </summary>
        public event EventHandler<PageLoadedEventArgs> PageLoaded;

        void IReportViewer.RaiseDocumentLoaded(DocumentLoadedEventArgs args)
        {
            OnDocumentLoaded(args);
        }

        protected virtual void OnDocumentLoaded(DocumentLoadedEventArgs args)
        {
            if (DocumentLoaded != null)
            {
                DocumentLoaded(this, args);
            }
        }

        /// <summary>
        /// OccursAfter report was loaded.
        /// </summary>
        public event EventHandler<DocumentLoadedEventArgs> DocumentLoaded;

        void IReportViewer.RaiseReportError(ReportErrorEventArgs args)
        {
            OnReportError(args);
        }

        protected virtual void OnReportError(ReportErrorEventArgs args)
        {
            if (ReportError != null)
            {
                ReportError(this, args);
            }
        }

        /// <summary>
        /// Occurs when report was produced runtime error.
        /// </summary>
        public event EventHandler<ReportErrorEventArgs> ReportError;
        
        #endregion

        /// <summary>
        /// Occurs when an web error was produced.
        /// </summary>
        public event EventHandler<ServerExceptionEventArgs> HandlingError;

        /// <summary>
        /// Refresh is re-enabled and the event raised only when something subscribes; without
        /// subscribers the error is not passed on.
        /// </summary>
        private void DocumentManager_HandlingError(object sender, ServerExceptionEventArgs e)
        {
            if (HandlingError != null)
            {
                if (refreshButton != null)
                {
                    refreshButton.IsEnabled = true;
                }
                HandlingError(this, e);
            }
        }
        #region keydown

        /// <summary>
        /// The handling keyup event.
        /// </summary>
        ///
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Key event information.</param>
        private void ReportViewer_KeyUp(object sender, KeyEventArgs e)
        {
            // Key events go to the current tool; with no ViewManager or no tool they are dropped.
            if (ViewManager != null && ViewManager.Tool != null)
            {
                ViewManager.Tool.KeyUp(e);
            }
        }

        /// <summary>
        /// The handling keydown event.
        /// </summary>
        ///
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Key event information.</param>
        private void ReportViewer_KeyDown(object sender, KeyEventArgs e)
        {
            if (ViewManager != null && ViewManager.Tool != null)
            {
                ViewManager.Tool.KeyDown(e);
            }
        }
        #endregion

        #region IMouseWheelListener Members

        /// <summary>
        /// Scales the raw wheel delta by MouseWheelSpeed and marks the event handled so it is not
        /// processed again.
        /// </summary>
        void IMouseWheelListener.OnMouseWheel(MouseWheelEventArgs e)
        {
            ViewManager.Tool.MouseWheel(e.Delta * MouseWheelSpeed);
            e.Handled = true;
        }
        #endregion

        #region IView Members

        bool IView.UsePageBuffer
        {
            get { return UsePageBuffer; }
            set { UsePageBuffer = value; }
        }

        int IView.PageBufferLengthAfter
        {
            get { return PageBufferLengthAfter; }
            set { PageBufferLengthAfter = value; }
        }

        int IView.PageBufferLengthBefore
        {
            get { return PageBufferLengthBefore; }
            set { PageBufferLengthBefore = value; }
        }

        /// <summary>
        /// The presenter layers are null until the template supplies a DocumentPresenter.
        /// </summary>
        System.Windows.Controls.Canvas IView.ContentLayer
        {
            get
            {
                if (documentView != null)
                {
                    return documentView.ContentLayer;
                }
                return null;
            }
        }

        Canvas IView.AdornersLayer
        {
            get
            {
                if (documentView != null)
                {
                    return documentView.AdornersLayer;
                }
                return null;
            }
        }

        ViewManager IView.ViewManager
        {
            get { return ViewManager; }
        }

        /// <summary>
        /// The view layer asks for refreshes through this member, which lands in UpdateControls.
        /// </summary>
        void IView.UpdateView()
        {
            UpdateControls();
        }

        /// <summary>
        /// Falls back to 1 by 1 before the presenter exists, so callers always get a positive size.
        /// </summary>
        Size IView.ClientSize
        {
            get
            {
                if (documentView != null)
                {
                    return documentView.ClientSize;
                }
                return new Size(1.0, 1.0);
            }
        }

        #endregion

        #region ISettingsProvider Members

        /// <summary>
        /// Settings read by the communication layer, taken from the viewer's dependency properties
        /// on each read.
        /// </summary>
        string ISettingsProvider.ServiceUrl
        {
            get
            {
                return ReportingServicesUrl;
            }
        }

        /// <summary>
        /// Exposes ReportingServicesCredential as ICredentials.
        /// </summary>
        ICredentials ISettingsProvider.Credentials
        {
            get
            {
                return ReportingServicesCredential;
            }
        }

        int ISettingsProvider.Timeout
        {
            get
            {
                return ReportingServicesTimeout;
            }
        }

        ThumbnailSize ISettingsProvider.ThumbnailSize
        {
            get
            {
                return ThumbnailSize;
            }
        }

        /// <summary>
        /// Returns the same list instance as ReportingServicesCustomFilters.
        /// </summary>
        List<ICustomFilterInfo> ISettingsProvider.CustomFilters
        {
            get { return ReportingServicesCustomFilters; }
        }
        #endregion

        #region Clear NavigationControl Methods

        /// <summary>
        /// Called when user logoff
        /// </summary>
        public void Logoff()
        {
            // Forwards to the manager when one exists.
            if (DocumentManager != null)
                DocumentManager.Logoff();
        }

        /// <summary>
        /// Sets the view model to the empty state.
        /// </summary>
        public void SetEmptyViewModel()
        {
            // Clears the panes, disposes the manager, shows the empty view and records it in
            // history, in that order.
            ClearNavigationElement();
            ViewManager.DocumentManager.Dispose();
            ViewManager.SetViewModel(new EmptyModel(ViewManager), false);
            ViewManager.RememberViewModel();
        }

        /// <summary>
        /// Resets the navigation element.
        /// </summary>
        public void ClearNavigationElement()
        {
            // Empties each pane that the template supplied.
            if (DocumentThumbnailsElement != null)
                DocumentThumbnailsElement.ClearElement();
            if (DocumentBookmarkElement != null)
                DocumentBookmarkElement.ClearElement();
        }
        #endregion
    }
}
