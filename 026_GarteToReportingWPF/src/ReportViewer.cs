/*
 * Hosts a templated WPF report viewer that shows the document produced by an IReportSource. It
 * connects named template parts (toolbar buttons, search box, zoom slider, page box, bookmark and
 * thumbnail panes) to a set of command objects, and copies view state back into those parts. The
 * source's events drive the flow: rendering start switches the document manager into render mode,
 * completion disposes and rebuilds the DocumentManager and displays the document, and errors or
 * cancellation switch to error or no-report states. A ViewManager holds the current view model,
 * active tool, navigation history and the DocumentManager, which loads pages, searches, exports
 * and prints. UpdateControls, also reached through IView.UpdateView, re-evaluates the toolbar
 * after each change; the public API methods check the same Can* predicates that enable the buttons
 * before they act.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using GarteTo.Framework.Licensing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.WPF.Commands;
using GarteTo.Reporting.WPF.Controls;
using GarteTo.Reporting.WPF.Export;
using GarteTo.Reporting.WPF.Localization;
using GarteTo.Reporting.WPF.Managing;
using GarteTo.Reporting.WPF.Model;
using GarteTo.Reporting.WPF.Presentation;
using GarteTo.Reporting.WPF.Presentation.Tools;
using GarteTo.Reporting.WPF.Printing;
using GarteTo.Reporting.WPF.Utils;
using Brush = System.Windows.Media.Brush;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace GarteTo.Reporting.WPF
{
    // Lists the named elements a control template may supply. OnApplyTemplate looks each one up by
    // these constant names and null-checks the result, so a template may leave a part out and the
    // matching feature simply does not appear. The LicenseProvider attribute further down names
    // the provider class that LicenseManager.Validate consults in ValidateLicense.
    [TemplatePart(Name = PageWidthZoomButtonName, Type = typeof (ToggleButton))]
    [TemplatePart(Name = ForwardButtonName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = MultiPageViewButtonName, Type = typeof (ToggleButton))]
    [TemplatePart(Name = SinglePageViewButtonName, Type = typeof (ToggleButton))]
    [TemplatePart(Name = PanToolButtonName, Type = typeof (ToggleButton))]
    [TemplatePart(Name = DynamicZoomToolButtonName, Type = typeof (ToggleButton))]
    [TemplatePart(Name = ZoomInToolButtonName, Type = typeof (ToggleButton))]
    [TemplatePart(Name = ZoomOutToolButtonName, Type = typeof (ToggleButton))]
    [TemplatePart(Name = WholePageZoomButtonName, Type = typeof (ToggleButton))]
    [TemplatePart(Name = Zoom100ButtonName, Type = typeof (ToggleButton))]
    [TemplatePart(Name = SearchTextBoxName, Type = typeof (TextBox))]
    [TemplatePart(Name = SearchNextButtonName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = SearchPrevButtonName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = DecreaseZoomButtonName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = ZoomSliderName, Type = typeof (ToolSlider))]
    [TemplatePart(Name = IncreaseZoomButtonName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = PdfExportButtonName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = XpsExportButtonName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = RtfExportButtonName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = GoToFirstPageButtonName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = GoToPrevPageButtonName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = CurrentPageTextBoxName, Type = typeof (TextBox))]
    [TemplatePart(Name = PageCountTextBlockName, Type = typeof (TextBlock))]
    [TemplatePart(Name = GoToNextPageButtonName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = GoToLastPageButtonName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = ExcelExportButtonName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = HtmlExportButtonName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = CurrentZoomLabelName, Type = typeof (TextBlock))]
    [TemplatePart(Name = SearchButtonName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = PrintButtonName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = SearchNotFoundBalloonName, Type = typeof (ToolBalloon))]
    [TemplatePart(Name = RefreshButtonElementName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = XlsxExportButtonName, Type = typeof (ButtonBase))]
    [LicenseProvider(typeof (Licensing.ReportLicenseProvider))]
    [LicenseOption("RSS.WPF")]
    [TemplatePart(Name = RegionZoomToolButtonName, Type = typeof (ToggleButton))]
    [TemplatePart(Name = BackwardButtonName, Type = typeof (ButtonBase))]
    [TemplatePart(Name = ContinuedPageViewButtonName, Type = typeof (ToggleButton))]
    [TemplatePart(Name = DocumentPresenterName, Type = typeof (Presentation.DocumentPresenter))]
    public class ReportViewer : Control, IMouseWheelListener, IView, IReportViewer,
        IPrintDialogStyleHolder, IPerformanceSettings, IDisposable
    {
        // Template part names passed to GetTemplateChild. Each must equal an x:Name in the control
        // template. If one differs, the field stays null and its button or box is skipped in every
        // null-checked block below.
        private const string PanToolButtonName = "PanToolButton";
        private const string ZoomInToolButtonName = "ZoomInToolButton";
        private const string ZoomOutToolButtonName = "ZoomOutToolButton";
        private const string RegionZoomToolButtonName = "RegionZoomToolButton";
        private const string DynamicZoomToolButtonName = "DynamicZoomToolButton";
        private const string BackwardButtonName = "BackwardButton";
        private const string ForwardButtonName = "ForwardButton";
        // Names the presenter that supplies the content and adorner canvases exposed through
        // IView.ContentLayer and IView.AdornersLayer.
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

        // The export part fields are typed ToolButton, so an element with one of these names that
        // is only a plain ButtonBase fails the "as" cast and is treated as missing.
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
        private const string HtmlExportButtonName = "HtmlExportButton";
        private const string CurrentZoomLabelName = "CurrentZoomLabel";
        private const string SearchButtonName = "SearchButton";
        private const string ExportDialogName = "ExportDialog";
        private const string PrintButtonName = "PrintButton";

        private const string SearchNotFoundBalloonName = "SearchNotFoundBalloon";

        // These navigation-pane names are looked up in ApplyNavigationPanelElements even though
        // they have no TemplatePart attribute above.
        private const string NavigationPanelName = "NavigationPanel";
        private const string ThumbnailsNavigationButtonName = "ThumbnailsNavigationButton";
        private const string BookmarkNavigationButtonName = "BookmarkNavigationButton";
        private const string DocumentElementColumnName = "DocumentElementColumn";
        private const string NavigationDocumentSpliterName = "NavigationDocumentSpliter";
        private const string DocumentBookmarkElementName = "DocumentBookmarkElement";
        private const string DocumentThumbnailsElementName = "DocumentThumbnailsElement";
        // The part name "RefreshButton" also serves as the localization key for the refresh button
        // tooltip in ApplyTemplateRefreshElement.
        private const string RefreshButtonElementName = "RefreshButton";
        private const string XlsxExportButtonName = "XlsxExportButton";

        // Plain-field copies of the performance dependency properties. The IPerformanceSettings
        // getters return these fields, so reading them does not go through
        // DependencyObject.GetValue and its dispatcher access check. Property-changed callbacks
        // keep them current, and InitDefaultPerformanceSettings seeds them in the constructor.
        private bool _limitPageBuffer = true;
        private int _pageBufferLengthBefore = 4;
        private int _pageBufferLengthAfter = 4;
        private bool zoomSliderRememberedPosition;
        // Set while UpdateControls moves the zoom slider from code, so zoomSlider_ValueChanged
        // does not feed that programmatic value back into ChangeZoom and start a loop.
        private bool zoomSliderSuspended;
        // Created once, on the first Loaded event, for the visual root that contains this control.
        private Managing.MouseWheelManager mouseWheelManager;
        private Managing.ViewManager viewManager;
        private int _imageResolution;
        // Thumbnail size converted to integer pixels; fractional WPF sizes are truncated, so 80.9
        // by 100.2 becomes 80 by 100.
        private System.Drawing.Size _thumbnailSize;

        // The license is static, so one validation result is shared by every ReportViewer in the
        // process; syncLicense guards its first assignment.
        private static GarteToLicense license = null;
        private static object syncLicense = new object();
        // Assigning a new source unhooks the old source's events, hooks the new one's, and
        // displays its document at once if the source already holds one.
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source",
                                                                                               typeof (IReportSource),
                                                                                               typeof (ReportViewer),
                                                                                               new UIPropertyMetadata(
                                                                                                   null, OnSourceChanged));

        // Gap and margin both default to 5 device-independent units.
        public static readonly DependencyProperty PageGapProperty = DependencyProperty.Register("PageGap", typeof (double),
                                                                                                typeof (ReportViewer),
                                                                                                new PropertyMetadata(5d));

        public static readonly DependencyProperty PageMarginProperty = DependencyProperty.Register("PageMargin",
                                                                                                   typeof (double),
                                                                                                   typeof (ReportViewer),
                                                                                                   new PropertyMetadata(
                                                                                                       5d));

        // Defaults to true; OnLimitPageBufferChanged copies each new value into _limitPageBuffer.
        public static readonly DependencyProperty LimitPageBufferProperty = DependencyProperty.Register("LimitPageBuffer",
                                                                                                        typeof (bool),
                                                                                                        typeof (
                                                                                                            ReportViewer),
                                                                                                        new PropertyMetadata
                                                                                                            (true,
                                                                                                             OnLimitPageBufferChanged));

        // Both buffer lengths default to 4. Their callbacks update the matching cached fields,
        // which the IPerformanceSettings getters return.
        public static readonly DependencyProperty PageBufferLengthBeforeProperty =
            DependencyProperty.Register("PageBufferLengthBefore", typeof (int),
                                        typeof (ReportViewer), new PropertyMetadata(4, OnPageBufferLengthBeforeChanged));

        public static readonly DependencyProperty PageBufferLengthAfterProperty =
            DependencyProperty.Register("PageBufferLengthAfter", typeof (int),
                                        typeof (ReportViewer), new PropertyMetadata(4, OnPageBufferLengthAfterChanged));

        // Defaults to 300. OnImagesResolutionChanged mirrors the value into _imageResolution for
        // IPerformanceSettings.GetImagesResolution.
        public static readonly DependencyProperty ImagesResolutionProperty = DependencyProperty.Register(
            "ImagesResolution", typeof (int), typeof (ReportViewer),
            new UIPropertyMetadata(300, OnImagesResolutionChanged));

        // Defaults to 80 by 100. Besides the cached _thumbnailSize, its width sets the navigation
        // column's minimum in LoadPageThumbnails: 80 + 56 = 136.
        public static readonly DependencyProperty ThumbnailsSizeProperty = DependencyProperty.Register(
            "ThumbnailsSize", typeof (Size), typeof (ReportViewer),
            new UIPropertyMetadata(new Size(80, 100), OnThumbnailsSizeChanged));

        // Read in ApplyTemplateViewOptions, which runs only from OnApplyTemplate. A null value is
        // replaced there by a new ViewOptions, so the defaults of that class decide which toolbar
        // parts show.
        public static readonly DependencyProperty ViewOptionsProperty = DependencyProperty.Register("ViewOptions",
                                                                                                    typeof (ViewOptions),
                                                                                                    typeof (ReportViewer),
                                                                                                    new PropertyMetadata(
                                                                                                        null));

        // Multiplier applied to the raw wheel delta before it reaches the active tool. With the
        // default 40, a delta of 120 becomes 4800.
        public static readonly DependencyProperty MouseWheelSpeedProperty = DependencyProperty.Register("MouseWheelSpeed",
                                                                                                        typeof (double),
                                                                                                        typeof (
                                                                                                            ReportViewer),
                                                                                                        new PropertyMetadata
                                                                                                            (40d));

        // Defaults to 0.2 seconds.
        public static readonly DependencyProperty AnimationDurationProperty = DependencyProperty.Register(
            "AnimationDuration", typeof (Duration), typeof (ReportViewer),
            new PropertyMetadata(new Duration(TimeSpan.FromSeconds(0.2))));

        public static readonly DependencyProperty LoadingStateStyleProperty = DependencyProperty.Register(
            "LoadingStateStyle", typeof (Style), typeof (ReportViewer), new PropertyMetadata(null));

        public static readonly DependencyProperty LoadingPageStyleProperty = DependencyProperty.Register("LoadingPageStyle",
                                                                                                         typeof (Style),
                                                                                                         typeof (
                                                                                                             ReportViewer
                                                                                                             ),
                                                                                                         new PropertyMetadata
                                                                                                             (null));

        public static readonly DependencyProperty PagePresenterStyleProperty = DependencyProperty.Register(
            "PagePresenterStyle", typeof (Style), typeof (ReportViewer), new PropertyMetadata(null));

        public static readonly DependencyProperty ErrorPresenterStyleProperty = DependencyProperty.Register(
            "ErrorPresenterStyle", typeof (Style), typeof (ReportViewer), new PropertyMetadata(null));

        public static readonly DependencyProperty NoReportStyleProperty = DependencyProperty.Register("NoReportStyle",
                                                                                                      typeof (Style),
                                                                                                      typeof (
                                                                                                          ReportViewer),
                                                                                                      new PropertyMetadata
                                                                                                          (null));

        public static readonly DependencyProperty SelectStyleProperty = DependencyProperty.Register("SelectStyle",
                                                                                                    typeof (Style),
                                                                                                    typeof (ReportViewer),
                                                                                                    new PropertyMetadata(
                                                                                                        null));

        public static readonly DependencyProperty RenderingStateStyleProperty = DependencyProperty.Register(
            "RenderingStateStyle", typeof (Style), typeof (ReportViewer), new PropertyMetadata(null));

        // PrintingDialogStyle and the two brushes below are exposed to the printing code through
        // the IPrintDialogStyleHolder service that the constructor registers.
        public static readonly DependencyProperty PrintingDialogStyleProperty = DependencyProperty.Register(
            "PrintingDialogStyle", typeof (Style), typeof (ReportViewer), new PropertyMetadata(null));

        public static readonly DependencyProperty PrintingDialogBorderBrushProperty = DependencyProperty.Register(
            "PrintingDialogBorderBrush", typeof (Brush), typeof (ReportViewer), new PropertyMetadata(null));

        public static readonly DependencyProperty PrintingDialogChromeBrushProperty = DependencyProperty.Register(
            "PrintingDialogChromeBrush", typeof (Brush), typeof (ReportViewer), new PropertyMetadata(null));

        // Both indents default to 0.1. Their CLR setters accept only values from 0 to 1.
        public static readonly DependencyProperty PrintingPageIndentWidthProperty = DependencyProperty.Register(
            "PrintingPageIndentWidth", typeof (double), typeof (ReportViewer), new PropertyMetadata(0.1));

        public static readonly DependencyProperty PrintingPageIndentHeightProperty = DependencyProperty.Register(
            "PrintingPageIndentHeight", typeof (double), typeof (ReportViewer), new PropertyMetadata(0.1));

        public static readonly DependencyProperty ToolBarBackgroundProperty = DependencyProperty.Register(
            "ToolBarBackground", typeof (Brush), typeof (ReportViewer), new PropertyMetadata(null));

        // Visibility values for the toolbar and status bar, meant to be bound from the control
        // template.
        public static readonly DependencyProperty ToolBarVisibleProperty = DependencyProperty.Register("ToolBarVisible",
                                                                                                       typeof (
                                                                                                           Visibility),
                                                                                                       typeof (
                                                                                                           ReportViewer),
                                                                                                       new PropertyMetadata
                                                                                                           (
                                                                                                           Visibility.
                                                                                                               Visible));

        public static readonly DependencyProperty StatusBarVisibleProperty = DependencyProperty.Register(
            "StatusBarVisible", typeof (Visibility),
            typeof (ReportViewer), new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty ToolBarForegroundProperty = DependencyProperty.Register(
            "ToolBarForeground", typeof (Brush), typeof (ReportViewer), new PropertyMetadata(null));

        public static readonly DependencyProperty PanToolCursorTemplateProperty = DependencyProperty.Register(
            "PanToolCursorTemplate", typeof (ControlTemplate), typeof (ReportViewer), new PropertyMetadata(null));

        public static readonly DependencyProperty NavigationPanelBackgroundProperty = DependencyProperty.Register(
            "NavigationPanelBackground", typeof (Brush), typeof (ReportViewer), new PropertyMetadata(null));

        public static readonly DependencyProperty IsActiveNavigationPanelProperty = DependencyProperty.Register(
            "IsActiveNavigationPanel", typeof (bool), typeof (ReportViewer), new PropertyMetadata(null));

        // OnVisibilityNavigationPanel sets NavigationPanelWidth to 0 when this becomes Collapsed,
        // and to 36 for any other value.
        public static readonly DependencyProperty VisibilityNavigationPanelProperty = DependencyProperty.Register(
            "VisibilityNavigationPanel", typeof (Visibility), typeof (ReportViewer),
            new PropertyMetadata(Visibility.Visible, OnVisibilityNavigationPanel));

        public static readonly DependencyProperty NavigationPanelWidthProperty = DependencyProperty.Register(
            "NavigationPanelWidth", typeof (double), typeof (ReportViewer), new PropertyMetadata(null));

        public static readonly DependencyProperty DocumentElementBackgroundProperty = DependencyProperty.Register(
            "DocumentElementBackground", typeof (Brush), typeof (ReportViewer), new PropertyMetadata(null));

        public static readonly DependencyProperty BookmarkVisibilityProperty = DependencyProperty.Register(
            "BookmarkVisibility", typeof (Visibility), typeof (ReportViewer), new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty ThumbnailsVisibilityProperty = DependencyProperty.Register(
            "ThumbnailsVisibility", typeof (Visibility), typeof (ReportViewer),
            new PropertyMetadata(Visibility.Visible));

        // LoadPageThumbnails sets this to the thumbnail width plus 56, and ShowBookmarkElement and
        // ShowThumbnailsElement apply it as the navigation column's MinWidth.
        public static readonly DependencyProperty DocumentColumnMinWidthProperty = DependencyProperty.Register(
            "DocumentColumnMinWidth", typeof (double), typeof (ReportViewer), new PropertyMetadata(null));

        public static readonly DependencyProperty ExcelOptionsDialogStyleProperty = DependencyProperty.Register(
            "ExcelOptionsDialogStyle", typeof (Style), typeof (ReportViewer), new PropertyMetadata(null));

        public static readonly DependencyProperty PDFOptionsDialogStyleProperty = DependencyProperty.Register(
            "PDFOptionsDialogStyle", typeof (Style), typeof (ReportViewer), new PropertyMetadata(null));

        public static readonly DependencyProperty XlsxOptionsDialogStyleProperty = DependencyProperty.Register(
            "XlsxOptionsDialogStyle", typeof (Style), typeof (ReportViewer), new PropertyMetadata(null));

        // Defaults to 1 (page numbers are 1-based). CurrentPageChangedCallback forwards each
        // change to UpdatePageNumber, which either navigates or resynchronises the toolbar.
        public static readonly DependencyProperty CurrentPageNumberProperty = DependencyProperty.Register(
            "CurrentPageNumber", typeof (int), typeof (ReportViewer),
            new PropertyMetadata(1, CurrentPageChangedCallback));

        // Zoom as a scale factor, where 1 means 100 percent. Its callback calls SetZoom in Scale
        // mode, so setting it from code changes the view's zoom.
        public static readonly DependencyProperty ZoomValueProperty = DependencyProperty.Register("ZoomValue",
                                                                                                  typeof (double),
                                                                                                  typeof (ReportViewer),
                                                                                                  new PropertyMetadata(
                                                                                                      1D,
                                                                                                      ZoomValueChangedCallback));

        // Read-only to outside callers. PageCount's internal setter writes through this key from
        // docManager_DocumentLoaded.
        internal static readonly DependencyPropertyKey PageCountKey =
            DependencyProperty.RegisterReadOnly("PageCount", typeof (int), typeof (ReportViewer),
                                                new PropertyMetadata(0));

        public static readonly DependencyProperty PageCountProperty = PageCountKey.DependencyProperty;

        // Exposed read-only. InitializeCommands stores a fresh ReportViewerCommands for each
        // viewer through this key, so the commands' delegates point at that viewer's handlers.
        internal static readonly DependencyPropertyKey CommandsKey =
            DependencyProperty.RegisterReadOnly("Commands", typeof (ReportViewerCommands), typeof (ReportViewer),
                                                new PropertyMetadata(new ReportViewerCommands()));

        public static readonly DependencyProperty CommandsProperty = CommandsKey.DependencyProperty;

        // Mirrors the tool held by ViewManager. Writes pass through ActiveToolPropertyCoerce, and
        // ActiveToolPropertyChanged installs the matching tool.
        public static readonly DependencyProperty ActiveToolProperty =
            DependencyProperty.Register("ActiveTool",
                                        typeof (ReportViewerTool),
                                        typeof (ReportViewer),
                                        new UIPropertyMetadata(ReportViewerTool.None, ActiveToolPropertyChanged,
                                                               ActiveToolPropertyCoerce));

        // While true, CorrectOnActiveToolProperty returns the requested value unchanged.
        // UpdateActiveTool sets it so the property can follow ViewManager.Tool, including the None
        // value that coercion would otherwise refuse.
        private bool _disableActiveToolCheck;

        // One busy flag per export format. DocumentManager_ExportStarted sets a flag and
        // DocumentManager_ExportCompleted clears it, and the CanExportTo* predicates return false
        // while the flag for their format is set.
        public static readonly DependencyProperty ProcessingExportPdfProperty = DependencyProperty.Register(
            "ProcessingExportPdf",
            typeof (bool),
            typeof (ReportViewer),
            new PropertyMetadata {DefaultValue = false});

        public static readonly DependencyProperty ProcessingExportXpsProperty = DependencyProperty.Register(
            "ProcessingExportXps",
            typeof (bool),
            typeof (ReportViewer),
            new PropertyMetadata {DefaultValue = false});

        public static readonly DependencyProperty ProcessingExportRtfProperty = DependencyProperty.Register(
            "ProcessingExportRtf",
            typeof (bool),
            typeof (ReportViewer),
            new PropertyMetadata {DefaultValue = false});

        public static readonly DependencyProperty ProcessingExportXlsxProperty = DependencyProperty.Register(
            "ProcessingExportXlsx",
            typeof (bool),
            typeof (ReportViewer),
            new PropertyMetadata {DefaultValue = false});

        public static readonly DependencyProperty ProcessingExportExcelProperty = DependencyProperty.Register(
            "ProcessingExportExcel",
            typeof (bool),
            typeof (ReportViewer),
            new PropertyMetadata {DefaultValue = false});

        public static readonly DependencyProperty ProcessingExportHtmlProperty = DependencyProperty.Register(
            "ProcessingExportHtml",
            typeof (bool),
            typeof (ReportViewer),
            new PropertyMetadata {DefaultValue = false});

        // Last width of the bookmark or thumbnail column. It starts at 200 pixels, is saved when
        // the pane hides or the splitter is released, and is restored when a pane is shown.
        private GridLength saveColumnWidth = new GridLength(200);

        // Template parts found in OnApplyTemplate. Each stays null when the template lacks it, so
        // every use below is guarded by a null check.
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
        private ToolButton xlsxExportButton;
        private ToolButton htmlExportButton;
        private TextBlock currentZoomLabel;
        private ButtonBase searchButton;
        private ToolButton printButton;
        private ToolBalloon searchNotFoundBalloon;

        // Navigation-pane parts. The two toggle buttons are looked up only when NavigationPanel
        // itself is found.
        private StackPanel NavigationPanel;
        private ToggleImageButton ThumbnailsNavigationButton;
        private ToggleImageButton BookmarkNavigationButton;
        private ColumnDefinition DocumentElementColumn;
        private GridSplitter NavigationDocumentSpliter;
        private DocumentBookmark DocumentBookmarkElement;
        private DocumentThumbnails DocumentThumbnailsElement;
        private ToolButton RefreshButton;

        // The steps run in this order because the later ones depend on the earlier ones: the
        // cached performance fields must exist before anything reads IPerformanceSettings, the
        // ViewManager must exist before ResetDocumentManager stores a DocumentManager in it, and
        // the LocalizationManager must be set before OnApplyTemplate binds tooltips and
        // watermarks.
        public ReportViewer()
        {
            // Runs before any other setup. A LicenseException raised during validation is
            // swallowed inside ValidateLicense, so construction continues without a license and
            // IsTrialLicence then reports true.
            this.ValidateLicense();
            // Dependency property callbacks run only when a value changes, so the cached fields
            // are copied from the registered defaults here; otherwise they would keep their field
            // initialisers.
            this.InitDefaultPerformanceSettings();

            // Tells WPF to apply the theme style keyed by ReportViewer, which supplies the control
            // template with the named parts.
            DefaultStyleKey = typeof (ReportViewer);
            Loaded += ReportViewer_Loaded;
            viewManager = new ViewManager(this);
            viewManager.View = this;
            // Registers this control under both interfaces so code holding only the ViewManager
            // can raise viewer events and read the print dialog styling.
            viewManager.AddService(typeof (IReportViewer), this);
            viewManager.AddService(typeof (IPrintDialogStyleHolder), this);
            viewManager.LocalizationManager = new LocalizationManager();

            // Key events go to whatever tool ViewManager currently holds, such as pan or zoom.
            KeyDown += ReportViewer_KeyDown;
            KeyUp += ReportViewer_KeyUp;
            InitializeCommands();
            // Creates the first DocumentManager so DocumentManager is not null before any source
            // is assigned.
            ResetDocumentManager();
        }

        // Reads each dependency property once through its getter and stores the value in the plain
        // field that the IPerformanceSettings getters return.
        private void InitDefaultPerformanceSettings()
        {
            // Truncates the WPF size to integer pixels, so the default 80 by 100 stays 80 by 100.
            _thumbnailSize = new System.Drawing.Size((int) ThumbnailsSize.Width, (int) ThumbnailsSize.Height);
            _imageResolution = ImagesResolution;
            _limitPageBuffer = LimitPageBuffer;
            _pageBufferLengthAfter = PageBufferLengthAfter;
            _pageBufferLengthBefore = PageBufferLengthBefore;
        }

        // Pairs each command with an execute delegate and a can-execute predicate. The toolbar
        // click handlers and external bindings go through these commands, so a button and its
        // command share one enable rule.
        private void InitializeCommands()
        {
            // Replaces the registered default with a new instance for this viewer, so the
            // assignments below do not reach the object held in the property metadata.
            SetValue(CommandsKey, new ReportViewerCommands());
            Commands.RenderDocumentCommand = new ReportViewerCommand<object>(RenderDocument, () => true);
            Commands.ClearViewAreaCommand = new ReportViewerCommand<object>(OnClearViewArea, () => true);
            Commands.DecreaseZoomCommand = new ReportViewerCommand<object>(OnDecreaseZoom, CanDecreaseZoom);
            Commands.IncreaseZoomCommand = new ReportViewerCommand<object>(OnIncreaseZoom, CanIncreaseZoom);
            Commands.SetContinuedPageModeCommand = new ReportViewerCommand<object>(OnSetContinuedPageView,
                                                                           CanSetContinuedPageView);
            Commands.SetSinglePageModeCommand = new ReportViewerCommand<object>(OnSetSinglePageView, CanSetSinglePageView);
            Commands.GoToLastPageCommand = new ReportViewerCommand<object>(OnGoToLastPage, CanGoToLastPage);
            Commands.GoToNextPageCommand = new ReportViewerCommand<object>(OnGoToNextPage, CanGoToNextPage);
            Commands.GoToPreviousPageCommand = new ReportViewerCommand<object>(OnGoToPreviousPage, CanGoToPreviousPage);
            Commands.GoToFirstPageCommand = new ReportViewerCommand<object>(OnGoToFirstPage, CanGoToFirstPage);
            Commands.SetZoomToRegionToolCommand = new ReportViewerCommand<object>(OnSetZoomToRegionTool,
                                                                          CanSetZoomToRegionTool);
            Commands.SetDynamicZoomToolCommand = new ReportViewerCommand<object>(OnSetDynamicZoomTool, CanSetDynamicZoomTool);
            Commands.SetZoomInToolCommand = new ReportViewerCommand<object>(OnSetZoomInTool, CanSetZoomInTool);
            Commands.SetZoomOutToolCommand = new ReportViewerCommand<object>(OnSetZoomOutTool, CanSetZoomOutTool);
            Commands.SetPanToolCommand = new ReportViewerCommand<object>(OnSetPanTool, CanSetPanTool);
            Commands.PageWidthZoomCommand = new ReportViewerCommand<object>(OnPageWidthZoom, CanPageWidthZoom);
            Commands.WholePageZoomCommand = new ReportViewerCommand<object>(OnWholePageZoom, CanWholePageZoom);
            Commands.PageZoom100Command = new ReportViewerCommand<object>(OnPageZoom100, CanPageZoom100);
            Commands.HistoryForwardCommand = new ReportViewerCommand<object>(OnHistoryForward, CanHistoryForward);
            Commands.HistoryBackwardCommand = new ReportViewerCommand<object>(OnHistoryBackward, CanHistoryBackward);
            Commands.PrintCommand = new ReportViewerCommand<object>(OnPrint, CanPrint);
            Commands.RefreshDocumentCommand = new ReportViewerCommand<object>(RenderDocument, CanRefreshDocument);
            // Export commands carry a bool parameter with false as the default value passed to the
            // ReportViewerCommand constructor. In the PDF, XLSX and Excel handlers, false means an
            // options dialog is shown before exporting.
            Commands.ExportToExcelCommand = new ReportViewerCommand<bool>(OnExportToExcel, CanExportToExcel, false);
            Commands.ExportToXlsxCommand = new ReportViewerCommand<bool>(OnExportToXlsx, CanExportToXlsx, false);
            Commands.ExportToHtmlCommand = new ReportViewerCommand<bool>(OnExportToHtml, CanExportToHtml, false);
            Commands.ExportToPdfCommand = new ReportViewerCommand<bool>(OnExportToPdf, CanExportToPdf, false);
            Commands.ExportToRtfCommand = new ReportViewerCommand<bool>(OnExportToRtf, CanExportToRtf, false);
            Commands.ExportToXpsCommand = new ReportViewerCommand<bool>(OnExportToXps, CanExportToXps, false);
            // Search commands take the search text as a string parameter. The click handlers below
            // pass the search box text.
            Commands.FindTextCommand = new ReportViewerCommand<string>(Search, CanSearchText, string.Empty);
            Commands.FindNextTextCommand = new ReportViewerCommand<string>(SearchNext, CanSearchNextText, string.Empty);
            Commands.FindPreviousTextCommand = new ReportViewerCommand<string>(SearchPrevious, CanSearchPreviousText,
                                                                               string.Empty);
        }

        // Reports trial mode when no license object was obtained, when the license is marked
        // trial, or when it has expired for ReportViewer.
        [GarteTo.Framework.ExcludeDocumentation]
        [Browsable(false)]
        internal static bool IsTrialLicence
        {
            get { return ((license == null) || (license.IsTrial || license.IsExpire(typeof (ReportViewer))));}
        }

        // Uses double-checked locking: the unlocked null check avoids locking once a license
        // exists, and the second check inside the lock stops two threads from both calling
        // LicenseManager.Validate. The thread that creates the license skips the second validation
        // step below.
        private void ValidateLicense(Type type)
        {
            // Stays true when a license already existed, including the case where another thread
            // stored one between the two null checks, so that existing license is re-validated for
            // ReportViewer.
            var validateExisting = true;
            if (license == null)
            {
                lock (syncLicense)
                {
                    if (license == null)
                    {
                        try
                        {
                            // Cleared before the call, so even when Validate throws, this thread
                            // does not go on to validate a null license.
                            validateExisting = false;
                            // A LicenseException here leaves license null, so the next viewer
                            // created retries validation.
                            license =
                                (GarteToLicense) LicenseManager.Validate(type, this);
                        }
                        catch (LicenseException)
                        { }
                    }
                }
            }

            if (validateExisting)
            {
                // Checks the shared license against this type. A LicenseException thrown here
                // reaches the caller; the parameterless overload below catches it.
                GarteToLicenseProvider.ValidateLicense((GarteToLicense) license, typeof (ReportViewer));
            }
        }

        // Entry point used by the constructor. It swallows LicenseException from either validation
        // step, so a missing or rejected license never stops the control from being created.
        private void ValidateLicense()
        {
            try
            {
                ValidateLicense(typeof(ReportViewer));
            }
            catch (LicenseException)
            {
            }
        }

        // Always read through ViewManager, because ResetDocumentManager replaces the instance
        // stored there. Caching it in a field would leave a disposed manager behind.
        private DocumentManager DocumentManager
        {
            get { return ViewManager.DocumentManager; }
        }

        internal ViewManager ViewManager
        {
            get { return viewManager; }
        }

        // Returns null when the template has no search box. Setting a value without a search box
        // is ignored.
        public string SearchText
        {
            get
            {
                if (searchTextBox != null)
                {
                    return searchTextBox.Text;
                }
                return null;
            }
            set
            {
                if (searchTextBox != null)
                {
                    searchTextBox.Text = value;
                }
            }
        }

        public IReportSource Source
        {
            get { return (IReportSource) GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        // Static dependency property callback that forwards to the instance method with both
        // values cast to IReportSource.
        private static void OnSourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as ReportViewer).SourceChanged(e.OldValue as IReportSource, e.NewValue as IReportSource);
        }

        // Unsubscribes from the old source before subscribing to the new one, so a replaced source
        // cannot keep calling into this viewer. The optional interfaces add rendering-start and
        // progress notifications only for sources that implement them.
        private void SourceChanged(IReportSource oldValue, IReportSource newValue)
        {
            if (oldValue != null)
            {
                oldValue.RenderCompleted -= Source_RenderCompleted;
                oldValue.RenderingError -= SourceRenderingError;
                oldValue.RenderCanceled -= Source_RenderCanceled;
                // RenderingStarted exists only on sources that implement INotifyRenderingStarted.
                // Other sources never move the manager into render mode through this path.
                if (oldValue is INotifyRenderingStarted)
                {
                    (oldValue as INotifyRenderingStarted).RenderingStarted -= ReportViewer_RenderingStarted;
                }
                // Progress reporting exists only on IManagedReportSource, the same interface that
                // makes rendering cancellable.
                if (oldValue is IManagedReportSource)
                {
                    (oldValue as IManagedReportSource).ProgressChanged -= ReportViewer_ProgressChanged;

                }
            }
            if (newValue != null)
            {
                newValue.RenderCompleted += Source_RenderCompleted;
                newValue.RenderingError += SourceRenderingError;
                newValue.RenderCanceled += Source_RenderCanceled;

                if (newValue is INotifyRenderingStarted)
                {
                    (newValue as INotifyRenderingStarted).RenderingStarted += ReportViewer_RenderingStarted;
                }
                if (newValue is IManagedReportSource)
                {
                    (newValue as IManagedReportSource).ProgressChanged += ReportViewer_ProgressChanged;

                }

            }

            // A source that already holds a rendered document is shown at once. A source without
            // one is shown later, when its RenderCompleted event fires.
            if (newValue != null && newValue.Document != null)
            {
                DisplayDocument();
            }
        }

        // The event may arrive on a worker thread, so the switch to no-report mode is queued on
        // the control's dispatcher and not run inline.
        private void Source_RenderCanceled(object sender, EventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(() => this.DocumentManager.SwitchToNoReportMode()));
        }

        // Relays the state and sub-state strings of a progress event to UpdateProgress.
        private void ReportViewer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.UpdateProgress(e.State, e.SubState);
        }

        // Queues the update on the UI thread. The null checks run at execution time, because the
        // view manager's model may be replaced before the queued action runs.
        private void UpdateProgress(string state, string subState)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
                                                       {
                                                           if ((this.ViewManager != null) &&
                                                               (this.ViewManager.ViewModel != null))
                                                           {
                                                               this.ViewManager.ViewModel.UpdateProgress(state,
                                                                                                         subState);
                                                           }
                                                       }));
        }

        // Runs the switch to render mode inline when already on the UI thread. Otherwise it blocks
        // the rendering thread with Dispatcher.Invoke until the switch is done, so rendering does
        // not run ahead of the mode change.
        private void ReportViewer_RenderingStarted(object sender, EventArgs e)
        {
            if (Dispatcher != Dispatcher.CurrentDispatcher)
            {
                Dispatcher.Invoke(new Action(()=>ViewManager.DocumentManager.SwitchToRenderMode()));
            }
            else
            {
                ViewManager.DocumentManager.SwitchToRenderMode();
            }
        }

        // Marks the error handled for the source, then blocks on the UI thread while the
        // DocumentManager turns the exception into its error display.
        private void SourceRenderingError(object sender, RenderingErrorEventArgs e)
        {
            e.Handled = true;
            Dispatcher.Invoke(new Action(()=>
                                             {
                                                 // Recreates the manager when none is present, so
                                                 // HandleError always has a target.
                                                 if (DocumentManager==null) ResetDocumentManager();
                                                 DocumentManager.HandleError(e.Exception);
                                             }));
        }

        public double PageGap
        {
            get { return (double) GetValue(PageGapProperty); }
            set { SetValue(PageGapProperty, value); }
        }

        public double PageMargin
        {
            get { return (double) GetValue(PageMarginProperty); }
            set { SetValue(PageMarginProperty, value); }
        }

        // The CLR wrapper goes through GetValue and SetValue. The performance code reads
        // _limitPageBuffer through IPerformanceSettings instead.
        public bool LimitPageBuffer
        {
            get { return (bool) GetValue(LimitPageBufferProperty); }
            set { SetValue(LimitPageBufferProperty, value); }
        }

        // Returns the cached field, not the dependency property, so the call does not depend on
        // being on the dispatcher thread.
        bool IPerformanceSettings.GetLimitPageBuffer()
        {
            return _limitPageBuffer;
        }

        public int PageBufferLengthBefore
        {
            get { return (int) GetValue(PageBufferLengthBeforeProperty); }
            set { SetValue(PageBufferLengthBeforeProperty, value); }
        }

        int IPerformanceSettings.GetPageBufferLengthAfter()
        {
            return _pageBufferLengthBefore;
        }

        public int PageBufferLengthAfter
        {
            get { return (int) GetValue(PageBufferLengthAfterProperty); }
            set { SetValue(PageBufferLengthAfterProperty, value); }
        }

        int IPerformanceSettings.GetPageBufferLengthBefore()
        {
            return _pageBufferLengthAfter;
        }

        // Copies the new value into the cached field read by IPerformanceSettings.
        private static void OnLimitPageBufferChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as ReportViewer)._limitPageBuffer = (bool) e.NewValue;
        }

        private static void OnPageBufferLengthBeforeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as ReportViewer)._pageBufferLengthBefore = (int) e.NewValue;
        }

        private static void OnPageBufferLengthAfterChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as ReportViewer)._pageBufferLengthAfter = (int) e.NewValue;
        }

        public int ImagesResolution
        {
            get { return (int) GetValue(ImagesResolutionProperty); }
            set { SetValue(ImagesResolutionProperty, value); }
        }

        // Keeps _imageResolution equal to the dependency property after each change.
        private static void OnImagesResolutionChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as ReportViewer)._imageResolution = (int) e.NewValue;
        }

        int IPerformanceSettings.GetImagesResolution()
        {
            return _imageResolution;
        }

        public Size ThumbnailsSize
        {
            get { return (System.Windows.Size) GetValue(ThumbnailsSizeProperty); }
            set { SetValue(ThumbnailsSizeProperty, value); }
        }

        // Converts the WPF Size to a System.Drawing.Size by truncation. For example, a new value
        // of 120.6 by 150.9 is cached as 120 by 150.
        private static void OnThumbnailsSizeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as ReportViewer)._thumbnailSize = new System.Drawing.Size((int) ((Size) e.NewValue).Width,
                                                                                     (int) ((Size) e.NewValue).Height);
        }

        System.Drawing.Size IPerformanceSettings.GetThumbnailsSize()
        {
            return _thumbnailSize;
        }

        public ViewOptions ViewOptions
        {
            get { return (ViewOptions) GetValue(ViewOptionsProperty); }
            set { SetValue(ViewOptionsProperty, value); }
        }


        public double MouseWheelSpeed
        {
            get { return (double) GetValue(MouseWheelSpeedProperty); }
            set { SetValue(MouseWheelSpeedProperty, value); }
        }

        public Duration AnimationDuration
        {
            get { return (Duration) GetValue(AnimationDurationProperty); }
            set { SetValue(AnimationDurationProperty, value); }
        }

        public Style LoadingStateStyle
        {
            get { return (Style) GetValue(LoadingStateStyleProperty); }
            set { SetValue(LoadingStateStyleProperty, value); }
        }

        public Style LoadingPageStyle
        {
            get { return (Style) GetValue(LoadingPageStyleProperty); }
            set { SetValue(LoadingPageStyleProperty, value); }
        }

        public Style PagePresenterStyle
        {
            get { return (Style) GetValue(PagePresenterStyleProperty); }
            set { SetValue(PagePresenterStyleProperty, value); }
        }

        public Style ErrorPresenterStyle
        {
            get { return (Style) GetValue(ErrorPresenterStyleProperty); }
            set { SetValue(ErrorPresenterStyleProperty, value); }
        }

        public Style NoReportStyle
        {
            get { return (Style) GetValue(NoReportStyleProperty); }
            set { SetValue(NoReportStyleProperty, value); }
        }

        public Style SelectStyle
        {
            get { return (Style) GetValue(SelectStyleProperty); }
            set { SetValue(SelectStyleProperty, value); }
        }

        public Style RenderingStateStyle
        {
            get { return (Style) GetValue(RenderingStateStyleProperty); }
            set { SetValue(RenderingStateStyleProperty, value); }
        }

        public Style PrintingDialogStyle
        {
            get { return (Style) GetValue(PrintingDialogStyleProperty); }
            set { SetValue(PrintingDialogStyleProperty, value); }
        }

        public Brush PrintingDialogBorderBrush
        {
            get { return (Brush) GetValue(PrintingDialogBorderBrushProperty); }
            set { SetValue(PrintingDialogBorderBrushProperty, value); }
        }

        public Brush PrintingDialogChromeBrush
        {
            get { return (Brush) GetValue(PrintingDialogChromeBrushProperty); }
            set { SetValue(PrintingDialogChromeBrushProperty, value); }
        }

        // Values outside 0 to 1 are silently ignored, so assigning 1.5 leaves the previous indent
        // in place. Bindings and styles that call SetValue directly bypass this check.
        public double PrintingPageIndentWidth
        {
            get { return (double) GetValue(PrintingPageIndentWidthProperty); }
            set
            {
                if ((value >= 0) && (value <= 1))
                {
                    SetValue(PrintingPageIndentWidthProperty, value);
                }
            }
        }

        public double PrintingPageIndentHeight
        {
            get { return (double) GetValue(PrintingPageIndentHeightProperty); }
            set
            {
                if ((value >= 0) && (value <= 1))
                {
                    SetValue(PrintingPageIndentHeightProperty, value);
                }
            }
        }

        public Brush ToolBarBackground
        {
            get { return (Brush) GetValue(ToolBarBackgroundProperty); }
            set { SetValue(ToolBarBackgroundProperty, value); }
        }

        public Visibility ToolBarVisible
        {
            get { return (Visibility) GetValue(ToolBarVisibleProperty); }
            set { SetValue(ToolBarVisibleProperty, value); }
        }

        public Visibility StatusBarVisible
        {
            get { return (Visibility) GetValue(StatusBarVisibleProperty); }
            set { SetValue(StatusBarVisibleProperty, value); }
        }

        public Brush ToolBarForeground
        {
            get { return (Brush) GetValue(ToolBarForegroundProperty); }
            set { SetValue(ToolBarForegroundProperty, value); }
        }

        public ControlTemplate PanToolCursorTemplate
        {
            get { return (ControlTemplate) GetValue(PanToolCursorTemplateProperty); }
            set { SetValue(PanToolCursorTemplateProperty, value); }
        }

        public Brush NavigationPanelBackground
        {
            get { return (Brush) GetValue(NavigationPanelBackgroundProperty); }
            set { SetValue(NavigationPanelBackgroundProperty, value); }
        }

        public bool IsActiveNavigationPanel
        {
            get { return (bool) GetValue(IsActiveNavigationPanelProperty); }
            set { SetValue(IsActiveNavigationPanelProperty, value); }
        }

        public Visibility VisibilityNavigationPanel
        {
            get { return (Visibility) GetValue(VisibilityNavigationPanelProperty); }
            set { SetValue(VisibilityNavigationPanelProperty, value); }
        }

        // Collapsed gives a panel width of 0. Visible and Hidden both give a width of 36.
        private static void OnVisibilityNavigationPanel(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            if ((Visibility) args.NewValue == Visibility.Collapsed)
            {
                var reportViewer = (ReportViewer) obj;
                reportViewer.NavigationPanelWidth = 0;
            }
            else
            {
                var reportViewer = (ReportViewer) obj;
                reportViewer.NavigationPanelWidth = 36;
            }
        }

        public double NavigationPanelWidth
        {
            get { return (double) GetValue(NavigationPanelWidthProperty); }
            set { SetValue(NavigationPanelWidthProperty, value); }
        }

        public Brush DocumentElementBackground
        {
            get { return (Brush) GetValue(DocumentElementBackgroundProperty); }
            set { SetValue(DocumentElementBackgroundProperty, value); }
        }

        public Visibility BookmarkVisibility
        {
            get { return (Visibility) GetValue(BookmarkVisibilityProperty); }
            set { SetValue(BookmarkVisibilityProperty, value); }
        }

        public Visibility ThumbnailsVisibility
        {
            get { return (Visibility) GetValue(ThumbnailsVisibilityProperty); }
            set { SetValue(ThumbnailsVisibilityProperty, value); }
        }

        public double DocumentColumnMinWidth
        {
            get { return (double) GetValue(DocumentColumnMinWidthProperty); }
            set { SetValue(DocumentColumnMinWidthProperty, value); }
        }

        public Style ExcelOptionsDialogStyle
        {
            get { return (Style) GetValue(ExcelOptionsDialogStyleProperty); }
            set { SetValue(ExcelOptionsDialogStyleProperty, value); }
        }

        public Style PDFOptionsDialogStyle
        {
            get { return (Style) GetValue(PDFOptionsDialogStyleProperty); }
            set { SetValue(PDFOptionsDialogStyleProperty, value); }
        }

        public Style XlsxOptionsDialogStyle
        {
            get { return (Style) GetValue(XlsxOptionsDialogStyleProperty); }
            set { SetValue(XlsxOptionsDialogStyleProperty, value); }
        }

        public ExcelExportOptions ExcelExportOption { get; set; }

        public ExcelOpenXMLExportOptions ExcelOpenXMLExportOptions { get; set; }

        public ExcelOpenXMLExportOtions ExcelOpenXMLExportOtion { get; set; }

        public PdfExportOptions PdfExportOption { get; set; }

        public int CurrentPageNumber
        {
            get { return (int) GetValue(CurrentPageNumberProperty); }
            set { SetValue(CurrentPageNumberProperty, value); }
        }

        // Property callback for page-number changes. UpdatePageNumber navigates when the number is
        // in range and differs from the view model's page; otherwise it calls UpdateControls to
        // restore the displayed value.
        private static void CurrentPageChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var reportViewer = (ReportViewer) d;
            reportViewer.UpdatePageNumber((int) e.NewValue);
        }

        public double ZoomValue
        {
            get { return (double) GetValue(ZoomValueProperty); }
            set { SetValue(ZoomValueProperty, value); }
        }

        // Turns a new zoom value into a Scale-mode zoom. If the value was already equal, WPF does
        // not raise this callback.
        private static void ZoomValueChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var reportViewer = (ReportViewer) d;
            reportViewer.SetZoom(ZoomMode.Scale, (double) e.NewValue);
        }

        public int PageCount
        {
            get { return (int) GetValue(PageCountProperty); }
            internal set { SetValue(PageCountKey, value); }
        }

        ///ReportViewerCommands
        public ReportViewerCommands Commands
        {
            // Returns the per-instance command set stored by InitializeCommands.
            get { return (ReportViewerCommands) GetValue(CommandsProperty); }
            internal set { SetValue(CommandsProperty, value); }
        }

        public ReportViewerTool ActiveTool
        {
            get { return (ReportViewerTool) GetValue(ActiveToolProperty); }
            set { SetValue(ActiveToolProperty, value); }
        }

        // Static change callback. It forwards to the instance so a tool object matching the new
        // enum value gets installed.
        private static void ActiveToolPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var viewer = sender as ReportViewer;
            if (viewer != null)
            {
                viewer.OnActiveToolPropertyChanged();
            }
        }

        // Coercion hook. CorrectOnActiveToolProperty may return the current tool in place of the
        // requested one.
        private static object ActiveToolPropertyCoerce(DependencyObject sender, object value)
        {
            var viewer = sender as ReportViewer;
            if (viewer != null)
            {
                return viewer.CorrectOnActiveToolProperty(value);
            }
            return value;
        }

        // Looks up each named part, attaches handlers and localized tooltips, and applies
        // ViewOptions visibility after all parts are found, since that step sets the visibility of
        // parts the earlier helpers fetched. UpdateControls runs last so the new parts start with
        // correct enabled and checked states.
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            documentView = GetTemplateChild(DocumentPresenterName) as DocumentPresenter;
            if (documentView != null)
            {
                // Hands the presenter the shared ViewManager so its layers draw the same view
                // model and tool the toolbar controls.
                documentView.ViewManager = ViewManager;
            }

            panToolButton = GetTemplateChild(PanToolButtonName) as ToggleButton;
            if (panToolButton != null)
            {
                // Tooltip text is bound to the localization manager by key, so the text follows
                // its language.
                LocalizeBindTooltip(panToolButton, "TooltipPan");
                panToolButton.Click += panToolButton_Click;
            }

            ApplyTemplateZoomElements();
            ApplyTemplateNavigationElements();
            ApplyTemplateViewModelChangeButtons();
            ApplyTemplateSearchElements();
            ApplyTemplateExportAndPrintElements();
            ApplyNavigationPanelElements();
            ApplyTemplateRefreshElement();
            // Runs after every Apply* helper has filled its fields. Moving it earlier would leave
            // later-found parts with their template visibility.
            ApplyTemplateViewOptions();

            // Sets enabled and checked states from the current document and view model. Without
            // it, freshly templated buttons keep their XAML defaults until the next view update.
            UpdateControls();
        }

        // Maps false to Collapsed rather than Hidden, so a hidden toolbar part also frees its
        // layout space.
        private Visibility ConvertBoolToVisibility(bool value)
        {
            if (value)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        // Shows or collapses toolbar parts according to ViewOptions flags, with several parts
        // sharing one flag. It runs only from OnApplyTemplate, so ViewOptions must be set before
        // the template is applied for the flags to take effect.
        private void ApplyTemplateViewOptions()
        {
            ViewOptions viewOptions = ViewOptions;
            // A null ViewOptions falls back to a new instance's defaults instead of hiding or
            // showing every part.
            if (viewOptions == null) { viewOptions = new ViewOptions(); }


            // One flag, PageModelNavigatorBrowsing, controls both the single-page and
            // continued-page buttons.
            if (continuedPageViewButton != null)
            {
                continuedPageViewButton.Visibility = ConvertBoolToVisibility(viewOptions.PageModelNavigatorBrowsing);
            }
            if (onePageViewButton != null)
            {
                onePageViewButton.Visibility = ConvertBoolToVisibility(viewOptions.PageModelNavigatorBrowsing);
            }


            if (excelExportButton != null)
            {
                excelExportButton.Visibility = ConvertBoolToVisibility(viewOptions.ExcelExportBrowsing);
            }
            if (xlsxExportButton != null)
            {
                xlsxExportButton.Visibility = ConvertBoolToVisibility(viewOptions.XlsxExportBrowsing);
            }
            if (pdfExportButton != null)
            {
                pdfExportButton.Visibility = ConvertBoolToVisibility(viewOptions.PDFExportBrowsing);
            }
            if (htmlExportButton != null)
            {
                htmlExportButton.Visibility = ConvertBoolToVisibility(viewOptions.HtmlExportBrowsing);
            }
            if (RefreshButton != null)
            {
                RefreshButton.Visibility = ConvertBoolToVisibility(viewOptions.RefreshButtonBrowsing);
            }
            if (rtfExportButton != null)
            {
                rtfExportButton.Visibility = ConvertBoolToVisibility(viewOptions.RTFExportBrowsing);
            }
            if (xpsExportButton != null)
            {
                xpsExportButton.Visibility = ConvertBoolToVisibility(viewOptions.XPSExportBrowsing);
            }
            if (printButton != null)
            {
                printButton.Visibility = ConvertBoolToVisibility(viewOptions.PrintElementBrowsing);
            }


            // HistoryNavigatorBrowsing controls both the backward and forward buttons.
            if (backwardButton != null)
            {
                backwardButton.Visibility = ConvertBoolToVisibility(viewOptions.HistoryNavigatorBrowsing);
            }
            if (forwardButton != null)
            {
                forwardButton.Visibility = ConvertBoolToVisibility(viewOptions.HistoryNavigatorBrowsing);
            }


            // PageNavigatorBrowsing covers the first, last, next and previous buttons, but not the
            // current-page box.
            if (goToFirstPageButton != null)
            {
                goToFirstPageButton.Visibility = ConvertBoolToVisibility(viewOptions.PageNavigatorBrowsing);
            }
            if (goToLastPageButton != null)
            {
                goToLastPageButton.Visibility = ConvertBoolToVisibility(viewOptions.PageNavigatorBrowsing);
            }
            if (goToNextPageButton != null)
            {
                goToNextPageButton.Visibility = ConvertBoolToVisibility(viewOptions.PageNavigatorBrowsing);
            }
            if (goToPrevPageButton != null)
            {
                goToPrevPageButton.Visibility = ConvertBoolToVisibility(viewOptions.PageNavigatorBrowsing);
            }

            // SearchElementsBrowsing covers the text box and its three buttons together.
            if (searchButton != null)
            {
                searchButton.Visibility = ConvertBoolToVisibility(viewOptions.SearchElementsBrowsing);
            }
            if (searchNextButton != null)
            {
                searchNextButton.Visibility = ConvertBoolToVisibility(viewOptions.SearchElementsBrowsing);
            }
            if (searchPrevButton != null)
            {
                searchPrevButton.Visibility = ConvertBoolToVisibility(viewOptions.SearchElementsBrowsing);
            }
            if (searchTextBox != null)
            {
                searchTextBox.Visibility = ConvertBoolToVisibility(viewOptions.SearchElementsBrowsing);
            }

            // ZoomElementsBrowsing covers the zoom tools, the step buttons and the slider. The
            // whole-page and page-width buttons have their own flags below.
            if (zoom100Button != null)
            {
                zoom100Button.Visibility = ConvertBoolToVisibility(viewOptions.ZoomElementsBrowsing);
            }
            if (zoomInToolButton != null)
            {
                zoomInToolButton.Visibility = ConvertBoolToVisibility(viewOptions.ZoomElementsBrowsing);
            }
            if (zoomOutToolButton != null)
            {
                zoomOutToolButton.Visibility = ConvertBoolToVisibility(viewOptions.ZoomElementsBrowsing);
            }
            if (regionZoomToolButton != null)
            {
                regionZoomToolButton.Visibility = ConvertBoolToVisibility(viewOptions.ZoomElementsBrowsing);
            }
            if (dynamicZoomToolButton != null)
            {
                dynamicZoomToolButton.Visibility = ConvertBoolToVisibility(viewOptions.ZoomElementsBrowsing);
            }
            if (increaseZoomButton != null)
            {
                increaseZoomButton.Visibility = ConvertBoolToVisibility(viewOptions.ZoomElementsBrowsing);
            }
            if (decreaseZoomButton != null)
            {
                decreaseZoomButton.Visibility = ConvertBoolToVisibility(viewOptions.ZoomElementsBrowsing);
            }
            if (zoomSlider != null)
            {
                zoomSlider.Visibility = ConvertBoolToVisibility(viewOptions.ZoomElementsBrowsing);
            }

            // NavigatePanelBrowsing hides the panel strip and both of its toggle buttons.
            if (NavigationPanel != null)
            {
                NavigationPanel.Visibility = ConvertBoolToVisibility(viewOptions.NavigatePanelBrowsing);
            }
            if (ThumbnailsNavigationButton != null)
            {
                ThumbnailsNavigationButton.Visibility = ConvertBoolToVisibility(viewOptions.NavigatePanelBrowsing);
            }
            if (BookmarkNavigationButton != null)
            {
                BookmarkNavigationButton.Visibility = ConvertBoolToVisibility(viewOptions.NavigatePanelBrowsing);
            }

            if (wholePageZoomButton != null)
            {
                wholePageZoomButton.Visibility = ConvertBoolToVisibility(viewOptions.WholePageModeButtonBrowing);
            }
            if (pageWidthZoomButton != null)
            {
                pageWidthZoomButton.Visibility = ConvertBoolToVisibility(viewOptions.PageWidthModeButtonBrowsing);
            }
            if (panToolButton != null)
            {
                panToolButton.Visibility = ConvertBoolToVisibility(viewOptions.PanToolButtonBrowsing);
            }
        }

        // Uses a direct cast, so an element named RefreshButton must be a ToolButton or be absent.
        // Its click runs RefreshDocumentCommand through RefreshButton_Click.
        private void ApplyTemplateRefreshElement()
        {
            RefreshButton = (ToolButton) GetTemplateChild(RefreshButtonElementName);
            if (RefreshButton != null)
            {
                LocalizeBindTooltip(RefreshButton, RefreshButtonElementName);
                RefreshButton.Click += RefreshButton_Click;
            }
        }

        // Sets up the search box with its watermark and four handlers, the not-found balloon with
        // localized text, and the three search buttons.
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
                // Shows the localized watermark at once. The DocumentManager's
                // IsSearchWathermarkVisible flag is not changed here, and the focus and text
                // handlers read that flag to tell watermark text from user text.
                BindSearchWatermark();
            }
            searchNotFoundBalloon = GetTemplateChild(SearchNotFoundBalloonName) as ToolBalloon;
            if (searchNotFoundBalloon != null)
            {
                // The balloon text follows the localization manager's SearchNotFound property, so
                // it changes with the language.
                var binding = new Binding("SearchNotFound") { Source = ViewManager.LocalizationManager };
                searchNotFoundBalloon.SetBinding(ToolBalloon.TextProperty, binding);
            }

            searchButton = GetTemplateChild(SearchButtonName) as ButtonBase;
            if (searchButton != null)
            {
                LocalizeBindTooltip(searchButton, "TooltipFind");
                // Removing each handler before adding it keeps one subscription per element when
                // the template is applied again. Removing a handler that was never added has no
                // effect.
                searchButton.Click -= searchButton_Click;
                searchButton.Click += searchButton_Click;
            }
            searchNextButton = GetTemplateChild(SearchNextButtonName) as ButtonBase;
            if (searchNextButton != null)
            {
                LocalizeBindTooltip(searchNextButton, "TooltipFindNext");
                searchNextButton.Click -= searchNextButton_Click;
                searchNextButton.Click += searchNextButton_Click;
            }
            searchPrevButton = GetTemplateChild(SearchPrevButtonName) as ButtonBase;
            if (searchPrevButton != null)
            {
                LocalizeBindTooltip(searchPrevButton, "TooltipFindPrevious");
                searchPrevButton.Click -= searchPrevButton_Click;
                searchPrevButton.Click += searchPrevButton_Click;
            }
        }

        // Connects the single-page and continued-page buttons to their commands. The multi-page
        // button only gets a tooltip, and UpdateControls collapses it.
        private void ApplyTemplateViewModelChangeButtons()
        {
            onePageViewButton = GetTemplateChild(SinglePageViewButtonName) as ToggleButton;
            if (onePageViewButton != null)
            {
                LocalizeBindTooltip(onePageViewButton, "TooltipSinglePageMode");
                onePageViewButton.Click -= singlePageViewButton_Click;
                onePageViewButton.Click += singlePageViewButton_Click;
            }

            continuedPageViewButton = GetTemplateChild(ContinuedPageViewButtonName) as ToggleButton;
            if (continuedPageViewButton != null)
            {
                LocalizeBindTooltip(continuedPageViewButton, "TooltipContinuedPageMode");
                continuedPageViewButton.Click -= continuedPageViewButton_Click;
                continuedPageViewButton.Click += continuedPageViewButton_Click;
            }

            multiPageViewButton = GetTemplateChild(MultiPageViewButtonName) as ToggleButton;
            if (multiPageViewButton != null)
            {
                LocalizeBindTooltip(multiPageViewButton, "TooltipMultiPageMode");
            }
        }

        // Connects the history and page navigation buttons to their commands, and connects the
        // current-page box so that Enter or losing focus commits the typed number.
        private void ApplyTemplateNavigationElements()
        {
            backwardButton = GetTemplateChild(BackwardButtonName) as ButtonBase;
            if (backwardButton != null)
            {
                LocalizeBindTooltip(backwardButton, "TooltipBackward");
                backwardButton.Click -= backwardButton_Click;
                backwardButton.Click += backwardButton_Click;
            }
            forwardButton = GetTemplateChild(ForwardButtonName) as ButtonBase;
            if (forwardButton != null)
            {
                LocalizeBindTooltip(forwardButton, "TooltipForward");
                forwardButton.Click -= forwardButton_Click;
                forwardButton.Click += forwardButton_Click;
            }
            goToFirstPageButton = GetTemplateChild(GoToFirstPageButtonName) as ButtonBase;
            if (goToFirstPageButton != null)
            {
                LocalizeBindTooltip(goToFirstPageButton, "TooltipFirstPage");
                goToFirstPageButton.Click -= goToFirstPageButton_Click;
                goToFirstPageButton.Click += goToFirstPageButton_Click;
            }
            goToLastPageButton = GetTemplateChild(GoToLastPageButtonName) as ButtonBase;
            if (goToLastPageButton != null)
            {
                LocalizeBindTooltip(goToLastPageButton, "TooltipLastPage");
                goToLastPageButton.Click -= goToLastPageButton_Click;
                goToLastPageButton.Click += goToLastPageButton_Click;
            }
            goToPrevPageButton = GetTemplateChild(GoToPrevPageButtonName) as ButtonBase;
            if (goToPrevPageButton != null)
            {
                LocalizeBindTooltip(goToPrevPageButton, "TooltipPreviousPage");
                goToPrevPageButton.Click -= goToPrevPageButton_Click;
                goToPrevPageButton.Click += goToPrevPageButton_Click;
            }
            goToNextPageButton = GetTemplateChild(GoToNextPageButtonName) as ButtonBase;
            if (goToNextPageButton != null)
            {
                LocalizeBindTooltip(goToNextPageButton, "TooltipNextPage");
                goToNextPageButton.Click -= goToNextPageButton_Click;
                goToNextPageButton.Click += goToNextPageButton_Click;
            }
            // Both KeyUp (on Enter) and LostFocus commit the text through UpdatePageNumberByText.
            // An invalid entry is overwritten by UpdateControls with the current page.
            currentPageTextBox = GetTemplateChild(CurrentPageTextBoxName) as TextBox;
            if (currentPageTextBox != null)
            {
                LocalizeBindTooltip(currentPageTextBox, "TooltipCurrentPage");
                currentPageTextBox.KeyUp -= currentPageTextBox_KeyUp;
                currentPageTextBox.LostFocus -= currentPageTextBox_LostFocus;
                currentPageTextBox.KeyUp += currentPageTextBox_KeyUp;
                currentPageTextBox.LostFocus += currentPageTextBox_LostFocus;
            }
            // The page count block gets no handler; docManager_DocumentLoaded fills its text.
            pageCountTextBlock = GetTemplateChild(PageCountTextBlockName) as TextBlock;
        }

        // Connects each export button and the print button to its command with a localized
        // tooltip. Since these fields are ToolButton, plain buttons in the template are not picked
        // up.
        private void ApplyTemplateExportAndPrintElements()
        {
            htmlExportButton = GetTemplateChild(HtmlExportButtonName) as ToolButton;
            if (htmlExportButton != null)
            {
                LocalizeBindTooltip(htmlExportButton, "TooltipExportToHtml");
                htmlExportButton.Click -= htmlExportButton_Click;
                htmlExportButton.Click += htmlExportButton_Click;
            }
            xlsxExportButton = GetTemplateChild(XlsxExportButtonName) as ToolButton;
            if (xlsxExportButton != null)
            {
                LocalizeBindTooltip(xlsxExportButton, "TooltipExportToXlsx");
                xlsxExportButton.Click -= xlsxExportButton_Click;
                xlsxExportButton.Click += xlsxExportButton_Click;
            }
            excelExportButton = GetTemplateChild(ExcelExportButtonName) as ToolButton;
            if (excelExportButton != null)
            {
                LocalizeBindTooltip(excelExportButton, "TooltipExportToExcel");
                excelExportButton.Click -= excelExportButton_Click;
                excelExportButton.Click += excelExportButton_Click;
            }
            pdfExportButton = GetTemplateChild(PdfExportButtonName) as ToolButton;
            if (pdfExportButton != null)
            {
                LocalizeBindTooltip(pdfExportButton, "TooltipExportToPDF");
                pdfExportButton.Click -= pdfExportButton_Click;
                pdfExportButton.Click += pdfExportButton_Click;
            }
            rtfExportButton = GetTemplateChild(RtfExportButtonName) as ToolButton;
            if (rtfExportButton != null)
            {
                LocalizeBindTooltip(rtfExportButton, "TooltipExportToRTF");
                rtfExportButton.Click -= rtfExportButton_Click;
                rtfExportButton.Click += rtfExportButton_Click;
            }
            xpsExportButton = GetTemplateChild(XpsExportButtonName) as ToolButton;
            if (xpsExportButton != null)
            {
                LocalizeBindTooltip(xpsExportButton, "TooltipExportToXPS");
                xpsExportButton.Click -= xpsExportButton_Click;
                xpsExportButton.Click += xpsExportButton_Click;
            }
            printButton = GetTemplateChild(PrintButtonName) as ToolButton;
            if (printButton != null)
            {
                LocalizeBindTooltip(printButton, "TooltipPrint");
                printButton.Click -= printButton_Click;
                printButton.Click += printButton_Click;
            }
        }

        // Connects the zoom tools, the step buttons, the fit-mode buttons and the slider. The
        // slider works on the natural logarithm of the zoom, so equal slider distances mean equal
        // zoom ratios.
        private void ApplyTemplateZoomElements()
        {
            zoomInToolButton = GetTemplateChild(ZoomInToolButtonName) as ToggleButton;
            if (zoomInToolButton != null)
            {
                LocalizeBindTooltip(zoomInToolButton, "TooltipZoomIn");
                zoomInToolButton.Click -= zoomInToolButton_Click;
                zoomInToolButton.Click += zoomInToolButton_Click;
            }
            zoomOutToolButton = GetTemplateChild(ZoomOutToolButtonName) as ToggleButton;
            if (zoomOutToolButton != null)
            {
                LocalizeBindTooltip(zoomOutToolButton, "TooltipZoomOut");
                zoomOutToolButton.Click -= zoomOutToolButton_Click;
                zoomOutToolButton.Click += zoomOutToolButton_Click;
            }
            zoomSlider = GetTemplateChild(ZoomSliderName) as ToolSlider;
            if (zoomSlider != null)
            {
                // The range runs from ln 0.1 to ln 10, about -2.303 to 2.303, so the slider spans
                // 10 percent to 1000 percent, with 100 percent (ln 1 = 0) in the middle.
                zoomSlider.Minimum = Math.Log(0.1);
                zoomSlider.Maximum = Math.Log(10);
                // In log space a step of 1 multiplies or divides the zoom by e, roughly 2.72, so
                // one keyboard step from 100 percent reaches about 272 percent.
                zoomSlider.SmallChange = 1d;
                zoomSlider.ValueChanged -= zoomSlider_ValueChanged;
                zoomSlider.DragCompleted -= zoomSlider_DragCompleted;
                zoomSlider.ValueChanged += zoomSlider_ValueChanged;
                zoomSlider.DragCompleted += zoomSlider_DragCompleted;
            }
            decreaseZoomButton = GetTemplateChild(DecreaseZoomButtonName) as ButtonBase;
            if (decreaseZoomButton != null)
            {
                LocalizeBindTooltip(decreaseZoomButton, "TooltipZoomDecrease");
                decreaseZoomButton.Click -= decreaseZoomButton_Click;
                decreaseZoomButton.Click += decreaseZoomButton_Click;
            }
            increaseZoomButton = GetTemplateChild(IncreaseZoomButtonName) as ButtonBase;
            if (increaseZoomButton != null)
            {
                LocalizeBindTooltip(increaseZoomButton, "TooltipZoomIncrease");
                increaseZoomButton.Click -= increaseZoomButton_Click;
                increaseZoomButton.Click += increaseZoomButton_Click;
            }
            wholePageZoomButton = GetTemplateChild(WholePageZoomButtonName) as ToggleButton;
            if (wholePageZoomButton != null)
            {
                LocalizeBindTooltip(wholePageZoomButton, "TooltipWholePage");
                wholePageZoomButton.Click -= wholePageZoomButton_Click;
                wholePageZoomButton.Click += wholePageZoomButton_Click;
            }
            pageWidthZoomButton = GetTemplateChild(PageWidthZoomButtonName) as ToggleButton;
            if (pageWidthZoomButton != null)
            {
                LocalizeBindTooltip(pageWidthZoomButton, "TooltipPageWidth");
                pageWidthZoomButton.Click -= pageWidthZoomButton_Click;
                pageWidthZoomButton.Click += pageWidthZoomButton_Click;
            }
            zoom100Button = GetTemplateChild(Zoom100ButtonName) as ToggleButton;
            if (zoom100Button != null)
            {
                LocalizeBindTooltip(zoom100Button, "TooltipZoom100");
                zoom100Button.Click -= zoom100Button_Click;
                zoom100Button.Click += zoom100Button_Click;
            }
            regionZoomToolButton = GetTemplateChild(RegionZoomToolButtonName) as ToggleButton;
            if (regionZoomToolButton != null)
            {
                LocalizeBindTooltip(regionZoomToolButton, "TooltipZoomToRegion");
                regionZoomToolButton.Click -= regionZoomToolButton_Click;
                regionZoomToolButton.Click += regionZoomToolButton_Click;
            }
            dynamicZoomToolButton = GetTemplateChild(DynamicZoomToolButtonName) as ToggleButton;
            if (dynamicZoomToolButton != null)
            {
                LocalizeBindTooltip(dynamicZoomToolButton, "TooltipZoomDynamic");
                dynamicZoomToolButton.Click -= dynamicZoomToolButton_Click;
                dynamicZoomToolButton.Click += dynamicZoomToolButton_Click;
            }
            currentZoomLabel = GetTemplateChild(CurrentZoomLabelName) as TextBlock;
        }

        // Connects the navigation strip's hover fading, the thumbnail and bookmark toggles, the
        // two content panes and the splitter. The toggles are looked up only inside the
        // NavigationPanel branch, so without the strip they stay null.
        private void ApplyNavigationPanelElements()
        {
            NavigationPanel = GetTemplateChild(NavigationPanelName) as StackPanel;
            if (NavigationPanel != null)
            {
                NavigationPanel.MouseEnter -= NavigationPanel_MouseEnter;
                NavigationPanel.MouseLeave -= NavigationPanel_MouseLeave;
                NavigationPanel.MouseEnter += NavigationPanel_MouseEnter;
                NavigationPanel.MouseLeave += NavigationPanel_MouseLeave;

                // Both toggles share the same hover handlers, which switch visual states only
                // while the button is unchecked.
                ThumbnailsNavigationButton = GetTemplateChild(ThumbnailsNavigationButtonName) as ToggleImageButton;
                if (ThumbnailsNavigationButton != null)
                {
                    ThumbnailsNavigationButton.Click -= ThumbnailsNavigationButton_Click;
                    ThumbnailsNavigationButton.MouseEnter -= NavigationPanelButton_MouseEnter;
                    ThumbnailsNavigationButton.MouseLeave -= NavigationPanelButton_MouseLeave;
                    ThumbnailsNavigationButton.Click += ThumbnailsNavigationButton_Click;
                    ThumbnailsNavigationButton.MouseEnter += NavigationPanelButton_MouseEnter;
                    ThumbnailsNavigationButton.MouseLeave += NavigationPanelButton_MouseLeave;
                }
                BookmarkNavigationButton = GetTemplateChild(BookmarkNavigationButtonName) as ToggleImageButton;
                if (BookmarkNavigationButton != null)
                {
                    BookmarkNavigationButton.Click -= BookmarkNavigationButton_Click;
                    BookmarkNavigationButton.MouseEnter -= NavigationPanelButton_MouseEnter;
                    BookmarkNavigationButton.MouseLeave -= NavigationPanelButton_MouseLeave;
                    BookmarkNavigationButton.Click += BookmarkNavigationButton_Click;
                    BookmarkNavigationButton.MouseEnter += NavigationPanelButton_MouseEnter;
                    BookmarkNavigationButton.MouseLeave += NavigationPanelButton_MouseLeave;
                }
            }

            // The grid column that the show and hide methods resize. It must be a ColumnDefinition
            // named in the template for the pane to open with width.
            DocumentElementColumn = GetTemplateChild(DocumentElementColumnName) as ColumnDefinition;

            DocumentBookmarkElement = GetTemplateChild(DocumentBookmarkElementName) as DocumentBookmark;
            if (DocumentBookmarkElement != null)
            {
                DocumentBookmarkElement.Collapse -= DocumentBookmarkElement_Collapse;
                DocumentBookmarkElement.SelectedItemChanged -= DocumentBookmarkElement_SelectedItemChanged;
                DocumentBookmarkElement.Collapse += DocumentBookmarkElement_Collapse;
                DocumentBookmarkElement.SelectedItemChanged += DocumentBookmarkElement_SelectedItemChanged;
                // Gives the bookmark pane the viewer's localization manager so its texts match the
                // toolbar language.
                DocumentBookmarkElement.SetLocalization(ViewManager.LocalizationManager);
            }

            DocumentThumbnailsElement = GetTemplateChild(DocumentThumbnailsElementName) as DocumentThumbnails;
            if (DocumentThumbnailsElement != null)
            {
                DocumentThumbnailsElement.Collapse -= DocumentThumbnailsElement_Collapse;
                DocumentThumbnailsElement.SelectedItemChanged -= DocumentThumbnailsElement_SelectedItemChanged;
                // LoadThumbnail requests flow from the pane to DocumentManager.GetPageThumbnail.
                // Results come back through DocumentManager_ThumbnailLoaded.
                DocumentThumbnailsElement.LoadThumbnail -= DocumentThumbnailsElement_LoadThumbnail;
                DocumentThumbnailsElement.Collapse += DocumentThumbnailsElement_Collapse;
                DocumentThumbnailsElement.SelectedItemChanged += DocumentThumbnailsElement_SelectedItemChanged;
                DocumentThumbnailsElement.LoadThumbnail += DocumentThumbnailsElement_LoadThumbnail;
                DocumentThumbnailsElement.SetLocalization(ViewManager.LocalizationManager);
            }

            // Releasing the splitter saves the column width, so reopening a pane restores the size
            // the user dragged.
            NavigationDocumentSpliter = GetTemplateChild(NavigationDocumentSpliterName) as GridSplitter;
            if (NavigationDocumentSpliter != null)
            {
                NavigationDocumentSpliter.MouseLeftButtonUp -= NavigationDocumentSpliter_MouseLeftButtonUp;
                NavigationDocumentSpliter.MouseLeftButtonUp += NavigationDocumentSpliter_MouseLeftButtonUp;
            }
        }

        // Shows the source's document and clears the navigation history.
        private void DisplayDocument()
        {
            DisplayDocument(true);
        }

        // Saves the current view in history, disposes the existing document manager and builds a
        // fresh one for the source. With needClearHistory false, the earlier view states stay
        // available to the backward and forward commands.
        private void DisplayDocument(bool needClearHistory)
        {
            // Nothing to show without a source or before it has a document. The method returns
            // without changing any state.
            if (Source == null || Source.Document == null) return;

            // Records the current view before teardown, while the old view model still holds its
            // page and zoom.
            ViewManager.RememberViewModel();
            if (ViewManager.DocumentManager != null)
            {
                ViewManager.DocumentManager.Dispose();
            }

            // Puts the search box back into watermark state for the new document.
            ResetUIElements();
            if (needClearHistory)
            {
                ViewManager.ClearHistory();
            }
            InitViewDocument();
        }

        // Rebuilds the DocumentManager, asks it to display the source's document, and makes
        // panning the initial tool.
        private void InitViewDocument()
        {
            ResetDocumentManager();
            DocumentManager.DisplayDocument(Source);
            ViewManager.Tool = new PanTool(ViewManager);
        }

        // Detaches this viewer's handlers from the old manager before disposing it, so a disposed
        // manager cannot raise load or export events into the viewer. Then it creates a new
        // manager on the ViewManager and subscribes to the new one.
        private void ResetDocumentManager()
        {
            if (DocumentManager != null)
            {
                DocumentManager.DocumentLoaded -= docManager_DocumentLoaded;
                DocumentManager.ThumbnailLoaded -= DocumentManager_ThumbnailLoaded;
                DocumentManager.ExportStarted -= DocumentManager_ExportStarted;
                DocumentManager.ExportCompleted -= DocumentManager_ExportCompleted;
                DocumentManager.Dispose();
            }

            // The DocumentManager property reads back through ViewManager, so the subscriptions
            // below attach to this new instance.
            ViewManager.DocumentManager = new DocumentManager(ViewManager, this);
            DocumentManager.DocumentLoaded += docManager_DocumentLoaded;
            DocumentManager.ThumbnailLoaded += DocumentManager_ThumbnailLoaded;
            DocumentManager.ExportStarted += DocumentManager_ExportStarted;
            DocumentManager.ExportCompleted += DocumentManager_ExportCompleted;
        }

        // Puts the search box into its watermark state when both the box and a manager exist.
        private void ResetUIElements()
        {
            if (searchTextBox != null && DocumentManager!=null)
            {
                // The flag is set before the watermark text is bound, so the TextChanged event
                // fired by that binding is treated as watermark text and does not mark the search
                // as not found.
                DocumentManager.IsSearchWathermarkVisible = true;
                BindSearchWatermark();
            }
        }

        // Copies view state into the dependency properties and toolbar parts, and sets enabled and
        // checked flags from the current document, view model and tool. It finishes by telling the
        // commands to re-query CanExecute, so command-bound buttons in custom templates update as
        // well.
        private void UpdateControls()
        {
            if (documentView != null)
            {
                documentView.UpdateView();
            }
            // A document is available once the manager holds one. The DocumentViewModel test below
            // also rules out non-document view models.
            bool isDocumentAvailable = DocumentManager != null && DocumentManager.Document != null;
            bool isDocumentViewModel = ViewManager.ViewModel is DocumentViewModel;
            // Writing this only raises CurrentPageChangedCallback when the number differs from the
            // stored one.
            CurrentPageNumber = ViewManager.ViewModel.PageNumber;
            // The zoom is read before ZoomValue is written, because ZoomValue's callback calls
            // SetZoom in Scale mode. Assigning the saved zoom back afterwards restores a fit mode
            // such as PageWidth that the callback would otherwise replace with a plain scale.
            var zoom = ViewManager.ViewModel.Zoom;
            ZoomValue = ViewManager.ViewModel.Zoom.Scale;
            ViewManager.ViewModel.Zoom = zoom;
            // Most page and view buttons are enabled only while a document is loaded and shown by
            // a document view model.
            bool isWorkingWithDocument = isDocumentAvailable && isDocumentViewModel;

            if (RefreshButton != null)
            {
                RefreshButton.IsEnabled = CanRefresh();
            }
            
            if (backwardButton != null)
            {
                backwardButton.IsEnabled = CanHistoryBackward();
            }
            if (forwardButton != null)
            {
                forwardButton.IsEnabled = CanHistoryForward();
            }


            if (goToFirstPageButton != null)
            {
                goToFirstPageButton.IsEnabled = CanGoToFirstPage();
            }
            if (goToPrevPageButton != null)
            {
                goToPrevPageButton.IsEnabled = CanGoToPreviousPage();
            }
            if (goToLastPageButton != null)
            {
                goToLastPageButton.IsEnabled = CanGoToLastPage();
            }
            if (goToNextPageButton != null)
            {
                goToNextPageButton.IsEnabled = CanGoToNextPage();
            }

            if (increaseZoomButton != null)
            {
                increaseZoomButton.IsEnabled = CanIncreaseZoom();
            }
            if (decreaseZoomButton != null)
            {
                decreaseZoomButton.IsEnabled = CanDecreaseZoom();
            }
            if (zoomSlider != null)
            {
                // Suspends zoomSlider_ValueChanged so this programmatic move does not call
                // ChangeZoom. For example, a scale of 2 puts the slider at ln 2, about 0.693.
                zoomSliderSuspended = true;
                zoomSlider.Value = Math.Log(ViewManager.ViewModel.Zoom.Scale);
                zoomSlider.IsEnabled = isWorkingWithDocument;
                zoomSliderSuspended = false;
            }
            if (currentZoomLabel != null)
            {
                // P0 formats the scale as a whole percentage, so 1.25 displays as 125 percent,
                // with the culture's percent sign and spacing.
                currentZoomLabel.Text = ViewManager.ViewModel.Zoom.Scale.ToString("P0");
            }


            if (onePageViewButton != null)
            {
                onePageViewButton.IsEnabled = isWorkingWithDocument;
                onePageViewButton.IsChecked = isWorkingWithDocument && ViewManager.ViewModel is SinglePageModel;
            }
            if (continuedPageViewButton != null)
            {
                continuedPageViewButton.IsEnabled = isWorkingWithDocument;
                continuedPageViewButton.IsChecked = isDocumentAvailable && ViewManager.ViewModel is ContinuedPageModel;
            }
            // The multi-page button is unchecked and collapsed on each update, whatever the
            // template or ViewOptions say.
            if (multiPageViewButton != null)
            {
                multiPageViewButton.IsEnabled = isWorkingWithDocument;
                multiPageViewButton.IsChecked = false;
                multiPageViewButton.Visibility = Visibility.Collapsed;
            }

            if (panToolButton != null)
            {
                panToolButton.IsEnabled = isWorkingWithDocument;
                // The tool buttons act as a radio group driven by the type of ViewManager.Tool.
                // Only the button matching the installed tool is checked.
                panToolButton.IsChecked = isWorkingWithDocument && ViewManager.Tool is PanTool;
            }
            if (dynamicZoomToolButton != null)
            {
                dynamicZoomToolButton.IsEnabled = isWorkingWithDocument;
                dynamicZoomToolButton.IsChecked = isWorkingWithDocument && ViewManager.Tool is DynamicZoomTool;
            }
            if (regionZoomToolButton != null)
            {
                regionZoomToolButton.IsEnabled = isWorkingWithDocument;
                regionZoomToolButton.IsChecked = isWorkingWithDocument && ViewManager.Tool is RegionZoomTool;
            }
            if (zoomInToolButton != null)
            {
                zoomInToolButton.IsEnabled = isWorkingWithDocument;
                zoomInToolButton.IsChecked = isWorkingWithDocument && ViewManager.Tool is ZoomInTool;
            }
            if (zoomOutToolButton != null)
            {
                zoomOutToolButton.IsEnabled = isWorkingWithDocument;
                zoomOutToolButton.IsChecked = isWorkingWithDocument && ViewManager.Tool is ZoomOutTool;
            }

            if (pageWidthZoomButton != null)
            {
                pageWidthZoomButton.IsEnabled = isWorkingWithDocument;
                pageWidthZoomButton.IsChecked = isWorkingWithDocument &&
                                                 ViewManager.ViewModel.Zoom.Mode == ZoomMode.PageWidth;
            }
            if (wholePageZoomButton != null)
            {
                wholePageZoomButton.IsEnabled = isWorkingWithDocument;
                wholePageZoomButton.IsChecked = isWorkingWithDocument &&
                                                 ViewManager.ViewModel.Zoom.Mode == ZoomMode.WholePage;
            }
            // Checked only in Scale mode with the scale within 0.01 of 1. A scale of 0.995 checks
            // it; 0.98 does not.
            if (zoom100Button != null)
            {
                zoom100Button.IsEnabled = isWorkingWithDocument;
                zoom100Button.IsChecked = isWorkingWithDocument &&
                                           ViewManager.ViewModel.Zoom.Mode == ZoomMode.Scale &&
                                           Math.Abs(ViewManager.ViewModel.Zoom.Scale - 1d) < 0.01;
            }

            // The next and previous buttons also need the last search to have found text;
            // CanSearch needs non-empty text that is not the watermark.
            if (searchNextButton != null)
            {
                searchNextButton.IsEnabled = CanSearchNext();
            }
            if (searchPrevButton != null)
            {
                searchPrevButton.IsEnabled = CanSearchPrevious();
            }
            if (searchButton != null)
            {
                searchButton.IsEnabled = CanSearch();
            }
            if (searchTextBox != null)
            {
                searchTextBox.IsEnabled = isWorkingWithDocument;
            }

            if (pdfExportButton != null)
            {
                pdfExportButton.IsEnabled = CanExportToPdf();
            }
            if (rtfExportButton != null)
            {
                rtfExportButton.IsEnabled = CanExportToRtf();
            }
            if (xpsExportButton != null)
            {
                xpsExportButton.IsEnabled = CanExportToXps();
            }
            if (xlsxExportButton != null)
            {
                xlsxExportButton.IsEnabled = CanExportToXlsx();
            }
            if (excelExportButton != null)
            {
                excelExportButton.IsEnabled = CanExportToExcel();
            }
            if (htmlExportButton != null)
            {
                htmlExportButton.IsEnabled = CanExportToHtml();
            }
            if (printButton != null)
            {
                printButton.IsEnabled = isWorkingWithDocument;
            }


            if (currentPageTextBox != null)
            {
                currentPageTextBox.IsEnabled = isWorkingWithDocument;
                // When there is no document, the page box is cleared rather than left showing a
                // stale number.
                currentPageTextBox.Text = isWorkingWithDocument ? ViewManager.ViewModel.PageNumber.ToString() : string.Empty;
            }
            if (DocumentThumbnailsElement != null)
            {
                // Highlights the current page's thumbnail; -1 is passed when no document is shown.
                DocumentThumbnailsElement.SetSelection(isWorkingWithDocument ? ViewManager.ViewModel.PageNumber : -1);
            }

            this.Commands.RaiseCanExecuteChanged();
        }

        // Installs the tool that matches the new ActiveTool value, unless ViewManager already
        // holds that tool, as it does when UpdateActiveTool mirrors a tool change.
        private void OnActiveToolPropertyChanged()
        {
            var tool = ViewManager.Tool.GetReportViewerTool();
            if (tool != ActiveTool)
            {
                ViewManager.Tool = ActiveTool.GetTool(ViewManager);
            }
        }

        // Refuses the None value and refuses any change while no tool is installed, by returning
        // the current tool. For example, setting ActiveTool to None while panning keeps Pan.
        // UpdateActiveTool bypasses this check through _disableActiveToolCheck.
        private object CorrectOnActiveToolProperty(object value)
        {
            if (_disableActiveToolCheck) return value;

            var typedValue = (ReportViewerTool) value;
            var currentTool = ViewManager.Tool.GetReportViewerTool();
            // Returning the current tool makes the coerced value equal to the old one, so WPF
            // raises no change callback.
            if ((currentTool == ReportViewerTool.None) || (typedValue == ReportViewerTool.None)) return currentTool;

            return value;
        }

        // Makes ActiveTool follow a tool change that happened inside ViewManager. The bypass flag
        // is saved and restored in finally, so a nested call or an exception cannot leave coercion
        // switched off.
        private void UpdateActiveTool()
        {
            var tool = ViewManager.Tool.GetReportViewerTool();
            if (ActiveTool != tool)
            {
                bool saveValue = _disableActiveToolCheck;
                try
                {
                    _disableActiveToolCheck = true;
                    ActiveTool = tool;
                }
                finally
                {
                    _disableActiveToolCheck = saveValue;
                }
            }
        }

        // Binds a tooltip to a localization key. ToggleToolButton and ToolButton have their own
        // TooltipText properties; any other control is bound only if the template already gave it
        // a ToolTip element, whose Content is then bound.
        private void LocalizeBindTooltip(FrameworkElement control, string localizeManagerProperty)
        {
            if (control is ToggleToolButton)
                ViewManager.LocalizationManager.SetBinding(control, ToggleToolButton.TooltipTextProperty,
                                                                  localizeManagerProperty);
            else
                if (control is ToolButton)
                    ViewManager.LocalizationManager.SetBinding(control, ToolButton.TooltipTextProperty,
                                                                      localizeManagerProperty);
                else
                {
                    var toolTip = (ToolTip)ToolTipService.GetToolTip(control);
                    if (toolTip != null)
                    {
                        ViewManager.LocalizationManager.SetBinding(toolTip, ContentControl.ContentProperty,
                                                                          localizeManagerProperty);
                    }
                }
        }

        // Goes through RefreshDocumentCommand so the button follows the same CanExecute rule as
        // command bindings. The command runs RenderDocument, which prepares the source again.
        private void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.RefreshDocumentCommand != null && Commands.RefreshDocumentCommand.CanExecute(null))
                {
                    Commands.RefreshDocumentCommand.Execute(null);
                }
            }
        }

        // Explicit interface entry used by code holding the viewer as IReportViewer. It routes to
        // the protected virtual raiser, so subclasses can intercept before the public event fires.
        void IReportViewer.RaiseHyperlinkClick(ReportHyperlinkEventArgs args)
        {
            OnHyperlinkClick(args);
        }

        protected virtual void OnHyperlinkClick(ReportHyperlinkEventArgs args)
        {
            // The delegate is copied to a local before the null test, so an unsubscribe between
            // the test and the call cannot leave a null reference to invoke. The same pattern
            // repeats for each event below.
            var handler = HyperlinkClick;
            if (handler != null) handler(this, args);
        }

        public event EventHandler<ReportHyperlinkEventArgs> HyperlinkClick;

        void IReportViewer.RaisePageLoaded(PageLoadedEventArgs args)
        {
            OnPageLoaded(args);
        }

        protected virtual void OnPageLoaded(PageLoadedEventArgs args)
        {
            var handler = PageLoaded;
            if (handler != null) handler(this, args);
        }

        public event EventHandler<PageLoadedEventArgs> PageLoaded;

        void IReportViewer.RaiseDocumentLoaded(DocumentLoadedEventArgs args)
        {
            OnDocumentLoaded(args);
        }

        protected virtual void OnDocumentLoaded(DocumentLoadedEventArgs args)
        {
            var handler = DocumentLoaded;
            if (handler != null) handler(this, args);
        }

        public event EventHandler<DocumentLoadedEventArgs> DocumentLoaded;

        void IReportViewer.RaiseReportError(ReportErrorEventArgs args)
        {
            OnReportError(args);
        }

        protected virtual void OnReportError(ReportErrorEventArgs args)
        {
            var handler = ReportError;
            if (handler != null) handler(this, args);
        }

        public event EventHandler<ReportErrorEventArgs> ReportError;

        void IReportViewer.RaiseElementClick(ReportElementMouseEventArgs args)
        {
            OnElementClick(args);
        }

        protected virtual void OnElementClick(ReportElementMouseEventArgs args)
        {
            var handler = ElementClick;
            if (handler != null) handler(this, args);
        }

        public event EventHandler<ReportElementMouseEventArgs> ElementClick;

        void IReportViewer.RaiseElementHover(ReportElementMouseEventArgs args)
        {
            OnElementHover(args);
        }

        protected virtual void OnElementHover(ReportElementMouseEventArgs args)
        {
            var handler = ElementHover;
            if (handler != null) handler(this, args);
        }

        public event EventHandler<ReportElementMouseEventArgs> ElementHover;

        // The toggle's new checked state decides whether the thumbnail pane opens or the
        // navigation column closes.
        private void ThumbnailsNavigationButton_Click(object sender, RoutedEventArgs e)
        {
            if (ThumbnailsNavigationButton != null)
            {
                if ((bool) ThumbnailsNavigationButton.IsChecked)
                {
                    ShowThumbnailsElement();
                }
                else
                {
                    HideDocumentElement();
                }
            }
        }

        // Opens the bookmark pane when the toggle is checked, and closes the navigation column
        // when it is unchecked.
        private void BookmarkNavigationButton_Click(object sender, RoutedEventArgs e)
        {
            if (BookmarkNavigationButton != null)
            {
                if ((bool) BookmarkNavigationButton.IsChecked)
                {
                    ShowBookmarkElement();
                }
                else
                {
                    HideDocumentElement();
                }
            }
        }

        // Hover states are overridden only while the button is unchecked, so a checked toggle
        // keeps its pressed look.
        private void NavigationPanelButton_MouseEnter(object sender, MouseEventArgs e)
        {
            var button = sender as ToggleImageButton;
            if (button != null)
            {
                if (!(bool) button.IsChecked)
                {
                    VisualStateManager.GoToState(button, "OverrideMouseOver", true);
                }
            }
        }

        private void NavigationPanelButton_MouseLeave(object sender, MouseEventArgs e)
        {
            var button = sender as ToggleImageButton;
            if (button != null)
            {
                if (!(bool) button.IsChecked)
                {
                    VisualStateManager.GoToState(button, "OverrideNormal", true);
                }
            }
        }

        // While no pane is open, the strip fades to 50 percent opacity and returns to full opacity
        // under the mouse.
        private void NavigationPanel_MouseEnter(object sender, RoutedEventArgs e)
        {
            if (IsActiveNavigationPanel != true)
            {
                ((StackPanel) sender).Opacity = 1;
            }
        }

        private void NavigationPanel_MouseLeave(object sender, RoutedEventArgs e)
        {
            if (IsActiveNavigationPanel != true)
            {
                ((StackPanel) sender).Opacity = 0.5;
            }
        }

        // Handles the pane's own collapse request: resets its IsCollapse, closes the column, and
        // fades the strip back to 0.5 when no pane is active.
        private void DocumentBookmarkElement_Collapse(object sender, EventArgs e)
        {
            ((NavigationDocumentElement) sender).IsCollapse = false;
            HideDocumentElement();
            if ((IsActiveNavigationPanel != true) & (NavigationPanel != null))
            {
                NavigationPanel.Opacity = 0.5;
            }
        }

        private void DocumentThumbnailsElement_Collapse(object sender, EventArgs e)
        {
            ((NavigationDocumentElement) sender).IsCollapse = false;
            HideDocumentElement();
            if ((IsActiveNavigationPanel != true) & (NavigationPanel != null))
            {
                NavigationPanel.Opacity = 0.5;
            }
        }

        // Stores the width the user dragged so the next ShowBookmarkElement or
        // ShowThumbnailsElement reopens at that width.
        private void NavigationDocumentSpliter_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            saveColumnWidth = DocumentElementColumn.Width;
        }

        // Scrolls to a selected bookmark's region. Page numbers are 1-based and the Pages list is
        // 0-based, so bookmark page 3 uses index 2.
        private void DocumentBookmarkElement_SelectedItemChanged(object sender,
                                                                 RoutedPropertyChangedEventArgs<object> e)
        {
            if (e.NewValue != null)
            {
                var bookmark = (ItemBookmark)e.NewValue;

                ReportRegion reportRegion = bookmark.reportRegion;
                // A page that is already loaded can be scrolled to at once, with the current view
                // saved first so Backward returns to it.
                if (DocumentManager.Document.Pages[reportRegion.PageNumber - 1].IsLoaded)
                {
                    ViewManager.RememberViewModel();
                    ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                }
                else
                {
                    // For a page not loaded yet, the scroll is deferred to the page's Loaded
                    // event. IgnorePageBufferFit is set before the load request, and LoadPage is
                    // called only after the handler is attached, so a quick load cannot finish
                    // before the handler exists.
                    DocumentManager.Document.Pages[reportRegion.PageNumber - 1].IgnorePageBufferFit = true;
                    DocumentManager.Document.Pages[reportRegion.PageNumber - 1].Loaded += (a,b) =>
                    {
                        ViewManager.RememberViewModel();
                        ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                    };
                    DocumentManager.LoadPage(reportRegion.PageNumber - 1);
                }
            }
        }

        // Thumbnail indexes are 0-based, so index 4 shows page 5. The empty rectangle gives
        // EnsureVisible a region at the page's origin.
        private void DocumentThumbnailsElement_SelectedItemChanged(object sender,
                                                                   SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                var thumbnail = (ThumbnailImage) e.AddedItems[0];
                ReportRegion location = new ReportRegion(thumbnail._Index + 1, new Rect(0, 0, 0, 0));
                ViewManager.RememberViewModel();
                ViewManager.ViewModel.EnsureVisible(location, true);
            }
        }

        // Tells the thumbnail pane how many pages there are and at what size, then sets the
        // navigation column's minimum width to the thumbnail width plus 56. The column's MinWidth
        // is changed directly only while a pane is open, because a closed column keeps MinWidth 0.
        private void LoadPageThumbnails()
        {
            if (ThumbnailsVisibility == Visibility.Visible)
            {
                if (DocumentThumbnailsElement != null)
                {
                    DocumentThumbnailsElement.SetThumbnailsInfo(DocumentManager.Document.Pages.Count, ThumbnailsSize);
                }

                // With the default 80-wide thumbnails this gives 136.
                DocumentColumnMinWidth = ThumbnailsSize.Width + 56;

                if ((IsActiveNavigationPanel) && (DocumentElementColumn != null))
                {
                    DocumentElementColumn.MinWidth = DocumentColumnMinWidth;
                }
            }
        }

        // Passes the pane's request for one page's thumbnail, with its priority, to the document
        // manager, which answers through ThumbnailLoaded.
        private void DocumentThumbnailsElement_LoadThumbnail(object sender, GetThumbnailsEventArgs e)
        {
            DocumentManager.GetPageThumbnail(e.PageNumber, e.IsHighPtiority);
        }

        // Loads the bookmark tree from the document's XML outline. When the outline has no
        // entries, the bookmark toggle is hidden and the column is closed; with a null or empty
        // outline string nothing here changes.
        private void LoadDocumentTree()
        {
            if (string.IsNullOrEmpty(DocumentManager.DocumentXMLTree) == false && DocumentBookmarkElement != null)
            {
                DocumentBookmarkElement.xmlTree = DocumentManager.DocumentXMLTree;
                // CountIsZero decides on the outline string whether any bookmark exists. A tree
                // with no entries returns before LoadTree.
                if (DocumentBookmarkElement.CountIsZero(DocumentManager.DocumentXMLTree))
                {
                    if (BookmarkNavigationButton != null)
                        BookmarkNavigationButton.Visibility = Visibility.Collapsed;
                    HideDocumentElement();
                    return;
                }

                DocumentBookmarkElement.LoadTree();
                if (BookmarkNavigationButton != null)
                    BookmarkNavigationButton.Visibility = Visibility.Visible;
            }
        }

        // Opens the bookmark pane in the shared column. Unchecking the thumbnail toggle keeps at
        // most one of the two toggles checked.
        private void ShowBookmarkElement()
        {
            if (ThumbnailsNavigationButton != null)
            {
                ThumbnailsNavigationButton.IsChecked = false;
            }
            // Marking the panel active stops the hover handlers from fading the strip while a pane
            // is open.
            IsActiveNavigationPanel = true;
            if (DocumentElementColumn != null)
            {
                // Restores the last saved width, 200 pixels at first, and the minimum width
                // computed in LoadPageThumbnails.
                DocumentElementColumn.Width = saveColumnWidth;
                DocumentElementColumn.MinWidth = DocumentColumnMinWidth;
            }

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
        }

        // Mirror of ShowBookmarkElement for the thumbnail pane: it unchecks the bookmark toggle,
        // restores the column and shows the thumbnails.
        private void ShowThumbnailsElement()
        {
            if (BookmarkNavigationButton != null)
            {
                BookmarkNavigationButton.IsChecked = false;
            }
            IsActiveNavigationPanel = true;
            if (DocumentElementColumn != null)
            {
                DocumentElementColumn.Width = saveColumnWidth;
                DocumentElementColumn.MinWidth = DocumentColumnMinWidth;
            }

            if (DocumentBookmarkElement != null)
            {
                DocumentBookmarkElement.Visibility = Visibility.Collapsed;
            }
            if (DocumentThumbnailsElement != null)
            {
                DocumentThumbnailsElement.Visibility = Visibility.Visible;
            }
            if (NavigationDocumentSpliter != null)
            {
                NavigationDocumentSpliter.Visibility = Visibility.Visible;
            }
        }

        // Closes the navigation column and hides both panes and the splitter. It saves the current
        // width first so the next show restores it.
        private void HideDocumentElement()
        {
            IsActiveNavigationPanel = false;
            if (DocumentElementColumn != null)
            {
                // The width is saved before the column is set to 0. The other order would save 0
                // and a pane would reopen invisible.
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
        }


        // CanExecute is asked with null, but the search box text is passed to Execute. The next
        // and find handlers follow the same pattern.
        private void searchPrevButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.FindPreviousTextCommand != null && Commands.FindPreviousTextCommand.CanExecute(null))
                {
                    Commands.FindPreviousTextCommand.Execute(searchTextBox.Text);
                }
            }
        }

        private void searchNextButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.FindNextTextCommand != null && Commands.FindNextTextCommand.CanExecute(null))
                {
                    Commands.FindNextTextCommand.Execute(searchTextBox.Text);
                }
            }
        }

        private void searchButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.FindTextCommand != null && Commands.FindTextCommand.CanExecute(null))
                {
                    Commands.FindTextCommand.Execute(searchTextBox.Text);
                }
            }
        }

        // Enter continues a search from the current hit when the last search found text, and
        // otherwise starts over from the beginning. Escape cancels the search. The toolbar is
        // refreshed after every key release.
        private void searchTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Key presses before a document is loaded return early and do not refresh the toolbar.
            if (DocumentManager == null ||
                DocumentManager.Document == null)
                return;
            {
                if (e.Key == Key.Return)
                {
                    // CanSearchNext is false after a miss or after an edit, because TextChanged
                    // sets TextNotFound. In that case the search restarts from the beginning.
                    if (CanSearchNext())
                    {
                        DocumentManager.Search(searchTextBox.Text, SearchDirection.Forward, false);
                    }
                    else if (CanSearch())
                    {
                        DocumentManager.Search(searchTextBox.Text, SearchDirection.Forward, true);
                    }
                }
                else if (e.Key == Key.Escape)
                {
                    DocumentManager.CancelSearch();
                }
                UpdateControls();
            }
        }

        // Editing real search text sets TextNotFound, which disables next and previous until a new
        // search. Text changes made while the watermark flag is set are left alone.
        private void searchTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DocumentManager != null) if (!DocumentManager.IsSearchWathermarkVisible)
                {
                    DocumentManager.TextNotFound = true;
                    UpdateControls();
                }
        }

        // Restores the watermark when the user leaves the box empty or containing only whitespace,
        // so the box stays blank only while focused.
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

        // On first focus over the watermark, the flag is cleared, the binding is removed, and the
        // normal look is restored so the user types into an empty box.
        private void searchTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (DocumentManager.IsSearchWathermarkVisible)
            {
                if (DocumentManager != null) DocumentManager.IsSearchWathermarkVisible = false;
                // ClearValue removes the localization binding. Without it the watermark binding
                // would keep overwriting what the user types.
                searchTextBox.ClearValue(TextBox.TextProperty);
                searchTextBox.Text = string.Empty;
                // Works on the brush cloned in BindSearchWatermark. A Freezable clone is unfrozen,
                // so its opacity can be changed.
                searchTextBox.Foreground.Opacity = 1;
                searchTextBox.FontStyle = FontStyles.Normal;
            }
        }

        internal void FocusSearchTextBox()
        {
            if (searchTextBox != null)
            {
                searchTextBox.Focus();
            }
        }

        // Opens the localized not-found balloon when the template supplies one.
        internal void ShowTextNotFoundBalloon()
        {
            if (searchNotFoundBalloon != null)
            {
                searchNotFoundBalloon.IsBalloonOpen = true;
            }
        }

        // Shows the watermark with a half-transparent clone of the current foreground brush and
        // italic text. Then it binds Text to the localized SearchWatermark so a language change
        // updates it.
        private void BindSearchWatermark()
        {
            // Cloning first means the brush shared with other elements is not dimmed, and a frozen
            // brush would not accept the Opacity change.
            Brush opacityBrush = searchTextBox.Foreground.Clone();
            opacityBrush.Opacity = 0.5;
            searchTextBox.Foreground = opacityBrush;
            searchTextBox.FontStyle = FontStyles.Italic;
            searchTextBox.Text = ViewManager.LocalizationManager.SearchWatermark;
            ViewManager.LocalizationManager.SetBinding(searchTextBox, TextBox.TextProperty, "SearchWatermark");
        }

        // The tool buttons set ActiveTool through commands. UpdateControls then rechecks the
        // toggle that matches the installed tool.
        private void zoomInToolButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.SetZoomInToolCommand != null && Commands.SetZoomInToolCommand.CanExecute(null))
                {
                    Commands.SetZoomInToolCommand.Execute(null);
                }
            }
        }

        private void zoomOutToolButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.SetZoomOutToolCommand != null && Commands.SetZoomOutToolCommand.CanExecute(null))
                {
                    Commands.SetZoomOutToolCommand.Execute(null);
                }
            }
        }

        private void regionZoomToolButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.SetZoomToRegionToolCommand != null && Commands.SetZoomToRegionToolCommand.CanExecute(null))
                {
                    Commands.SetZoomToRegionToolCommand.Execute(null);
                }
            }
        }

        private void dynamicZoomToolButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.SetDynamicZoomToolCommand != null && Commands.SetDynamicZoomToolCommand.CanExecute(null))
                {
                    Commands.SetDynamicZoomToolCommand.Execute(null);
                }
            }
        }

        private void wholePageZoomButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.WholePageZoomCommand != null && Commands.WholePageZoomCommand.CanExecute(null))
                {
                    Commands.WholePageZoomCommand.Execute(null);
                }
            }
        }

        private void pageWidthZoomButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.PageWidthZoomCommand != null && Commands.PageWidthZoomCommand.CanExecute(null))
                {
                    Commands.PageWidthZoomCommand.Execute(null);
                }
            }
        }

        private void zoom100Button_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.PageZoom100Command != null && Commands.PageZoom100Command.CanExecute(null))
                {
                    Commands.PageZoom100Command.Execute(null);
                }
            }
        }

        // Converts the slider's log value into a zoom factor and applies it without a history
        // entry. Changes made from UpdateControls are skipped through zoomSliderSuspended.
        private void zoomSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!zoomSliderSuspended)
            {
                if (!zoomSliderRememberedPosition)
                {
                    zoomSliderRememberedPosition = true;
                }
                // Reverses the log scale: a slider value of 0.693 gives e^0.693, about 2, that is
                // 200 percent.
                double newZoom = Math.Exp(e.NewValue);
                // Values within 5 percent of 100 snap to exactly 1. A slider value of ln 1.04
                // gives 1.04 and becomes 1, so 100 percent is easy to hit while dragging.
                if (Math.Abs(newZoom - 1) < 0.05)
                {
                    newZoom = 1;
                }
                // The false argument is passed where SetZoom passes true. The slider step is kept
                // out of whatever the view model records for that flag.
                ViewManager.ViewModel.ChangeZoom(newZoom, false);
            }
        }

        private void zoomSlider_DragCompleted(object sender, EventArgs e)
        {
            zoomSliderRememberedPosition = false;
        }

        private void increaseZoomButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.IncreaseZoomCommand != null && Commands.IncreaseZoomCommand.CanExecute(null))
                {
                    Commands.IncreaseZoomCommand.Execute(null);
                }
            }
        }

        private void decreaseZoomButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.DecreaseZoomCommand != null && Commands.DecreaseZoomCommand.CanExecute(null))
                {
                    Commands.DecreaseZoomCommand.Execute(null);
                }
            }
        }

        private void backwardButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.HistoryBackwardCommand != null && Commands.HistoryBackwardCommand.CanExecute(null))
                {
                    Commands.HistoryBackwardCommand.Execute(null);
                }
            }
        }

        private void forwardButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.HistoryForwardCommand != null && Commands.HistoryForwardCommand.CanExecute(null))
                {
                    Commands.HistoryForwardCommand.Execute(null);
                }
            }
        }

        // Only Enter commits here; other keys wait until focus is lost.
        private void currentPageTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                UpdatePageNumberByText(currentPageTextBox.Text);
            }
        }

        private void goToNextPageButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.GoToNextPageCommand != null && Commands.GoToNextPageCommand.CanExecute(null))
                {
                    Commands.GoToNextPageCommand.Execute(null);
                }
            }
        }

        private void goToPrevPageButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.GoToPreviousPageCommand != null && Commands.GoToPreviousPageCommand.CanExecute(null))
                {
                    Commands.GoToPreviousPageCommand.Execute(null);
                }
            }
        }
        private void goToLastPageButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.GoToLastPageCommand != null && Commands.GoToLastPageCommand.CanExecute(null))
                {
                    Commands.GoToLastPageCommand.Execute(null);
                }
            }
        }
        private void goToFirstPageButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.GoToFirstPageCommand != null && Commands.GoToFirstPageCommand.CanExecute(null))
                {
                    Commands.GoToFirstPageCommand.Execute(null);
                }
            }
        }

        private void currentPageTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            UpdatePageNumberByText(currentPageTextBox.Text);
        }

        // Navigates to a page only when it is within 1 to the page count and differs from the
        // current one, saving the current view first so Backward returns to it. An out-of-range
        // number, such as 0 or 11 in a ten-page document, triggers UpdateControls to restore the
        // toolbar.
        private void UpdatePageNumber(int pageNumber)
        {
            if (pageNumber > 0 && pageNumber <= ViewManager.DocumentManager.Document.Pages.Count)
            {
                // The equality check avoids adding a history entry when UpdateControls writes back
                // the page that is already shown.
                if (ViewManager.ViewModel.PageNumber != pageNumber)
                {
                    ViewManager.RememberViewModel();
                    ViewManager.ViewModel.PageNumber = pageNumber;
                }
            }
            else
            {
                UpdateControls();
            }
        }

        // Parses the page box text. Non-numeric or out-of-range text, such as "abc" or "0", makes
        // UpdateControls overwrite the box with the current page.
        private void UpdatePageNumberByText(string text)
        {
            int pageNumber = 0;
            if (int.TryParse(text, out pageNumber) && pageNumber > 0 &&
                pageNumber <= ViewManager.DocumentManager.Document.Pages.Count)
            {
                if (ViewManager.ViewModel.PageNumber != pageNumber)
                {
                    ViewManager.RememberViewModel();
                    ViewManager.ViewModel.PageNumber = pageNumber;
                }
            }
            else
            {
                UpdateControls();
            }
        }

        // CLR wrappers for the per-format busy flags. They can be bound, for example to show
        // progress while that format's export runs.
        public bool ProcessingExportPdf
        {
            get { return (bool) GetValue(ProcessingExportPdfProperty); }
            set { SetValue(ProcessingExportPdfProperty, value); }
        }

        public bool ProcessingExportXps
        {
            get { return (bool) GetValue(ProcessingExportXpsProperty); }
            set { SetValue(ProcessingExportXpsProperty, value); }
        }

        public bool ProcessingExportRtf
        {
            get { return (bool) GetValue(ProcessingExportRtfProperty); }
            set { SetValue(ProcessingExportRtfProperty, value); }
        }

        public bool ProcessingExportXlsx
        {
            get { return (bool) GetValue(ProcessingExportXlsxProperty); }
            set { SetValue(ProcessingExportXlsxProperty, value); }
        }

        public bool ProcessingExportExcel
        {
            get { return (bool) GetValue(ProcessingExportExcelProperty); }
            set { SetValue(ProcessingExportExcelProperty, value); }
        }

        public bool ProcessingExportHtml
        {
            get { return (bool) GetValue(ProcessingExportHtmlProperty); }
            set { SetValue(ProcessingExportHtmlProperty, value); }
        }

        private void pdfExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.ExportToPdfCommand != null && Commands.ExportToPdfCommand.CanExecute(null))
                {
                    Commands.ExportToPdfCommand.Execute(null);
                }
            }
        }

        // With the default option set, exports straight to PDF. Otherwise it opens a modal options
        // dialog centred on the owning window and exports only if the dialog raises
        // ParametersAccepted.
        private void OnExportToPdf(bool useDefaulOption)
        {
            if (useDefaulOption)
            {
                DocumentManager.Export("pdf");
                return;
            }
            var pdfdialog = new PdfOptionsDialog(this);
            pdfdialog.Owner = Window.GetWindow(this);
            pdfdialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The handler reads PdfExportOption from this viewer at the moment the dialog accepts.
            // The dialog is constructed with this viewer as its argument.
            pdfdialog.ParametersAccepted += (obj, arg) => DocumentManager.Export("pdf", PdfExportOption);
            pdfdialog.ShowDialog();
        }

        private void xpsExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.ExportToXpsCommand != null && Commands.ExportToXpsCommand.CanExecute(null))
                {
                    Commands.ExportToXpsCommand.Execute(null);
                }
            }
        }

        // XPS export takes no options, so the flag is ignored.
        private void OnExportToXps(bool useDefaulOption)
        {
            DocumentManager.Export("xps");
        }

        private void rtfExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.ExportToRtfCommand != null && Commands.ExportToRtfCommand.CanExecute(null))
                {
                    Commands.ExportToRtfCommand.Execute(null);
                }
            }
        }

        private void OnExportToRtf(bool useDefaulOption)
        {
            DocumentManager.Export("rtf");
        }

        private void excelExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.ExportToExcelCommand != null && Commands.ExportToExcelCommand.CanExecute(null))
                {
                    Commands.ExportToExcelCommand.Execute(null);
                }
            }
        }

        private void xlsxExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.ExportToXlsxCommand != null && Commands.ExportToXlsxCommand.CanExecute(null))
                {
                    Commands.ExportToXlsxCommand.Execute(null);
                }
            }
        }
        // Same flow as PDF, but the accepted options come from the dialog's own ExportOptions
        // property, not from a property on this viewer.
        private void OnExportToXlsx(bool useDefaultOtions)
        {
            if (useDefaultOtions)
            {
                DocumentManager.Export("xlsx");
                return;
            }
            var frmOpenXMLExcelDialog = new ExcelOpenXMLOptionsDialog(this);
            frmOpenXMLExcelDialog.Owner = Window.GetWindow(this);
            frmOpenXMLExcelDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            frmOpenXMLExcelDialog.ParametersAccepted += (obj, arg) => DocumentManager.Export("xlsx", frmOpenXMLExcelDialog.ExportOptions);
            frmOpenXMLExcelDialog.ShowDialog();
        }


        // Excel flow: export directly with the default option, or after the options dialog accepts
        // using the viewer's ExcelExportOption.
        private void OnExportToExcel(bool useDefaulOption)
        {
            if (useDefaulOption)
            {
                DocumentManager.Export("excel");
                return;
            }
            var frmExcelDialog = new ExcelOptionsDialog(this);
            frmExcelDialog.Owner = Window.GetWindow(this);
            frmExcelDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            frmExcelDialog.ParametersAccepted += (obj, arg) => DocumentManager.Export("excel", ExcelExportOption);
            frmExcelDialog.ShowDialog();
        }

        private void htmlExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.ExportToHtmlCommand != null && Commands.ExportToHtmlCommand.CanExecute(null))
                {
                    Commands.ExportToHtmlCommand.Execute(null);
                }
            }
        }

        // HTML export takes no options, so the flag is ignored.
        private void OnExportToHtml(bool useDefaulOption)
        {
            DocumentManager.Export("html");
        }

        // Maps a DocumentManager filter name to its busy-flag property. The names match those
        // passed to Export, so "pdf" maps to ProcessingExportPdfProperty.
        private DependencyProperty GetProcessingExportProperty(string exportName)
        {
            switch (exportName)
            {
                case "excel":
                    return ProcessingExportExcelProperty;
                case "pdf":
                    return ProcessingExportPdfProperty;
                case "html":
                    return ProcessingExportHtmlProperty;
                case "rtf":
                    return ProcessingExportRtfProperty;
                case "xps":
                    return ProcessingExportXpsProperty;
                case "xlsx":
                    return ProcessingExportXlsxProperty;
            }
            // An unknown filter name returns null, and the export event handlers then leave every
            // flag unchanged.
            return null;
        }

        // Clears the format's busy flag, so CanExportTo* for that format becomes true again.
        private void DocumentManager_ExportCompleted(object sender, ExportStateChangedEventArgs e)
        {
            var property = GetProcessingExportProperty(e.FilterName);
            if (property != null)
            {
                SetValue(property, false);
            }
        }

        // Sets the format's busy flag, which blocks a second export of the same format until
        // completion.
        private void DocumentManager_ExportStarted(object sender, ExportStateChangedEventArgs e)
        {
            var property = GetProcessingExportProperty(e.FilterName);
            if (property != null)
            {
                SetValue(property, true);
            }
        }

        private void printButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.PrintCommand != null && Commands.PrintCommand.CanExecute(null))
                {
                    Commands.PrintCommand.Execute(null);
                }
            }
        }

        // Called through PrintCommand or Print(), both gated by CanPrint.
        private void OnPrint()
        {
            DocumentManager.Print();
        }

        // Rendering can complete on a worker thread, so displaying is queued asynchronously on the
        // dispatcher. DisplayDocument then rebuilds the manager and clears history.
        private void Source_RenderCompleted(object sender, EventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(()=> DisplayDocument()));
        }


        private void panToolButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.SetPanToolCommand != null && Commands.SetPanToolCommand.CanExecute(null))
                {
                    Commands.SetPanToolCommand.Execute(null);
                }
            }
        }

        private void singlePageViewButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.SetSinglePageModeCommand != null && Commands.SetSinglePageModeCommand.CanExecute(null))
                {
                    Commands.SetSinglePageModeCommand.Execute(null);
                }
            }
        }

        private void continuedPageViewButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null)
            {
                if (Commands.SetContinuedPageModeCommand != null && Commands.SetContinuedPageModeCommand.CanExecute(null))
                {
                    Commands.SetContinuedPageModeCommand.Execute(null);
                }
            }
        }

        // Runs once the new document is loaded: it installs the pan tool, restores the saved
        // report state, publishes the page count, closes the navigation column and fills the
        // bookmark and thumbnail panes.
        private void docManager_DocumentLoaded(object sender, EventArgs e)
        {
            ViewManager.Tool = new PanTool(ViewManager);
            // Runs after the tool is installed. The view state remembered before the reload can
            // then be reapplied to the new document.
            ViewManager.RestoreReportState();
            // PageCount is updated only inside this block, so without a page count text block in
            // the template the property stays at its previous value.
            if (pageCountTextBlock != null)
            {
                pageCountTextBlock.Text = DocumentManager.Document.Pages.Count.ToString();
                PageCount = DocumentManager.Document.Pages.Count;
            }
            // The column is closed before the tree loads, and LoadDocumentTree may close it again
            // when no bookmarks exist.
            HideDocumentElement();
            LoadDocumentTree();
            LoadPageThumbnails();
        }

        // Delivers a finished thumbnail image for a page to the thumbnail pane.
        private void DocumentManager_ThumbnailLoaded(object sender, ThumbnailLoaded e)
        {
            DocumentThumbnailsElement.SetThumbnailImage(e.PageNumber, e.ImageSource);
        }

        private void thumbnails_GotFocus(object sender, RoutedEventArgs e)
        {
            ViewManager.UpdateView(false);
        }

        // Loaded can fire more than once, for example after the control is re-parented. The null
        // check creates the wheel manager only on the first call, using the root of the visual
        // tree.
        private void ReportViewer_Loaded(object sender, RoutedEventArgs e)
        {
            if (mouseWheelManager == null)
                mouseWheelManager = new MouseWheelManager(VisualTreeHelperUtils.GetRootElement(this) as UIElement);
        }

        // Key events go to the current tool, so a tool can react to keys.
        private void ReportViewer_KeyUp(object sender, KeyEventArgs e)
        {
            if (ViewManager != null && ViewManager.Tool != null)
            {
                ViewManager.Tool.KeyUp(e);
            }
        }

        private void ReportViewer_KeyDown(object sender, KeyEventArgs e)
        {
            if (ViewManager != null && ViewManager.Tool != null)
            {
                ViewManager.Tool.KeyDown(e);
            }
        }

        // Scales the wheel delta by MouseWheelSpeed before giving it to the tool, and marks the
        // event handled so no other listener scrolls as well.
        void IMouseWheelListener.OnMouseWheel(Managing.MouseWheelEventArgs e)
        {
            ViewManager.Tool.MouseWheel(e.Delta*MouseWheelSpeed);
            e.Handled = true;
        }

        // The canvases come from the document presenter, and are null until a template supplies
        // one.
        System.Windows.Controls.Canvas IView.ContentLayer
        {
            get { return documentView!=null?documentView.ContentLayer:null; }
        }

        System.Windows.Controls.Canvas IView.AdornersLayer
        {
            get { return documentView != null ? documentView.AdornersLayer : null; }
        }

        ViewManager IView.ViewManager
        {
            get { return ViewManager; }
        }

        // The ViewManager calls this after view changes, which refreshes the whole toolbar.
        void IView.UpdateView()
        {
            UpdateControls();
        }

        // Keeps ActiveTool in step when ViewManager switches tools on its own.
        void IView.OnToolChanged()
        {
            UpdateActiveTool();
        }

        // Falls back to 1 by 1 without a presenter, so size-based zoom calculations do not divide
        // by zero.
        Size IView.ClientSize
        {
            get { return documentView != null ? documentView.ClientSize : new Size(1, 1); }
        }

        #region Commands

        // Rendering only needs a source; a document does not have to exist yet.
        private bool CanRenderDocument()
        {
            return !(Source == null);
        }

        // True only when the manager holds a document and the view model is a DocumentViewModel.
        // Most Can* predicates below depend on it, so during rendering, errors or an empty model
        // the related buttons and API calls do nothing.
        private bool IsBrowseMode()
        {
            bool isDocumentAvailable = DocumentManager != null && DocumentManager.Document != null;
            bool isDocumentViewModel = ViewManager.ViewModel is DocumentViewModel;
            if (isDocumentAvailable)
            {
                return isDocumentViewModel;
            }
            return false;
        }

        private bool CanRefresh()
        {
            return IsBrowseMode();
        }
        // History commands also need ViewManager to hold an earlier or later entry.
        private bool CanHistoryBackward()
        {
            return ViewManager.CanBackward && IsBrowseMode();
        }

        private bool CanHistoryForward()
        {
            return ViewManager.CanForward && IsBrowseMode();
        }

        // "First page" is available whenever a previous page exists, so on page 1 both first and
        // previous are disabled.
        private bool CanGoToFirstPage()
        {
            return ViewManager.ViewModel.CanGoToPrevPage && IsBrowseMode();
        }

        private bool CanGoToPreviousPage()
        {
            return ViewManager.ViewModel.CanGoToPrevPage && IsBrowseMode();
        }
        // "Last page" follows CanGoToNextPage, so both are disabled on the final page.
        private bool CanGoToLastPage()
        {
            return ViewManager.ViewModel.CanGoToNextPage && IsBrowseMode();
        }
        private bool CanGoToNextPage()
        {
            return ViewManager.ViewModel.CanGoToNextPage && IsBrowseMode();
        }

        private bool CanIncreaseZoom()
        {
            return IsBrowseMode();
        }

        private bool CanDecreaseZoom()
        {
            return IsBrowseMode();
        }

        // Each format is blocked while its own export runs; other formats stay available.
        private bool CanExportToPdf()
        {
            return CanExport() && !ProcessingExportPdf;
        }

        private bool CanExportToXps()
        {
            return CanExport() && !ProcessingExportXps;
        }

        private bool CanExportToExcel()
        {
            return CanExport() && !ProcessingExportExcel;
        }
        private bool CanExportToXlsx()
        {
            return CanExport() && !ProcessingExportXlsx;
        }

        private bool CanExportToHtml()
        {
            return CanExport() && !ProcessingExportHtml;
        }

        private bool CanExportToRtf()
        {
            return CanExport() && !ProcessingExportRtf;
        }

        private bool CanExport()
        {
            return IsBrowseMode();
        }

        private bool CanPrint()
        {
            return IsBrowseMode();
        }

        private bool CanPageZoom100()
        {
            return IsBrowseMode();
        }

        private bool CanWholePageZoom()
        {
            return IsBrowseMode();
        }

        private bool CanPageWidthZoom()
        {
            return IsBrowseMode();
        }

        private bool CanSetZoomOutTool()
        {
            return IsBrowseMode();
        }

        private bool CanSetZoomInTool()
        {
            return IsBrowseMode();
        }

        private bool CanSetDynamicZoomTool()
        {
            return IsBrowseMode();
        }

        private bool CanSetZoomToRegionTool()
        {
            return IsBrowseMode();
        }

        private bool CanSetPanTool()
        {
            return IsBrowseMode();
        }

        private bool CanSetZoom()
        {
            return IsBrowseMode();
        }

        private bool CanSetSinglePageView()
        {
            return IsBrowseMode();
        }

        private bool CanSetContinuedPageView()
        {
            return IsBrowseMode();
        }

        // Needs browse mode, non-empty text in the box when a box exists, and no watermark
        // showing, so the watermark text is never searched.
        private bool CanSearch()
        {
            if (IsBrowseMode())
            {
                return (searchTextBox == null || !string.IsNullOrEmpty(searchTextBox.Text)) &&
                       !DocumentManager.IsSearchWathermarkVisible;
            }
            return false;
        }

        // Continuing a search also needs the previous search to have found text.
        private bool CanSearchPrevious()
        {
            return CanSearch() && !DocumentManager.TextNotFound;
        }

        private bool CanSearchNext()
        {
            return CanSearch() && !DocumentManager.TextNotFound;
        }

        // The command variants check only browse mode and the not-found flag, since the text
        // arrives as the command parameter and not from the box.
        private bool CanSearchText()
        {
            return IsBrowseMode();
        }

        private bool CanSearchPreviousText()
        {
            return CanSearchText() && !DocumentManager.TextNotFound;
        }

        private bool CanSearchNextText()
        {
            return CanSearchText() && !DocumentManager.TextNotFound;
        }

        private bool CanRefreshDocument()
        {
            return IsBrowseMode();
        }

        #endregion

        #region Executions

        // Maps the PageModel enum to a view-model type. Values other than Continued and Single are
        // ignored.
        private void SetPageModel(PageModel model)
        {
            switch (model)
            {
                case PageModel.Continued:
                    SetPageModel(typeof (ContinuedPageModel));
                    break;
                case PageModel.Single:
                    SetPageModel(typeof (SinglePageModel));
                    break;
            }
        }

        // Creates the model through a constructor that takes the ViewManager, copies settings from
        // the current model through AssignParameters, and installs it with false as the second
        // argument of SetViewModel, where OnClearViewArea passes true.
        private void SetPageModel(Type modelType)
        {
            var viewModel =
                Activator.CreateInstance(modelType, ViewManager) as DocumentViewModel;
            viewModel.AssignParameters(ViewManager.ViewModel);
            ViewManager.SetViewModel(viewModel, false);
        }

        // Moves back one entry in the ViewManager history. The public wrapper first checks
        // CanHistoryBackward.
        private void OnHistoryBackward()
        {
            ViewManager.Backward();
        }

        private void OnHistoryForward()
        {
            ViewManager.Forward();
        }

        // Sets a fixed 100 percent scale.
        private void OnPageZoom100()
        {
            SetZoom(ZoomMode.Scale, 1);
        }

        // The scale of 1 is ignored, because SetZoom uses only the mode for WholePage and
        // PageWidth.
        private void OnWholePageZoom()
        {
            SetZoom(ZoomMode.WholePage, 1);
        }

        private void OnPageWidthZoom()
        {
            SetZoom(ZoomMode.PageWidth, 1);
        }

        // Tool choice goes through ActiveTool, so coercion and the change callback decide which
        // tool object gets installed.
        private void OnSetPanTool()
        {
            ActiveTool = ReportViewerTool.Pan;
        }

        private void OnSetZoomOutTool()
        {
            ActiveTool = ReportViewerTool.ZoomOut;
        }

        private void OnSetZoomInTool()
        {
            ActiveTool = ReportViewerTool.ZoomIn;
        }

        private void OnSetDynamicZoomTool()
        {
            ActiveTool = ReportViewerTool.DynamicZoom;
        }

        private void OnSetZoomToRegionTool()
        {
            ActiveTool = ReportViewerTool.ZoomToRegion;
        }

        // Each navigation step saves the current view first, so Backward returns to the page the
        // user left.
        private void OnGoToFirstPage()
        {
            ViewManager.RememberViewModel();
            ViewManager.ViewModel.GoToFirstPage();
        }



        private void OnGoToPreviousPage()
        {
            ViewManager.RememberViewModel();
            ViewManager.ViewModel.GoToPrevPage();
        }

        private void OnGoToNextPage()
        {
            ViewManager.RememberViewModel();
            ViewManager.ViewModel.GoToNextPage();
        }

        private void OnGoToLastPage()
        {
            ViewManager.RememberViewModel();
            ViewManager.ViewModel.GoToLastPage();
        }

        private void OnSetSinglePageView()
        {
            SetPageModel(PageModel.Single);
        }

        private void OnSetContinuedPageView()
        {
            SetPageModel(PageModel.Continued);
        }

        // Steps the zoom in by the view model's own increment.
        private void OnIncreaseZoom()
        {
            ViewManager.ViewModel.ZoomIn(true);
        }

        private void OnDecreaseZoom()
        {
            ViewManager.ViewModel.ZoomOut(true);
        }

        // Replaces the view model with an EmptyModel, so IsBrowseMode is false while it is
        // installed if EmptyModel is not a DocumentViewModel. It also clears the cursor layer's
        // cursor when that service is registered.
        private void OnClearViewArea()
        {
            ViewManager.SetViewModel(new EmptyModel(ViewManager), true);
            CursorLayer cursorLayer = ViewManager.GetService<CursorLayer>();
            if (cursorLayer != null)
            {
                cursorLayer.SetCursor(null, 0, 0);
            }
        }

        // Search entry point shared by the public Search, SearchNext and SearchPrevious overloads.
        // It does nothing without a manager.
        private void OnSearch(string text, SearchDirection direction, bool fromBeginning)
        {
            if (DocumentManager != null)
            {
                DocumentManager.Search(text, direction, fromBeginning);
            }
        }

        #endregion

        #region API

        // Starts a new render: builds a fresh manager, resets the search box, shows the rendering
        // state and asks the source to prepare. The document appears later through RenderCompleted
        // and DisplayDocument.
        public void RenderDocument()
        {
            try
            {
                if (CanRenderDocument())
                {
                    // The manager is rebuilt before preparing, so events from the new render reach
                    // a manager that holds none of the old document's state.
                    ResetDocumentManager();
                    ResetUIElements();
                    ViewManager.DocumentManager.SwitchToRenderMode();
                    Source.Prepare();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from preparing are shown through the manager's error handling rather
                // than passed to the caller.
                DocumentManager.HandleError(ex);
            }
        }

        // Exports to a stream and hands the result to the callback. Unlike Export, this method
        // does not check the busy flags or browse mode.
        public void ExportToStream(ExportFormat format, Action<ExportResult> callback)
        {
            // The filter name is the enum name in lower case, so ExportFormat.Xlsx becomes "xlsx",
            // matching the names in GetProcessingExportProperty.
            var filter = Enum.GetName(typeof (ExportFormat), format).ToLower();
            DocumentManager.ExportToStream(filter, callback);
        }

        // Exports without showing any options dialog.
        public void Export(ExportFormat format)
        {
            this.Export(format, true);
        }

        // Each format goes through its CanExportTo* check first. A format that is busy, or
        // requested outside browse mode, is skipped without notice.
        public void Export(ExportFormat format, bool useDefaultOption)
        {
            switch (format)
            {
                case ExportFormat.Excel:
                    if (CanExportToExcel()) { OnExportToExcel(useDefaultOption); }
                    break;
                case ExportFormat.Html:
                    if (CanExportToHtml()) { OnExportToHtml(useDefaultOption); }
                    break;
                case ExportFormat.Pdf:
                    if (CanExportToPdf()) { OnExportToPdf(useDefaultOption); }
                    break;
                case ExportFormat.Rtf:
                    if (CanExportToRtf()) { OnExportToRtf(useDefaultOption); }
                    break;
                case ExportFormat.Xps:
                    if (CanExportToXps()) { OnExportToXps(useDefaultOption); }
                    break;
                case ExportFormat.Xlsx:
                    if (CanExportToXlsx()) { OnExportToXlsx(useDefaultOption); }
                    break;
            }
        }

        // The public API methods that follow repeat one pattern: check the same predicate that
        // enables the matching button, then run the same handler the command uses.
        public void Print()
        {
            if (CanPrint())
            {
                OnPrint();
            }
        }

        public void HistoryBackward()
        {
            if (CanHistoryBackward())
            {
                OnHistoryBackward();
            }
        }

        public void HistoryForward()
        {
            if (CanHistoryForward())
            {
                OnHistoryForward();
            }
        }

        public void PageZoom100()
        {
            if (CanPageZoom100())
            {
                OnPageZoom100();
            }
        }

        public void WholePageZoom()
        {
            if (CanWholePageZoom())
            {
                OnWholePageZoom();
            }
        }

        public void PageWidthZoom()
        {
            if (CanPageWidthZoom())
            {
                OnPageWidthZoom();
            }
        }

        public void SetPanTool()
        {
            if (CanSetPanTool())
            {
                OnSetPanTool();
            }
        }

        public void SetZoomOutTool()
        {
            if (CanSetZoomOutTool())
            {
                OnSetZoomOutTool();
            }
        }

        public void SetZoomInTool()
        {
            if (CanSetZoomInTool())
            {
                OnSetZoomInTool();
            }
        }

        public void SetDynamicZoomTool()
        {
            if (CanSetDynamicZoomTool())
            {
                OnSetDynamicZoomTool();
            }
        }

        public void SetZoomToRegionTool()
        {
            if (CanSetZoomToRegionTool())
            {
                OnSetZoomToRegionTool();
            }
        }

        // Starts a forward search from the beginning with the search box text. The gate is
        // IsBrowseMode, not CanSearch.
        public void Search()
        {
            if (IsBrowseMode())
            {
                OnSearch(searchTextBox.Text, SearchDirection.Forward, true);
            }
        }

        public void Search(string text)
        {
            if (IsBrowseMode())
            {
                OnSearch(text, SearchDirection.Forward, true);
            }
        }

        // Continues backward from the current hit. It requires CanSearchPrevious, so it does
        // nothing after a miss or an edit of the search text.
        public void SearchPrevious()
        {
            if (CanSearchPrevious())
            {
                OnSearch(searchTextBox.Text, SearchDirection.Backward, false);
            }
        }

        public void SearchPrevious(string text)
        {
            if (CanSearchPrevious())
            {
                OnSearch(text, SearchDirection.Backward, false);
            }
        }

        // Continues forward from the current hit, under the same conditions as SearchPrevious.
        public void SearchNext()
        {
            if (CanSearchNext())
            {
                OnSearch(searchTextBox.Text, SearchDirection.Forward, false);
            }
        }

        public void SearchNext(string text)
        {
            if (CanSearchNext())
            {
                OnSearch(text, SearchDirection.Forward, false);
            }
        }

        public void GoToFirstPage()
        {
            if (CanGoToFirstPage())
            {
                OnGoToFirstPage();
            }
        }

        public void GoToPreviousPage()
        {
            if (CanGoToPreviousPage())
            {
                OnGoToPreviousPage();
            }
        }

        public void GoToNextPage()
        {
            if (CanGoToNextPage())
            {
                OnGoToNextPage();
            }
        }

        public void GoToLastPage()
        {
            if (CanGoToLastPage())
            {
                OnGoToLastPage();
            }
        }

        public void SetSinglePageView()
        {
            if (CanSetSinglePageView())
            {
                OnSetSinglePageView();
            }
        }

        public void SetContinuedPageView()
        {
            if (CanSetContinuedPageView())
            {
                OnSetContinuedPageView();
            }
        }

        public void IncreaseZoom()
        {
            if (CanIncreaseZoom())
            {
                OnIncreaseZoom();
            }
        }

        public void DecreaseZoom()
        {
            if (CanDecreaseZoom())
            {
                OnDecreaseZoom();
            }
        }

        // WholePage and PageWidth ignore the scale argument, while Scale uses it. Other modes are
        // ignored, as is every call outside browse mode.
        public void SetZoom(ZoomMode mode, double scale)
        {
            if (CanSetZoom())
            {
                switch (mode)
                {
                    case ZoomMode.WholePage:
                    case ZoomMode.PageWidth:
                        ViewManager.ViewModel.ChangeZoom(mode, true);
                        break;
                    case ZoomMode.Scale:
                        ViewManager.ViewModel.ChangeZoom(scale, true);
                        break;
                }
            }
        }

        // Public form of OnClearViewArea, with no browse-mode check.
        public void ClearViewArea()
        {
            OnClearViewArea();
        }

        // Pushes the current view model state onto the history, as the navigation handlers do
        // before they move.
        public void SaveInHistory()
        {
            ViewManager.RememberViewModel();
        }

        // The colorizer maps a string, passed by the manager, to a brush. This overload uses
        // opacity 0.3.
        public void HighlightControls(Func<string, Brush> colorizer)
        {
            DocumentManager.Highlight(colorizer, 0.3);
        }

        public void HighlightControls(Func<string, Brush> colorizer, double opacity)
        {
            DocumentManager.Highlight(colorizer, opacity);
        }

        public void ResetHighlight()
        {
            DocumentManager.ResetHighlight();
        }

        // Disposal goes through a virtual hook so subclasses can release their own resources as
        // well.
        public void Dispose()
        {
            OnDisposing();
        }

        // Disposes the ViewManager, then the DocumentManager read through it.
        protected virtual void OnDisposing()
        {
            if (ViewManager != null)
            {
                ViewManager.Dispose();
            }
            if (DocumentManager != null)
            {
                DocumentManager.Dispose();
            }
        }

        bool IReportViewer.CanCancelRendering
        {
            get { return this.CanCancelRendering; }
        }

        // Only IManagedReportSource exposes CancelPrepare, so cancellation is offered only for
        // such sources.
        public bool CanCancelRendering
        {
            get { return this.Source is IManagedReportSource; }
        }

        void IReportViewer.CancelRendering()
        {
            this.CancelRendering();
        }

        // Asks a managed source to stop preparing. For other sources the call does nothing; a
        // cancelled render is reported through Source_RenderCanceled.
        public void CancelRendering()
        {
            if (this.Source is IManagedReportSource)
            {
                ((IManagedReportSource)this.Source).CancelPrepare();
            }
        }


        #endregion
    }
}
