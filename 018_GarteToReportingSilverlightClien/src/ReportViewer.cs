/*
 * Implements a templated report viewer control that hands a report name, a parameter dictionary
 * and a WCF binding to a DocumentManager, shows the rendered pages, and offers paging, zoom tools,
 * text search, history, export, printing and a thumbnail or bookmark side panel. ViewManager is
 * the shared hub: it holds the document manager, the current view model, the active tool and the
 * history, and it calls back into this control through IView.UpdateView. OnApplyTemplate looks up
 * template parts by name, and their clicks run ReportViewerCommand objects whose predicates mostly
 * come down to IsBrowseMode, meaning a loaded document shown in a DocumentViewModel. After each
 * change, UpdateControls works out every button's enabled and checked state again from
 * ViewManager. RenderDocument must run before anything can be shown; the DocumentLoaded event it
 * wires then fills in the page count, bookmarks and thumbnails.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using GarteTo.Reporting.Silverlight.Client.Commands;
using GarteTo.Reporting.Silverlight.Client.Export;
using GarteTo.Reporting.Silverlight.Client.Localization;
using GarteTo.Reporting.Silverlight.Client.Printing;
using GarteTo.Reporting.Silverlight.Client.ReportService;
using GarteTo.Reporting.Silverlight.Client.Utils;

namespace GarteTo.Reporting.Silverlight.Client
{
    // Declares the named template parts the control looks for. OnApplyTemplate fetches each one
    // with GetTemplateChild and an 'as' cast, so a part that is missing or has another type leaves
    // its field null. Several fields use a narrower type than declared here: the export and print
    // fields are cast to ToolButton. A template element that is only a ButtonBase under one of
    // those names is therefore neither wired nor hidden. The navigation panel parts are looked up
    // the same way but are not listed in these attributes.
    [TemplatePart(Name = SearchNotFoundBalloonName, Type = typeof(ToolBalloon))]
    [TemplatePart(Name = XlsxExportButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = HtmlExportButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = PdfExportButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = BackwardButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = ContinuedPageViewButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = DocumentPresenterName, Type = typeof(DocumentPresenter))]
    [TemplatePart(Name = DynamicZoomToolButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = ForwardButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = MultiPageViewButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = SinglePageViewButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = PanToolButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = RegionZoomToolButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = ZoomInToolButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = ZoomOutToolButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = WholePageZoomButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = PageWidthZoomButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = Zoom100ButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = SearchTextBoxName, Type = typeof(TextBox))]
    [TemplatePart(Name = SearchNextButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = SearchPrevButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = DecreaseZoomButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = RefreshButtonElementName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = IncreaseZoomButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = XpsExportButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = RtfExportButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = GoToFirstPageButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = GoToPrevPageButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = GoToNextPageButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = GoToLastPageButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = CurrentPageTextBoxName, Type = typeof(TextBox))]
    [TemplatePart(Name = PageCountTextBlockName, Type = typeof(TextBlock))]
    [TemplatePart(Name = ExcelExportButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = ZoomSliderName, Type = typeof(ToolSlider))]
    [TemplatePart(Name = CsvExportButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = CurrentZoomLabelName, Type = typeof(TextBlock))]
    [TemplatePart(Name = SearchButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = PrintButtonName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = SilentPrintButtonName, Type = typeof(ButtonBase))]

    /// <summary>
    /// ReportViewer
    /// </summary>
    public class ReportViewer : Control, IMouseWheelListener, IView, IReportViewer
    {
        #region constants
        // Each name must match an x:Name in the control template, because GetTemplateChild looks
        // parts up by these exact strings. Renaming a constant without changing the template
        // leaves the matching field null, and that feature silently drops out.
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
        private const string XlsxExportButtonName = "XlsxExportButton";
        private const string HtmlExportButtonName = "HtmlExportButton";
        private const string CsvExportButtonName = "CsvExportButton";
        private const string CurrentZoomLabelName = "CurrentZoomLabel";
        private const string SearchButtonName = "SearchButton";
        private const string ExportDialogName = "ExportDialog";
        private const string PrintButtonName = "PrintButton";
        private const string SilentPrintButtonName = "SilentPrintButton";
        private const string SearchNotFoundBalloonName = "SearchNotFoundBalloon";
        private const string NavigationPanelName = "NavigationPanel";
        private const string ThumbnailsNavigationButtonName = "ThumbnailsNavigationButton";
        private const string BookmarkNavigationButtonName = "BookmarkNavigationButton";
        private const string DocumentElementColumnName = "DocumentElementColumn";
        private const string NavigationDocumentSpliterName = "NavigationDocumentSpliter";
        private const string DocumentBookmarkElementName = "DocumentBookmarkElement";
        private const string DocumentThumbnailsElementName = "DocumentThumbnailsElement";
        // Besides naming the template part, this string is also passed to LocalizeBindTooltip as
        // the localization property for the refresh button's tooltip, so it must also exist as a
        // key there.
        private const string RefreshButtonElementName = "RefreshButton";
        #endregion

        #region fields
        // Created on the first print by VerifyPrintInit, which sizes it from the page count of
        // DocumentManager.PrintDocument at that moment. Later print calls reuse the same instance
        // and only change SilentMode.
        private PrintClass printClass;
        // The option dialogs are built on the first export that asks for options, not at startup.
        // Each gets a single OK click handler when it is created. Later exports of the same format
        // show the same dialog instance again, so the dialog keeps the options the user chose last
        // time.
        private GarteTo.Reporting.Silverlight.Client.Export.PdfOptionsDialog frmPdfDialog;
        private ExcelOptionsDialog frmExcelDialog;
        private ExcelOpenXMLOptionsDialog frmOpenXMLExcelDialog;
        private CsvExportOptionsDialog frmCsvDialog;
        // Set to true by the first slider ValueChanged that is not suppressed, and reset to false
        // when a slider drag completes.
        private bool zoomSliderRememberedPosition;
        // Set to true while UpdateControls writes the slider value from the view model's zoom.
        // This lets zoomSlider_ValueChanged tell that write apart from user input, so the write
        // does not feed back into ChangeZoom.
        private bool zoomSliderSuspended;
        // The WCF binding used both for rendering (it is passed to DocumentManager.RenderDocument)
        // and for loading localization resources. SetReportServiceClientBinding replaces it, and
        // the new binding applies from the next render onwards.
        private Binding binding;
        // Holds the navigation column width while the side panel is hidden, so showing thumbnails
        // or bookmarks again restores the last width. It starts at 200 pixels and is updated when
        // the panel is hidden and when the splitter is released.
        private GridLength saveColumnWidth;
        private ViewManager viewManager;
        // This single dictionary lives as long as the control. Callers fill it through the
        // Parameters getter, and its current contents are passed on every render and refresh.
        private Dictionary<string, object> parameters;
        // Static, so all viewers in the application share one wheel manager. It is created by
        // whichever viewer raises Loaded first, using that viewer's root element.
        private static MouseWheelManager mouseWheelManager;
        private ToggleButton panToolButton;
        private ToggleButton zoomInToolButton;
        private ToggleButton zoomOutToolButton;
        private ToggleButton regionZoomToolButton;
        private ToggleButton dynamicZoomToolButton;
        private ButtonBase backwardButton;
        private ButtonBase forwardButton;
        private ToolButton rtfExportButton;
        private ToolButton xpsExportButton;
        private ToolButton pdfExportButton;
        private ToolButton excelExportButton;
        private ToolButton xlsxExportButton;
        private ToolButton htmlExportButton;
        private ToolButton csvExportButton;
        private ButtonBase goToFirstPageButton;
        private ButtonBase goToPrevPageButton;
        private TextBox currentPageTextBox;
        private TextBlock pageCountTextBlock;
        private ButtonBase goToNextPageButton;
        private ButtonBase goToLastPageButton;
        private TextBlock currentZoomLabel;
        private ButtonBase decreaseZoomButton;
        private ToolSlider zoomSlider;
        private ButtonBase increaseZoomButton;
        private ToggleButton wholePageZoomButton;
        private ToggleButton pageWidthZoomButton;
        private ToggleButton zoom100Button;
        private TextBox searchTextBox;
        private ButtonBase searchNextButton;
        private ButtonBase searchPrevButton;
        private ButtonBase searchButton;
        private StackPanel NavigationPanel;
        private ToggleImageButton ThumbnailsNavigationButton;
        private ToggleImageButton BookmarkNavigationButton;
        private ColumnDefinition DocumentElementColumn;
        private GridSplitter NavigationDocumentSpliter;
        private DocumentBookmark DocumentBookmarkElement;
        private DocumentThumbnails DocumentThumbnailsElement;
        private ToggleButton onePageViewButton;
        private ToggleButton continuedPageViewButton;
        private DocumentPresenter documentView;
        private ToggleButton multiPageViewButton;
        private ToolButton printButton;
        private ToolButton silentPrintButton;
        private ToolBalloon searchNotFoundBalloon;
        private ToolButton RefreshButton;
        #endregion

        #region default values of resource settings

        // The default is an empty string. Each change runs ServiceUrlPropertyChangedCallback,
        // which reloads localization resources through the current binding field.
        public static DependencyProperty ServiceUrlProperty = DependencyProperty.Register("ServiceUrl", typeof(string), typeof(ReportViewer),
            new PropertyMetadata(string.Empty, ServiceUrlPropertyChangedCallback));

        public static DependencyProperty ReportNameProperty = DependencyProperty.Register("ReportName", typeof(string), typeof(ReportViewer),
            new PropertyMetadata(string.Empty));
        #endregion

        #region default values
        public static readonly DependencyProperty PageGapProperty = DependencyProperty.Register("PageGap", typeof(double), typeof(ReportViewer),
            new PropertyMetadata((double)5));

        public static readonly DependencyProperty PageMarginProperty = DependencyProperty.Register("PageMargin", typeof(double), typeof(ReportViewer),
            new PropertyMetadata((double)5));

        public static readonly DependencyProperty ViewOptionsProperty = DependencyProperty.Register("ViewOptions", typeof(ViewOptions), typeof(ReportViewer),
            new PropertyMetadata(null));

        // Multiplies the raw wheel delta before it reaches the active tool. With the default of
        // 40, one wheel notch reporting a delta of 120 becomes a value of 4800 passed to
        // Tool.MouseWheel.
        public static readonly DependencyProperty MouseWheelSpeedProperty = DependencyProperty.Register("MouseWheelSpeed", typeof(double), typeof(ReportViewer),
            new PropertyMetadata((double)40));

        public static readonly DependencyProperty AnimationDurationProperty = DependencyProperty.Register("AnimationDuration", typeof(Duration), typeof(ReportViewer),
            new PropertyMetadata(new Duration(TimeSpan.FromSeconds(0.2))));

        public static readonly DependencyProperty LoadingStateStyleProperty = DependencyProperty.Register("LoadingStateStyle", typeof(Style), typeof(ReportViewer),
            null);

        public static readonly DependencyProperty LoadingPageStyleProperty = DependencyProperty.Register("LoadingPageStyle", typeof(Style), typeof(ReportViewer),
            null);

        public static readonly DependencyProperty PagePresenterStyleProperty = DependencyProperty.Register("PagePresenterStyle", typeof(Style), typeof(ReportViewer),
            null);

        public static readonly DependencyProperty ErrorPresenterStyleProperty = DependencyProperty.Register("ErrorPresenterStyle", typeof(Style), typeof(ReportViewer),
            null);

        public static readonly DependencyProperty NoReportStyleProperty = DependencyProperty.Register("NoReportStyle", typeof(Style), typeof(ReportViewer),
            null);

        public static readonly DependencyProperty SelectStyleProperty = DependencyProperty.Register("SelectStyle", typeof(Style), typeof(ReportViewer),
            null);

        public static readonly DependencyProperty RenderingStateStyleProperty = DependencyProperty.Register("RenderingStateStyle", typeof(Style), typeof(ReportViewer),
            null);

        public static readonly DependencyProperty PrintingDialogStyleProperty = DependencyProperty.Register("PrintingDialogStyle", typeof(Style), typeof(ReportViewer),
            null);

        public static readonly DependencyProperty PrintingDialogBorderBrushProperty = DependencyProperty.Register("PrintingDialogBorderBrush", typeof(Brush), typeof(ReportViewer),
            null);

        public static readonly DependencyProperty PrintingDialogChromeBrushProperty = DependencyProperty.Register("PrintingDialogChromeBrush", typeof(Brush), typeof(ReportViewer),
            null);

        // The default 0.1 is a fraction in the range 0 to 1. The CLR setter below drops values
        // outside that range, and VerifyPrintInit binds the printer object to this property.
        public static readonly DependencyProperty PrintingPageIndentWidthProperty = DependencyProperty.Register("PrintingPageIndentWidth", typeof(double), typeof(ReportViewer),
            new PropertyMetadata((double)0.1));

        public static readonly DependencyProperty PrintingPageIndentHeightProperty = DependencyProperty.Register("PrintingPageIndentHeight", typeof(double), typeof(ReportViewer),
            new PropertyMetadata((double)0.1));

        public static readonly DependencyProperty ToolBarBackgroundProperty = DependencyProperty.Register("ToolBarBackground", typeof(Brush), typeof(ReportViewer),
            null);

        public static readonly DependencyProperty ToolBarVisibleProperty = DependencyProperty.Register("ToolBarVisible", typeof(Visibility), typeof(ReportViewer),
            new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty StatusBarVisibleProperty = DependencyProperty.Register("StatusBarVisible", typeof(Visibility), typeof(ReportViewer),
            new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty ToolBarForegroundProperty = DependencyProperty.Register("ToolBarForeground", typeof(Brush), typeof(ReportViewer),
            null);

        public static readonly DependencyProperty PanToolCursorTemplateProperty = DependencyProperty.Register("PanToolCursorTemplate", typeof(ControlTemplate), typeof(ReportViewer),
            null);

        public static readonly DependencyProperty NavigationPanelBackgroundProperty = DependencyProperty.Register("NavigationPanelBackground", typeof(Brush), typeof(ReportViewer),
            null);

        // The metadata is null, so the default is false. It is true while the thumbnails or
        // bookmark pane is open. While it is false, the navigation strip fades to 0.5 opacity when
        // the mouse leaves it.
        public static readonly DependencyProperty IsActiveNavigationPanelProperty = DependencyProperty.Register("IsActiveNavigationPanel", typeof(bool), typeof(ReportViewer),
            null);

        // Registered with a change callback that turns visibility into NavigationPanelWidth. The
        // callback runs only when the value actually changes, so the default Visible does not set
        // a width by itself.
        public static readonly DependencyProperty VisibilityNavigationPanelProperty = DependencyProperty.Register("VisibilityNavigationPanel", typeof(Visibility), typeof(ReportViewer),
            new PropertyMetadata(Visibility.Visible, OnVisibilityNavigationPanel));

        // Written by OnVisibilityNavigationPanel: 0 when the panel is collapsed and 36 otherwise.
        public static readonly DependencyProperty NavigationPanelWidthProperty = DependencyProperty.Register("NavigationPanelWidth", typeof(double), typeof(ReportViewer),
            null);

        public static readonly DependencyProperty DocumentElementBackgroundProperty = DependencyProperty.Register("DocumentElementBackground", typeof(Brush), typeof(ReportViewer),
            null);

        public static readonly DependencyProperty BookmarkVisibilityProperty = DependencyProperty.Register("BookmarkVisibility", typeof(Visibility), typeof(ReportViewer),
            new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty ThumbnailsVisibilityProperty = DependencyProperty.Register("ThumbnailsVisibility", typeof(Visibility), typeof(ReportViewer),
            new PropertyMetadata(Visibility.Visible));

        // Set by LoadPageThumbnails from the thumbnail width. It is then applied as the navigation
        // column's MinWidth each time a pane is shown.
        public static readonly DependencyProperty DocumentColumnMinWidthProperty = DependencyProperty.Register("DocumentColumnMinWidth", typeof(double), typeof(ReportViewer),
            null);

        public static readonly DependencyProperty ExcelOptionsDialogStyleProperty = DependencyProperty.Register("ExcelOptionsDialogStyle", typeof(Style), typeof(ReportViewer),
            null);
        
        public static readonly DependencyProperty XlsxOptionsDialogStyleProperty = DependencyProperty.Register("XlsxOptionsDialogStyle", typeof(Style), typeof(ReportViewer),
            null);

        public static readonly DependencyProperty CsvOptionsDialogStyleProperty = DependencyProperty.Register("CsvOptionsDialogStyle", typeof(Style), typeof(ReportViewer),
            null);

        public static readonly DependencyProperty PDFOptionsDialogStyleProperty = DependencyProperty.Register("PDFOptionsDialogStyle", typeof(Style), typeof(ReportViewer),
            null);

        // Forwards to ViewManager. It is null until the first RenderDocument or refresh creates a
        // manager, so callers that may run before that check for null.
        private DocumentManager DocumentManager
        {
            get { return ViewManager.DocumentManager; }
        }

        // Returns -1 when there is no document. This makes UpdatePageNumber's range check
        // 1..PagesCount fail for every number. With a 12-page document, 1 through 12 are accepted
        // and 0 or 13 are rejected.
        internal int PagesCount
        {
            get
            {
                if (DocumentManager != null && DocumentManager.Document != null)
                {
                    return DocumentManager.Document.Pages.Count;
                }
                return -1;
            }
        }

        public ViewManager ViewManager
        {
            get { return viewManager; }
        }

        // Exposes the encoding list held by EncodingProvider.AvailableEncodings. Nothing is
        // fetched here.
        public List<EncodingDescriptor> ServerEncodings
        {
            get { return EncodingProvider.AvailableEncodings; }
        }

        // Reads and writes the template's search box directly. Before the template is applied, the
        // getter returns null and the setter does nothing. While the watermark is showing, the box
        // text is the localized watermark, so the getter returns that string.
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

        public string ServiceUrl
        {
            get { return (string)GetValue(ServiceUrlProperty); }
            set { SetValue(ServiceUrlProperty, value); }
        }

        // Runs on every ServiceUrl change, including a change to an empty string. It reloads
        // localized resources using whatever binding is stored at that moment. The null checks
        // cover a change made before ViewManager or its LocalizationManager exists.
        private static void ServiceUrlPropertyChangedCallback(DependencyObject depObject, DependencyPropertyChangedEventArgs args)
        {
            var reportViewer = depObject as ReportViewer;
            if (reportViewer != null && reportViewer.ViewManager != null && reportViewer.ViewManager.LocalizationManager != null)
            {
                reportViewer.ViewManager.LocalizationManager.LoadResources(reportViewer.binding);
            }
        }

        // Passed to DocumentManager.RenderDocument on each render. History navigation overwrites
        // it with the name returned by ViewManager.Backward or Forward.
        public string ReportName
        {
            get { return (string)GetValue(ReportNameProperty); }
            set { SetValue(ReportNameProperty, value); }
        }

        public double PageGap
        {
            get { return (double)GetValue(PageGapProperty); }
            set { SetValue(PageGapProperty, value); }
        }

        public double PageMargin
        {
            get { return (double)GetValue(PageMarginProperty); }
            set { SetValue(PageMarginProperty, value); }
        }

        // Getter only: callers change the dictionary's contents but cannot replace the instance.
        public Dictionary<string, object> Parameters
        {
            get { return parameters; }
        }

        // The constructor assigns a fresh ViewOptions. ApplyTemplateViewOptions reads it only
        // while the template is being applied, so changing the options later does not show or hide
        // toolbar buttons until the template is applied again.
        public ViewOptions ViewOptions
        {
            get { return (ViewOptions)GetValue(ViewOptionsProperty); }
            set { SetValue(ViewOptionsProperty, value); }
        }

        public double MouseWheelSpeed
        {
            get { return (double)GetValue(MouseWheelSpeedProperty); }
            set { SetValue(MouseWheelSpeedProperty, value); }
        }

        public Duration AnimationDuration
        {
            get { return (Duration)GetValue(AnimationDurationProperty); }
            set { SetValue(AnimationDurationProperty, value); }
        }

        public Style LoadingStateStyle
        {
            get { return (Style)GetValue(LoadingStateStyleProperty); }
            set { SetValue(LoadingStateStyleProperty, value); }
        }

        public Style LoadingPageStyle
        {
            get { return (Style)GetValue(LoadingPageStyleProperty); }
            set { SetValue(LoadingPageStyleProperty, value); }
        }

        public Style PagePresenterStyle
        {
            get { return (Style)GetValue(PagePresenterStyleProperty); }
            set { SetValue(PagePresenterStyleProperty, value); }
        }

        public Style ErrorPresenterStyle
        {
            get { return (Style)GetValue(ErrorPresenterStyleProperty); }
            set { SetValue(ErrorPresenterStyleProperty, value); }
        }

        public Style NoReportStyle
        {
            get { return (Style)GetValue(NoReportStyleProperty); }
            set { SetValue(NoReportStyleProperty, value); }
        }

        public Style SelectStyle
        {
            get { return (Style)GetValue(SelectStyleProperty); }
            set { SetValue(SelectStyleProperty, value); }
        }

        public Style RenderingStateStyle
        {
            get { return (Style)GetValue(RenderingStateStyleProperty); }
            set { SetValue(RenderingStateStyleProperty, value); }
        }

        public Style PrintingDialogStyle
        {
            get { return (Style)GetValue(PrintingDialogStyleProperty); }
            set { SetValue(PrintingDialogStyleProperty, value); }
        }

        public Brush PrintingDialogBorderBrush
        {
            get { return (Brush)GetValue(PrintingDialogBorderBrushProperty); }
            set { SetValue(PrintingDialogBorderBrushProperty, value); }
        }

        public Brush PrintingDialogChromeBrush
        {
            get { return (Brush)GetValue(PrintingDialogChromeBrushProperty); }
            set { SetValue(PrintingDialogChromeBrushProperty, value); }
        }

        // Read by the printer object through the binding that VerifyPrintInit creates, so changes
        // after the first print still reach it.
        public double PrintingPageIndentWidth
        {
            get { return (double)GetValue(PrintingPageIndentWidthProperty); }
            set
            {
                // A value outside 0..1, such as 1.5 or -0.2, is dropped without an error and the
                // previous value stays. Only this CLR setter checks the range: SetValue on the
                // property or a binding goes straight to the dependency property.
                if (value >= 0 && value <= 1)
                {
                    SetValue(PrintingPageIndentWidthProperty, value);
                }
            }
        }

        public double PrintingPageIndentHeight
        {
            get { return (double)GetValue(PrintingPageIndentHeightProperty); }
            set
            {
                // Same rule as the width: only values from 0 to 1 are stored, and the check
                // applies only through this setter.
                if (value >= 0 && value <= 1)
                {
                    SetValue(PrintingPageIndentHeightProperty, value);
                }
            }
        }

        public Brush ToolBarBackground
        {
            get { return (Brush)GetValue(ToolBarBackgroundProperty); }
            set { SetValue(ToolBarBackgroundProperty, value); }
        }

        public Visibility ToolBarVisible
        {
            get { return (Visibility)GetValue(ToolBarVisibleProperty); }
            set { SetValue(ToolBarVisibleProperty, value); }
        }

        public Visibility StatusBarVisible
        {
            get { return (Visibility)GetValue(StatusBarVisibleProperty); }
            set { SetValue(StatusBarVisibleProperty, value); }
        }

        public Brush ToolBarForeground
        {
            get { return (Brush)GetValue(ToolBarForegroundProperty); }
            set { SetValue(ToolBarForegroundProperty, value); }
        }

        public ControlTemplate PanToolCursorTemplate
        {
            get { return (ControlTemplate)GetValue(PanToolCursorTemplateProperty); }
            set { SetValue(PanToolCursorTemplateProperty, value); }
        }

        public Brush NavigationPanelBackground
        {
            get { return (Brush)GetValue(NavigationPanelBackgroundProperty); }
            set { SetValue(NavigationPanelBackgroundProperty, value); }
        }

        public bool IsActiveNavigationPanel
        {
            get { return (bool)GetValue(IsActiveNavigationPanelProperty); }
            set { SetValue(IsActiveNavigationPanelProperty, value); }
        }

        public Visibility VisibilityNavigationPanel
        {
            get { return (Visibility)GetValue(VisibilityNavigationPanelProperty); }
            set { SetValue(VisibilityNavigationPanelProperty, value); }
        }

        // Public static so it can serve as the property's change callback. Any value other than
        // Collapsed gives a width of 36, and Collapsed gives 0.
        public static void OnVisibilityNavigationPanel(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var reportViewer = (ReportViewer)obj;
            if ((Visibility)args.NewValue == Visibility.Collapsed)
            {
                reportViewer.NavigationPanelWidth = 0;
            }
            else
            {
                reportViewer.NavigationPanelWidth = 36;
            }
        }

        public double NavigationPanelWidth
        {
            get { return (double)GetValue(NavigationPanelWidthProperty); }
            set { SetValue(NavigationPanelWidthProperty, value); }
        }

        public Brush DocumentElementBackground
        {
            get { return (Brush)GetValue(DocumentElementBackgroundProperty); }
            set { SetValue(DocumentElementBackgroundProperty, value); }
        }

        public Visibility BookmarkVisibility
        {
            get { return (Visibility)GetValue(BookmarkVisibilityProperty); }
            set { SetValue(BookmarkVisibilityProperty, value); }
        }

        public Visibility ThumbnailsVisibility
        {
            get { return (Visibility)GetValue(ThumbnailsVisibilityProperty); }
            set { SetValue(ThumbnailsVisibilityProperty, value); }
        }

        public double DocumentColumnMinWidth
        {
            get { return (double)GetValue(DocumentColumnMinWidthProperty); }
            set { SetValue(DocumentColumnMinWidthProperty, value); }
        }

        public Style ExcelOptionsDialogStyle
        {
            get { return (Style)GetValue(ExcelOptionsDialogStyleProperty); }
            set { SetValue(ExcelOptionsDialogStyleProperty, value); }
        }

        public Style XlsxOptionsDialogStyle
        {
            get { return (Style)GetValue(XlsxOptionsDialogStyleProperty); }
            set { SetValue(XlsxOptionsDialogStyleProperty, value); }
        }

        public Style CsvOptionsDialogStyle
        {
            get { return (Style)GetValue(CsvOptionsDialogStyleProperty); }
            set { SetValue(CsvOptionsDialogStyleProperty, value); }
        }

        public Style PDFOptionsDialogStyle
        {
            get { return (Style)GetValue(PDFOptionsDialogStyleProperty); }
            set { SetValue(PDFOptionsDialogStyleProperty, value); }
        }

        // A plain auto-property, like the four that follow. Unlike the dependency properties
        // above, a change to it raises no change notification.
        public ExcelExportOptions ExcelExportOption
        {
            get;
            set;
        }

        public ExcelOpenXMLExportOptions ExcelOpenXMLExportOptions
        {
            get;
            set;
        }

        public ExcelOpenXMLExportOtions ExcelOpenXMLExportOtion
        {
            get;
            set;
        }

        public PdfExportOptions PdfExportOption
        {
            get;
            set;
        }

        public CsvExportOptions CsvExportOption
        {
            get;
            set;
        }

        // Returns null until OnApplyTemplate has found the DocumentPresenter part.
        Canvas IView.ContentLayer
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
            get
            {
                return ViewManager;
            }
        }

        // Returns a 1-by-1 size instead of an empty one when there is no presenter, so callers
        // always receive a positive size.
        Size IView.ClientSize
        {
            get
            {
                return documentView == null ? new Size(1, 1) : documentView.ClientSize;
            }
        }

        // The default is 1. The change callback fires only when the value actually changes, which
        // matters because UpdateControls writes this property every time it runs.
        public static readonly DependencyProperty CurrentPageNumberProperty = DependencyProperty.Register("CurrentPageNumber", typeof(int), typeof(ReportViewer),
            new PropertyMetadata(1, CurrentPageChangedCallback));

        /// <summary>
        /// The number of current page.
        /// </summary>
        public int CurrentPageNumber
        {
            get { return (int)GetValue(CurrentPageNumberProperty); }
            set { SetValue(CurrentPageNumberProperty, value); }
        }

        private static void CurrentPageChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var reportViewer = (ReportViewer)d;
            // Setting CurrentPageNumber moves the view through UpdatePageNumber, which rejects
            // numbers outside 1..page count. Without a loaded document no number is in range.
            reportViewer.UpdatePageNumber((int)e.NewValue);
        }


        // The default is 1, meaning 100 percent. Each change calls SetZoom with ZoomMode.Scale.
        // SetZoom does nothing unless IsBrowseMode holds.
        public static readonly DependencyProperty ZoomValueProperty = DependencyProperty.Register("ZoomValue", typeof(double), typeof(ReportViewer),
            new PropertyMetadata((double)1, ZoomValueChangedCallback));

        /// <summary>
        /// The scale of zoom.
        /// </summary>
        public double ZoomValue
        {
            get { return (double)GetValue(ZoomValueProperty); }
            set { SetValue(ZoomValueProperty, value); }
        }

        // Every write to ZoomValue comes through here, including the one in UpdateControls. That
        // write is why UpdateControls captures the Zoom object first and assigns it back
        // afterwards.
        private static void ZoomValueChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var reportViewer = (ReportViewer)d;
            reportViewer.SetZoom(ZoomMode.Scale, (double)e.NewValue);
        }


        // The setter is internal, so only this assembly can change the count; it is written when a
        // document finishes loading.
        public static readonly DependencyProperty PageCountProperty = DependencyProperty.Register("PageCount", typeof(int), typeof(ReportViewer),
            new PropertyMetadata(0));
         
        /// <summary>
        /// Gets the pages count.
        /// </summary>
        public int PageCount
        {
            get { return (int)GetValue(PageCountProperty); }
            internal set { SetValue(PageCountProperty, value); }
        }

        // Dependency property defaults are shared by every instance. The constructor therefore
        // calls InitializeCommands, which gives each viewer its own ReportViewerCommands instead
        // of this shared default.
        public static readonly DependencyProperty CommandsProperty = DependencyProperty.Register("Commands", typeof(ReportViewerCommands), typeof(ReportViewer),
            new PropertyMetadata(new ReportViewerCommands()));

        public ReportViewerCommands Commands
        {
            get { return (ReportViewerCommands)GetValue(CommandsProperty); }
            set { SetValue(CommandsProperty, value); }
        }

        // Copied into the printer object only when VerifyPrintInit first creates it.
        public static readonly DependencyProperty DetectPrintOrientationProperty = DependencyProperty.Register("DetectPrintOrientation", typeof(AutoRotateMode), typeof(ReportViewer),
            new PropertyMetadata(AutoRotateMode.Auto));

        public AutoRotateMode DetectPrintOrientation
        {
            get { return (AutoRotateMode)GetValue(DetectPrintOrientationProperty); }
            set { SetValue(DetectPrintOrientationProperty, value); }
        }

        // Also copied once, when the printer object is created.
        public static readonly DependencyProperty ScaleToFitProperty = DependencyProperty.Register("ScaleToFit", typeof(ScaleToFitMode), typeof(ReportViewer),
            new PropertyMetadata(ScaleToFitMode.None));

        public ScaleToFitMode ScaleToFit
        {
            get { return (ScaleToFitMode)GetValue(ScaleToFitProperty); }
            set { SetValue(ScaleToFitProperty, value); }
        }

        #endregion

        #region methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportViewer"/> class.
        /// </summary>
        public ReportViewer()
        {
            // Allows responses up to int.MaxValue bytes and five-minute open, send and close
            // timeouts. These values are used until SetReportServiceClientBinding supplies another
            // binding.
            binding = new BasicHttpBinding
            {
                MaxReceivedMessageSize = int.MaxValue,
                CloseTimeout = new TimeSpan(0, 5, 0),
                OpenTimeout = new TimeSpan(0, 5, 0),
                SendTimeout = new TimeSpan(0, 5, 0)
            };
            saveColumnWidth = new GridLength(200);
            parameters = new System.Collections.Generic.Dictionary<string, object>();
            // Makes the framework look up the default style, and so the control template, under
            // this type.
            DefaultStyleKey = typeof(ReportViewer);
            // The wheel manager needs the visual root, which only exists once the control is
            // loaded, so it is created in the Loaded handler rather than here.
            Loaded += ReportViewer_Loaded;

            // The ViewManager is the hub that the rest of the control talks to. It gets this
            // control as its view and is registered as the IReportViewer service, so components
            // that resolve that service reach the Raise* methods below.
            viewManager = new ViewManager();
            viewManager.View = this;
            viewManager.AddService(typeof(IReportViewer), this);
            // The LocalizationManager must exist before OnApplyTemplate runs, because tooltip
            // binding, the search watermark and the navigation elements all read it.
            viewManager.LocalizationManager = new GarteTo.Reporting.Silverlight.Client.Localization.LocalizationManager(viewManager);

            KeyDown += ReportViewer_KeyDown;
            KeyUp += ReportViewer_KeyUp;

            // Runs before ViewOptions is assigned and before any template exists. The command
            // lambdas only look up fields and ViewManager state when they run.
            InitializeCommands();

            ViewOptions = new ViewOptions();
        }

        // Unlike RenderDocument, a refresh neither records the current view in history nor clears
        // it. It only disposes the current manager and renders again with the same name,
        // parameters and binding.
        public void RefreshDocument()
        {
            if (CanRefreshDocument())
            {
                OnRefreshDocument();
            }
        }

        /// <summary>
        /// Export document with default options
        /// </summary>
        public void Export(ExportFormat format)
        {
            Export(format, true);
        }

        /// <summary>
        /// Export document using default options or options that specified via UI
        /// </summary>
        public void Export(ExportFormat format, bool useDefaultOption)
        {
            if (CanExport())
            {
                switch (format)
                {
                    case ExportFormat.Excel:
                        OnExportToExcel(useDefaultOption);
                        break;
                    case ExportFormat.Xlsx:
                        OnExportToXlsx(useDefaultOption);
                        break;
                    case ExportFormat.Html:
                        OnExportToHtml(useDefaultOption);
                        break;
                    case ExportFormat.Pdf:
                        OnExportToPdf(useDefaultOption);
                        break;
                    case ExportFormat.Rtf:
                        OnExportToRtf(useDefaultOption);
                        break;
                    case ExportFormat.Xps:
                        OnExportToXps(useDefaultOption);
                        break;
                    case ExportFormat.Csv:
                        OnExportToCsv(useDefaultOption);
                        break;
                }
            }
        }

        // With default options, it exports straight away through DocumentManager.Export with the
        // "csv" key. Otherwise it shows the options dialog, and the export runs from the OK
        // handler, only when the dialog's DialogResult is true at that point.
        private void OnExportToCsv(bool useDefaultOptions)
        {
            if (useDefaultOptions)
            {
                DocumentManager.Export("csv");
            }
            else
            {
                if (frmCsvDialog == null)
                {
                    frmCsvDialog = new CsvExportOptionsDialog(this);
                    frmCsvDialog.OKButton.Click += (obj, arg) =>
                    {
                        if (frmCsvDialog.DialogResult != null && frmCsvDialog.DialogResult.Value)
                        {
                            DocumentManager.Export("csv", frmCsvDialog.ExportOptions);
                        }
                    };
                }

                frmCsvDialog.Show();
            }
        }

        /// <summary>
        /// Make export to stream with custom options
        /// </summary>
        public void ExportToStream(ExportFormat format, ExportOptions exportOptions, Action<ExportResult> callBack)
        {
            ExportToStream(ExportConverter.GetExportName(format), exportOptions, callBack);
        }

        // Needs only a DocumentManager, not IsBrowseMode. When no manager exists the call returns
        // at once and callBack is never invoked.
        public void ExportToStream(string format, ExportOptions exportOptions, Action<ExportResult> callBack)
        {
            if (DocumentManager != null)
            {
                DocumentManager.ExportToStream(format, exportOptions, callBack);
            }
        }

        // Print and the other public actions below share one pattern: check the matching Can*
        // predicate, then run the On* method. The click handlers reach the same On* methods
        // through Commands instead.
        public void Print()
        {
            if (CanPrint())
            {
                OnPrint();
            }
        }

        // Silent printing additionally needs the application to be running outside the browser;
        // see CanPrintSilently.
        public void PrintSilently()
        {
            if (CanPrintSilently())
            {
                OnPrintSilently();
            }
        }

        // Goes back in ViewManager's history. OnHistoryBackward switches ReportName when the
        // history entry supplies one.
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

        // Searches the search box text from the start of the document. Only browse mode is
        // checked, not the watermark, so this method does not look at whether the box holds the
        // watermark text.
        public void Find()
        {
            if (IsBrowseMode())
            {
                OnSearch(searchTextBox.Text, SearchDirection.Forward, true);
            }
        }

        // Like Find, but with caller-supplied text, so it works even when the template has no
        // search box.
        public void FindText(string text)
        {
            if (IsBrowseMode())
            {
                OnSearch(text, SearchDirection.Forward, true);
            }
        }

        // CanSearchPrevious needs non-empty box text, a hidden watermark and TextNotFound being
        // false, so it only continues an earlier successful search.
        public void FindPrevious()
        {
            if (CanSearchPrevious())
            {
                OnSearch(searchTextBox.Text, SearchDirection.Backward, false);
            }
        }

        // Checks only browse mode and TextNotFound, not the search box, because the text is given
        // by the caller.
        public void FindPreviousText(string text)
        {
            if (CanSearchPreviousText())
            {
                OnSearch(text, SearchDirection.Backward, false);
            }
        }

        public void FindNext()
        {
            if (CanSearchNext())
            {
                OnSearch(searchTextBox.Text, SearchDirection.Forward, false);
            }
        }

        public void FindNextText(string text)
        {
            if (CanSearchNextText())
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

        public void SetSinglePageMode()
        {
            if (CanSetSinglePageView())
            {
                OnSetSinglePageView();
            }
        }

        public void SetContinuedPageMode()
        {
            if (CanSetContinuedPageModel())
            {
                OnSetContinuedPageModel();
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

        // The scale is used only for ZoomMode.Scale. For WholePage and PageWidth the view model
        // works out the zoom from the mode, so the helper methods below pass 1 as a placeholder.
        // Other modes do nothing.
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

        /// <summary>
        /// Clear view area.
        /// </summary>
        public void ClearViewArea()
        {
            OnClearViewArea();
        }

        /// <summary>
        /// Render report document with default mode.
        /// </summary>
        public void RenderDocument()
        {
            RenderDocument(true);
        }

        /// <summary>
        /// Render report document with default mode and history mode.
        /// </summary>
        public void RenderDocument(bool needClearHistory)
        {
            ViewManager.RememberViewModel();

            if (ViewManager.DocumentManager != null)
            {
                ViewManager.DocumentManager.Dispose();
            }
            
            ResetUIElements();

            if (needClearHistory)
            {
                ViewManager.ClearHistory();
            }
           
            OnRederDocument();
        }

        // Each command pairs an On* action with its Can* predicate. The On* methods do not check
        // again, so the predicate is the only gate; that is why every click handler calls
        // CanExecute before Execute. Render and clear always report executable. The find commands
        // call the public FindText methods, which do check again.
        private void InitializeCommands()
        {
            Commands = new ReportViewerCommands();
            Commands.RenderDocumentCommand = new ReportViewerCommand<object>(() => RenderDocument(), () => true);
            Commands.ClearViewAreaCommand = new ReportViewerCommand<object>(() => OnClearViewArea(), () => true);
            Commands.DecreaseZoomCommand = new ReportViewerCommand<object>(() => OnDecreaseZoom(), () => CanDecreaseZoom());
            Commands.IncreaseZoomCommand = new ReportViewerCommand<object>(() => OnIncreaseZoom(), () => CanIncreaseZoom());
            Commands.SetContinuedPageModeCommand = new ReportViewerCommand<object>(() => OnSetContinuedPageModel(), () => CanSetContinuedPageModel());
            Commands.SetSinglePageModeCommand = new ReportViewerCommand<object>(() => OnSetSinglePageView(), () => CanSetSinglePageView());
            Commands.GoToLastPageCommand = new ReportViewerCommand<object>(() => OnGoToLastPage(), () => CanGoToLastPage());
            Commands.GoToNextPageCommand = new ReportViewerCommand<object>(() => OnGoToNextPage(), () => CanGoToNextPage());
            Commands.GoToPreviousPageCommand = new ReportViewerCommand<object>(() => OnGoToPreviousPage(), () => CanGoToPreviousPage());
            Commands.GoToFirstPageCommand = new ReportViewerCommand<object>(() => OnGoToFirstPage(), () => CanGoToFirstPage());
            Commands.SetZoomToRegionToolCommand = new ReportViewerCommand<object>(() => OnSetZoomToRegionTool(), () => CanSetZoomToRegionTool());
            Commands.SetDynamicZoomToolCommand = new ReportViewerCommand<object>(() => OnSetDynamicZoomTool(), () => CanSetDynamicZoomTool());
            Commands.SetZoomInToolCommand = new ReportViewerCommand<object>(() => OnSetZoomInTool(), () => CanSetZoomInTool());
            Commands.SetZoomOutToolCommand = new ReportViewerCommand<object>(() => OnSetZoomOutTool(), () => CanSetZoomOutTool());
            Commands.SetPanToolCommand = new ReportViewerCommand<object>(() => OnSetPanTool(), () => CanSetPanTool());
            Commands.PageWidthZoomCommand = new ReportViewerCommand<object>(() => OnPageWidthZoom(), () => CanPageWidthZoom());
            Commands.WholePageZoomCommand = new ReportViewerCommand<object>(() => OnWholePageZoom(), () => CanWholePageZoom());
            Commands.PageZoom100Command = new ReportViewerCommand<object>(() => OnPageZoom100(), () => CanPageZoom100());
            Commands.HistoryForwardCommand = new ReportViewerCommand<object>(() => OnHistoryForward(), () => CanHistoryForward());
            Commands.HistoryBackwardCommand = new ReportViewerCommand<object>(() => OnHistoryBackward(), () => CanHistoryBackward());
            Commands.PrintCommand = new ReportViewerCommand<object>(() => OnPrint(), () => CanPrint());
            Commands.PrintSilentlyCommand = new ReportViewerCommand<object>(() => OnPrintSilently(), () => CanPrintSilently());
            Commands.RefreshDocumentCommand = new ReportViewerCommand<object>(() => OnRefreshDocument(), () => CanRefreshDocument());

            Commands.ExportToExcelCommand = new ReportViewerCommand<bool>((a) => OnExportToExcel(a), () => CanExport(), false);
            Commands.ExportToXlsxCommand = new ReportViewerCommand<bool>((a) => OnExportToXlsx(a), () => CanExport(), false);
            Commands.ExportToHtmlCommand = new ReportViewerCommand<bool>((a) => OnExportToHtml(a), () => CanExport(), false);
            Commands.ExportToCsvCommand = new ReportViewerCommand<bool>((a) => OnExportToCsv(a), () => CanExport(), false);
            Commands.ExportToPdfCommand = new ReportViewerCommand<bool>((a) => OnExportToPdf(a), () => CanExport(), false);
            Commands.ExportToRtfCommand = new ReportViewerCommand<bool>((a) => OnExportToRtf(a), () => CanExport(), false);
            Commands.ExportToXpsCommand = new ReportViewerCommand<bool>((a) => OnExportToXps(a), () => CanExport(), false);
            Commands.FindTextCommand = new ReportViewerCommand<string>(v => FindText(v), () => CanSearchText(), string.Empty);
            Commands.FindNextTextCommand = new ReportViewerCommand<string>(v => FindNextText(v), () => CanSearchNextText(), string.Empty);
            Commands.FindPreviousTextCommand = new ReportViewerCommand<string>(v => FindPreviousText(v), () => CanSearchPreviousText(), string.Empty);
        }

        // The DocumentLoaded and ThumbnailLoaded handlers are attached before RenderDocument is
        // called, so events from this render reach the viewer. PanTool is set here and set again
        // in docManager_DocumentLoaded once the document arrives.
        private void OnRederDocument()
        {
            ViewManager.DocumentManager = new DocumentManager(ViewManager);
            ViewManager.DocumentManager.DocumentLoaded += new EventHandler<EventArgs>(docManager_DocumentLoaded);
            ViewManager.DocumentManager.ThumbnailLoaded += new EventHandler<ThumbnailLoaded>(DocumentManager_ThumbnailLoaded);

            ViewManager.DocumentManager.RenderDocument(Parameters, ReportName, binding);
            ViewManager.Tool = new PanTool(ViewManager);
        }

        // Puts the watermark back in the search box when both the box and a document manager
        // exist. It does this by setting the manager's IsSearchWathermarkVisible flag and binding
        // the watermark text again.
        private void ResetUIElements()
        {
            if (searchTextBox != null && DocumentManager != null)
            {
                DocumentManager.IsSearchWathermarkVisible = true;
                BindSearchWatermark();
            }
        }

        // Shows or hides toolbar parts from ViewOptions. The export and print buttons are set
        // either way. The grouped buttons (page modes, history, paging, search, zoom) are only
        // collapsed when their option is off and are never made visible here. When ViewOptions is
        // null, the Excel button is the only part collapsed.
        private void ApplyTemplateViewOptions()
        {
            if (ViewOptions != null)
            {
                // browsing options
                if (!ViewOptions.PageModelNavigatorBrowsing)
                {
                    if (continuedPageViewButton != null)
                    {
                        continuedPageViewButton.Visibility = Visibility.Collapsed;
                    }

                    if (onePageViewButton != null)
                    {
                        onePageViewButton.Visibility = Visibility.Collapsed;
                    }
                }

                if (excelExportButton != null)
                {
                    if (ViewOptions.ExcelExportBrowsing == false)
                    {
                        excelExportButton.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        excelExportButton.Visibility = Visibility.Visible;
                    }
                }

                if (xlsxExportButton != null)
                {
                    if (ViewOptions.XlsxExportBrowsing == false)
                    {
                        xlsxExportButton.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        xlsxExportButton.Visibility = Visibility.Visible;
                    }
                }

                if (pdfExportButton != null)
                {
                    if (ViewOptions.PDFExportBrowsing == false)
                    {
                        pdfExportButton.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        pdfExportButton.Visibility = Visibility.Visible;
                    }
                }

                if (htmlExportButton != null)
                {
                    if (ViewOptions.HtmlExportBrowsing == false)
                    {
                        htmlExportButton.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        htmlExportButton.Visibility = Visibility.Visible;
                    }
                }
                // CSV
                if (csvExportButton != null)
                {
                    if (!ViewOptions.CsvExportBrowsing)
                    {
                        csvExportButton.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        csvExportButton.Visibility = Visibility.Visible;
                    }
                }

                // RefreshButton is fetched in ApplyTemplateRefreshElement, which OnApplyTemplate
                // calls before this method.
                if (!ViewOptions.RefreshButtonBrowsing && RefreshButton != null)
                {
                    RefreshButton.Visibility = Visibility.Collapsed;
                }

                if (rtfExportButton != null)
                {
                    if (ViewOptions.RTFExportBrowsing == false)
                    {
                        rtfExportButton.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        rtfExportButton.Visibility = Visibility.Visible;
                    }
                }

                if (xpsExportButton != null)
                {
                    if (ViewOptions.XPSExportBrowsing == false)
                    {
                        xpsExportButton.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        xpsExportButton.Visibility = Visibility.Visible;
                    }
                }

                if (printButton != null)
                {
                    if (ViewOptions.PrintElementBrowsing == false)
                    {
                        printButton.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        printButton.Visibility = Visibility.Visible;
                    }
                }

                if (silentPrintButton != null)
                {
                    if (ViewOptions.SilentPrintElementBrowsing == false)
                    {
                        silentPrintButton.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        silentPrintButton.Visibility = Visibility.Visible;
                    }
                }

                if (!ViewOptions.HistoryNavigatorBrowsing)
                {
                    if (backwardButton != null)
                    {
                        backwardButton.Visibility = Visibility.Collapsed;
                    }

                    if (forwardButton != null)
                    {
                        forwardButton.Visibility = Visibility.Collapsed;
                    }
                }

                if (!ViewOptions.PageNavigatorBrowsing)
                {
                    if (goToFirstPageButton != null)
                    {
                        goToFirstPageButton.Visibility = Visibility.Collapsed;
                    }

                    if (goToLastPageButton != null)
                    {
                        goToLastPageButton.Visibility = Visibility.Collapsed;
                    }

                    if (goToNextPageButton != null)
                    {
                        goToNextPageButton.Visibility = Visibility.Collapsed;
                    }

                    if (goToPrevPageButton != null)
                    {
                        goToPrevPageButton.Visibility = Visibility.Collapsed;
                    }
                }

                if (!ViewOptions.SearchElementsBrowsing)
                {
                    if (searchButton != null)
                    {
                        searchButton.Visibility = Visibility.Collapsed;
                    }

                    if (searchNextButton != null)
                    {
                        searchNextButton.Visibility = Visibility.Collapsed;
                    }

                    if (searchPrevButton != null)
                    {
                        searchPrevButton.Visibility = Visibility.Collapsed;
                    }

                    if (searchTextBox != null)
                    {
                        searchTextBox.Visibility = Visibility.Collapsed;
                    }
                }

                if (!ViewOptions.ZoomElementsBrowsing)
                {
                    if (zoom100Button != null)
                    {
                        zoom100Button.Visibility = Visibility.Collapsed;
                    }

                    if (zoomInToolButton != null)
                    {
                        zoomInToolButton.Visibility = Visibility.Collapsed;
                    }

                    if (zoomOutToolButton != null)
                    {
                        zoomOutToolButton.Visibility = Visibility.Collapsed;
                    }

                    if (regionZoomToolButton != null)
                    {
                        regionZoomToolButton.Visibility = Visibility.Collapsed;
                    }

                    if (dynamicZoomToolButton != null)
                    {
                        dynamicZoomToolButton.Visibility = Visibility.Collapsed;
                    }

                    if (increaseZoomButton != null)
                    {
                        increaseZoomButton.Visibility = Visibility.Collapsed;
                    }

                    if (decreaseZoomButton != null)
                    {
                        decreaseZoomButton.Visibility = Visibility.Collapsed;
                    }

                    if (zoomSlider != null)
                    {
                        zoomSlider.Visibility = Visibility.Collapsed;
                    }
                }

                // When the whole navigation panel is allowed, the thumbnails and bookmark buttons
                // can still be hidden one by one.
                if (!ViewOptions.NavigatePanelBrowsing)
                {
                    NavigationPanel.Visibility = Visibility.Collapsed;
                }
                else
                {
                    if(!ViewOptions.PagesNavigationElementBrowsing)
                    {
                        ThumbnailsNavigationButton.Visibility = Visibility.Collapsed;
                    }
                    if (!ViewOptions.BookmarkNavigationElementBrowsing)
                    {
                        BookmarkNavigationButton.Visibility = Visibility.Collapsed;
                    }
                } 
            }
            else
            {
                if (excelExportButton != null)
                {
                    excelExportButton.Visibility = Visibility.Collapsed;
                }
            }
        }

        private void ApplyTemplateRefreshElement()
        {
            // A template element with this name that is not a ToolButton is not wired.
            RefreshButton = GetTemplateChild(RefreshButtonElementName) as ToolButton;
            if (RefreshButton != null)
            {
                // The tooltip localization key here is the part name "RefreshButton" itself, not a
                // "Tooltip..." key like the other buttons.
                LocalizeBindTooltip(RefreshButton, RefreshButtonElementName);
                RefreshButton.Click += new RoutedEventHandler(RefreshButton_Click);
            }
        }

        // Each part is optional and is wired only if found. The search box gets handlers for key
        // presses, text changes and focus, which together run the watermark and enable search. Its
        // watermark is bound at once, so an empty box shows it from the start.
        private void ApplyTemplateSearchElements()
        {
            searchTextBox = GetTemplateChild(SearchTextBoxName) as TextBox;
            if (searchTextBox != null)
            {
                LocalizeBindTooltip(searchTextBox, "TooltipSearch");
                searchTextBox.KeyUp += new KeyEventHandler(searchTextBox_KeyUp);
                searchTextBox.TextChanged += new TextChangedEventHandler(searchTextBox_TextChanged);
                searchTextBox.LostFocus += new RoutedEventHandler(searchTextBox_LostFocus);
                searchTextBox.GotFocus += new RoutedEventHandler(searchTextBox_GotFocus);
                BindSearchWatermark();
            }

            searchNotFoundBalloon = GetTemplateChild(SearchNotFoundBalloonName) as ToolBalloon;
            if (searchNotFoundBalloon != null)
            {
                // The balloon text is bound to the localization manager's SearchNotFound property,
                // so it follows language changes. ShowTextNotFoundBalloon only opens the balloon.
                System.Windows.Data.Binding searchNotFoundTextBind = new System.Windows.Data.Binding("SearchNotFound")
                {
                    Source = ViewManager.LocalizationManager
                };
                searchNotFoundBalloon.SetBinding(ToolBalloon.TextProperty, searchNotFoundTextBind);
            }

            searchButton = GetTemplateChild(SearchButtonName) as ButtonBase;
            if (searchButton != null)
            {
                LocalizeBindTooltip(searchButton, "TooltipFind");
                searchButton.Click += new RoutedEventHandler(searchButton_Click);
            }

            searchNextButton = GetTemplateChild(SearchNextButtonName) as ButtonBase;
            if (searchNextButton != null)
            {
                LocalizeBindTooltip(searchNextButton, "TooltipFindNext");
                searchNextButton.Click += new RoutedEventHandler(searchNextButton_Click);
            }

            searchPrevButton = GetTemplateChild(SearchPrevButtonName) as ButtonBase;
            if (searchPrevButton != null)
            {
                LocalizeBindTooltip(searchPrevButton, "TooltipFindPrevious");
                searchPrevButton.Click += new RoutedEventHandler(searchPrevButton_Click);
            }
        }

        private void ApplyTemplateViewModelChangeButtons()
        {
            // All three page-mode buttons are wired. UpdateControls always keeps the multi-page
            // button collapsed and unchecked.
            onePageViewButton = GetTemplateChild(SinglePageViewButtonName) as ToggleButton;
            if (onePageViewButton != null)
            {
                LocalizeBindTooltip(onePageViewButton, "TooltipSinglePageMode");
                onePageViewButton.Click += new RoutedEventHandler(singlePageViewButton_Click);
            }

            continuedPageViewButton = GetTemplateChild(ContinuedPageViewButtonName) as ToggleButton;
            if (continuedPageViewButton != null)
            {
                LocalizeBindTooltip(continuedPageViewButton, "TooltipContinuedPageMode");
                continuedPageViewButton.Click += new RoutedEventHandler(continuedPageViewButton_Click);
            }

            multiPageViewButton = GetTemplateChild(MultiPageViewButtonName) as ToggleButton;
            if (multiPageViewButton != null)
            {
                LocalizeBindTooltip(multiPageViewButton, "TooltipMultiPageMode");
                multiPageViewButton.Click += new RoutedEventHandler(multiPageViewButton_Click);
            }
        }

        private void ApplyTemplateNavigationElements()
        {
            backwardButton = GetTemplateChild(BackwardButtonName) as ButtonBase;
            if (backwardButton != null)
            {
                LocalizeBindTooltip(backwardButton, "TooltipBackward");
                backwardButton.Click += new RoutedEventHandler(backwardButton_Click);
            }

            forwardButton = GetTemplateChild(ForwardButtonName) as ButtonBase;
            if (forwardButton != null)
            {
                LocalizeBindTooltip(forwardButton, "TooltipForward");
                forwardButton.Click += new RoutedEventHandler(forwardButton_Click);
            }

            goToFirstPageButton = GetTemplateChild(GoToFirstPageButtonName) as ButtonBase;
            if (goToFirstPageButton != null)
            {
                LocalizeBindTooltip(goToFirstPageButton, "TooltipFirstPage");
                goToFirstPageButton.Click += new RoutedEventHandler(goToFirstPageButton_Click);
            }

            goToLastPageButton = GetTemplateChild(GoToLastPageButtonName) as ButtonBase;
            if (goToLastPageButton != null)
            {
                LocalizeBindTooltip(goToLastPageButton, "TooltipLastPage");
                goToLastPageButton.Click += new RoutedEventHandler(goToLastPageButton_Click);
            }

            goToPrevPageButton = GetTemplateChild(GoToPrevPageButtonName) as ButtonBase;
            if (goToPrevPageButton != null)
            {
                LocalizeBindTooltip(goToPrevPageButton, "TooltipPreviousPage");
                goToPrevPageButton.Click += new RoutedEventHandler(goToPrevPageButton_Click);
            }

            goToNextPageButton = GetTemplateChild(GoToNextPageButtonName) as ButtonBase;
            if (goToNextPageButton != null)
            {
                LocalizeBindTooltip(goToNextPageButton, "TooltipNextPage");
                goToNextPageButton.Click += new RoutedEventHandler(goToNextPageButton_Click);
            }

            // A typed page number is committed on Enter or when the box loses focus, both through
            // UpdatePageNumberByText.
            currentPageTextBox = GetTemplateChild(CurrentPageTextBoxName) as TextBox;

            if (currentPageTextBox != null)
            {
                LocalizeBindTooltip(currentPageTextBox, "TooltipCurrentPage");
                currentPageTextBox.KeyUp += new KeyEventHandler(currentPageTextBox_KeyUp);
                currentPageTextBox.LostFocus += new RoutedEventHandler(currentPageTextBox_LostFocus);
            }

            // Receives the page count text when a document loads. It has no handlers.
            pageCountTextBlock = GetTemplateChild(PageCountTextBlockName) as TextBlock;
        }

        private void ApplyTemplateExportAndPrintElements()
        {
            htmlExportButton = GetTemplateChild(HtmlExportButtonName) as ToolButton;
            if (htmlExportButton != null)
            {
                LocalizeBindTooltip(htmlExportButton, "TooltipExportToHtml");
                htmlExportButton.Click += new RoutedEventHandler(htmlExportButton_Click);
            }

            // CSV
            csvExportButton = GetTemplateChild(CsvExportButtonName) as ToolButton;
            if (csvExportButton != null)
            {
                LocalizeBindTooltip(csvExportButton, "TooltipExportToCsv");
                csvExportButton.Click += new RoutedEventHandler(csvExportButton_Click);
            }

            excelExportButton = GetTemplateChild(ExcelExportButtonName) as ToolButton;
            if (excelExportButton != null)
            {
                LocalizeBindTooltip(excelExportButton, "TooltipExportToExcel");
                excelExportButton.Click += new RoutedEventHandler(excelExportButton_Click);
            }

            xlsxExportButton = GetTemplateChild(XlsxExportButtonName) as ToolButton;
            if (xlsxExportButton != null)
            {
                LocalizeBindTooltip(xlsxExportButton, "TooltipExportToXlsx");
                xlsxExportButton.Click += new RoutedEventHandler(xlsxExportButton_Click);
            }

            pdfExportButton = GetTemplateChild(PdfExportButtonName) as ToolButton;
            if (pdfExportButton != null)
            {
                LocalizeBindTooltip(pdfExportButton, "TooltipExportToPDF");
                pdfExportButton.Click += new RoutedEventHandler(pdfExportButton_Click);
            }

            rtfExportButton = GetTemplateChild(RtfExportButtonName) as ToolButton;
            if (rtfExportButton != null)
            {
                LocalizeBindTooltip(rtfExportButton, "TooltipExportToRTF");
                rtfExportButton.Click += new RoutedEventHandler(rtfExportButton_Click);
            }

            xpsExportButton = GetTemplateChild(XpsExportButtonName) as ToolButton;
            if (xpsExportButton != null)
            {
                LocalizeBindTooltip(xpsExportButton, "TooltipExportToXPS");
                xpsExportButton.Click += new RoutedEventHandler(xpsExportButton_Click);
            }

            printButton = GetTemplateChild(PrintButtonName) as ToolButton;
            if (printButton != null)
            {
                LocalizeBindTooltip(printButton, "TooltipPrint");
                printButton.Click += new RoutedEventHandler(printButton_Click);
            }

            silentPrintButton = GetTemplateChild(SilentPrintButtonName) as ToolButton;
            if (silentPrintButton != null)
            {
                LocalizeBindTooltip(silentPrintButton, "TooltipPrintSilently");
                silentPrintButton.Click += new RoutedEventHandler(printSilentlyButton_Click);
            }
        }

        private void ApplyTemplateZoomElements()
        {
            zoomInToolButton = GetTemplateChild(ZoomInToolButtonName) as ToggleButton;
            if (zoomInToolButton != null)
            {
                LocalizeBindTooltip(zoomInToolButton, "TooltipZoomIn");
                zoomInToolButton.Click += new RoutedEventHandler(zoomInToolButton_Click);
            }

            zoomOutToolButton = GetTemplateChild(ZoomOutToolButtonName) as ToggleButton;
            if (zoomOutToolButton != null)
            {
                LocalizeBindTooltip(zoomOutToolButton, "TooltipZoomOut");
                zoomOutToolButton.Click += new RoutedEventHandler(zoomOutToolButton_Click);
            }

            // The slider works on a natural-log scale. Its range runs from ln 0.1 ≈ -2.303 to ln
            // 10 ≈ 2.303, so zoom goes from 10% to 1000% with 100% at slider value 0. A
            // SmallChange of 1 multiplies or divides the zoom by e ≈ 2.718 per step.
            zoomSlider = GetTemplateChild(ZoomSliderName) as ToolSlider;
            if (zoomSlider != null)
            {
                zoomSlider.Minimum = Math.Log(0.1);
                zoomSlider.Maximum = Math.Log(10);
                zoomSlider.SmallChange = 1;
                zoomSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(zoomSlider_ValueChanged);
                zoomSlider.DragCompleted += new EventHandler(zoomSlider_DragCompleted);
            }

            decreaseZoomButton = GetTemplateChild(DecreaseZoomButtonName) as ButtonBase;
            if (decreaseZoomButton != null)
            {
                LocalizeBindTooltip(decreaseZoomButton, "TooltipZoomDecrease");
                decreaseZoomButton.Click += new RoutedEventHandler(decreaseZoomButton_Click);
            }

            increaseZoomButton = GetTemplateChild(IncreaseZoomButtonName) as ButtonBase;
            if (increaseZoomButton != null)
            {
                LocalizeBindTooltip(increaseZoomButton, "TooltipZoomIncrease");
                increaseZoomButton.Click += new RoutedEventHandler(increaseZoomButton_Click);
            }

            wholePageZoomButton = GetTemplateChild(WholePageZoomButtonName) as ToggleButton;
            if (wholePageZoomButton != null)
            {
                LocalizeBindTooltip(wholePageZoomButton, "TooltipWholePage");
                wholePageZoomButton.Click += new RoutedEventHandler(wholePageZoomButton_Click);
            }

            pageWidthZoomButton = GetTemplateChild(PageWidthZoomButtonName) as ToggleButton;
            if (pageWidthZoomButton != null)
            {
                LocalizeBindTooltip(pageWidthZoomButton, "TooltipPageWidth");
                pageWidthZoomButton.Click += new RoutedEventHandler(pageWidthZoomButton_Click);
            }

            zoom100Button = GetTemplateChild(Zoom100ButtonName) as ToggleButton;
            if (zoom100Button != null)
            {
                LocalizeBindTooltip(zoom100Button, "TooltipZoom100");
                zoom100Button.Click += new RoutedEventHandler(zoom100Button_Click);
            }

            regionZoomToolButton = GetTemplateChild(RegionZoomToolButtonName) as ToggleButton;
            if (regionZoomToolButton != null)
            {
                LocalizeBindTooltip(regionZoomToolButton, "TooltipZoomToRegion");
                regionZoomToolButton.Click += new RoutedEventHandler(regionZoomToolButton_Click);
            }

            dynamicZoomToolButton = GetTemplateChild(DynamicZoomToolButtonName) as ToggleButton;
            if (dynamicZoomToolButton != null)
            {
                LocalizeBindTooltip(dynamicZoomToolButton, "TooltipZoomDynamic");
                dynamicZoomToolButton.Click += new RoutedEventHandler(dynamicZoomToolButton_Click);
            }

            // Shows the zoom as a percentage. UpdateControls is its only writer.
            currentZoomLabel = GetTemplateChild(CurrentZoomLabelName) as TextBlock;
        }

        // The thumbnails and bookmark toggle buttons are looked up only when the NavigationPanel
        // part exists. The column, the panes and the splitter are looked up in any case. Both
        // panes receive the localization manager so their own text is localized.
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
                    ThumbnailsNavigationButton.Click += new RoutedEventHandler(ThumbnailsNavigationButton_Click);
                    ThumbnailsNavigationButton.MouseEnter += NavigationPanelButton_MouseEnter;
                    ThumbnailsNavigationButton.MouseLeave += NavigationPanelButton_MouseLeave;
                }

                BookmarkNavigationButton = GetTemplateChild(BookmarkNavigationButtonName) as ToggleImageButton;
                if (BookmarkNavigationButton != null)
                {
                    BookmarkNavigationButton.Click += new RoutedEventHandler(BookmarkNavigationButton_Click);
                    BookmarkNavigationButton.MouseEnter += NavigationPanelButton_MouseEnter;
                    BookmarkNavigationButton.MouseLeave += NavigationPanelButton_MouseLeave;
                }
            }

            DocumentElementColumn = GetTemplateChild(DocumentElementColumnName) as ColumnDefinition;
            DocumentBookmarkElement = GetTemplateChild(DocumentBookmarkElementName) as DocumentBookmark;
            if(DocumentBookmarkElement != null)
            {
                DocumentBookmarkElement.Collapse += new EventHandler(DocumentBookmarkElement_Collapse);
                DocumentBookmarkElement.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(DocumentBookmarkElement_SelectedItemChanged);
                DocumentBookmarkElement.SetLocalization(ViewManager.LocalizationManager);
            }
            DocumentThumbnailsElement = GetTemplateChild(DocumentThumbnailsElementName) as DocumentThumbnails;
            if (DocumentThumbnailsElement != null)
            {
                DocumentThumbnailsElement.Collapse += new EventHandler(DocumentThumbnailsElement_Collapse);
                DocumentThumbnailsElement.SelectedItemChanged += new SelectionChangedEventHandler(DocumentThumbnailsElement_SelectedItemChanged);
                DocumentThumbnailsElement.LoadThumbnail += new EventHandler<GetThumbnailsEventArgs>(DocumentThumbnailsElement_LoadThumbnail);
                DocumentThumbnailsElement.SetLocalization(ViewManager.LocalizationManager);
            }
            NavigationDocumentSpliter = GetTemplateChild(NavigationDocumentSpliterName) as GridSplitter;
            if (NavigationDocumentSpliter != null)
            {
                NavigationDocumentSpliter.MouseLeftButtonUp += new MouseButtonEventHandler(NavigationDocumentSpliter_MouseLeftButtonUp);
            }
        }

        /// <summary>
        /// Sets the connection options for the web report service.
        /// </summary>
        /// <param name="binding">
        /// The binding to apply to the connection to the web report service.
        /// </param>
        public void SetReportServiceClientBinding(Binding binding)
        {
            // A null binding is rejected at once, before the stored binding changes.
            if (binding == null)
            {
                throw new ArgumentNullException("binding");
            }

            // The new binding is used by the next RenderDocument or refresh. Resources are
            // reloaded only when ServiceUrl is set; the ServiceUrl change callback covers the case
            // where the URL is set later.
            this.binding = binding;
            if (string.IsNullOrEmpty(ServiceUrl))
            {
                return;
            }
            if (ViewManager != null && ViewManager.LocalizationManager != null)
            {
                ViewManager.LocalizationManager.LoadResources(binding);
            }
        }
        
        /// <summary>
        /// Builds a control's visual tree.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The DocumentPresenter gets the same ViewManager, so it draws whatever view model
            // ViewManager currently holds.
            documentView = GetTemplateChild(DocumentPresenterName) as DocumentPresenter;
            if (documentView != null)
            {
                documentView.ViewManager = ViewManager;
            }

            panToolButton = GetTemplateChild(PanToolButtonName) as ToggleButton;
            if (panToolButton != null)
            {
                LocalizeBindTooltip(panToolButton, "TooltipPan");
                panToolButton.Click += new RoutedEventHandler(panToolButton_Click);
            }

            // ApplyTemplateViewOptions has to run after every lookup, because it only hides parts
            // that were found. UpdateControls then sets the initial enabled and checked states.
            ApplyTemplateZoomElements();
            ApplyTemplateNavigationElements();
            ApplyTemplateViewModelChangeButtons();
            ApplyTemplateSearchElements();
            ApplyTemplateExportAndPrintElements();
            ApplyNavigationPanelElements();
            ApplyTemplateRefreshElement();
            ApplyTemplateViewOptions();

            UpdateControls();
        }

        // This is the single place where the toolbar state is recomputed. It runs after template
        // application, through IView.UpdateView whenever ViewManager reports a change, and after
        // search box edits and rejected page numbers. isEnabled needs both a loaded document and a
        // DocumentViewModel; most parts are enabled from that alone.
        private void UpdateControls()
        {
            if (documentView != null)
            {
                documentView.UpdateView();
            }

            bool documentIsExists = DocumentManager != null && DocumentManager.Document != null;
            bool isBrowseMode = ViewManager.ViewModel is DocumentViewModel;
            // This write runs the CurrentPageNumber callback, which calls UpdatePageNumber. That
            // call can come back into UpdateControls when the number is out of range. On that
            // second pass the value written is the same, the callback does not fire again, and the
            // recursion ends there.
            CurrentPageNumber = ViewManager.ViewModel.PageNumber;
            // Writing ZoomValue runs its callback, which calls SetZoom with a plain scale. The
            // Zoom object captured here is assigned back afterwards, so a mode such as PageWidth
            // or WholePage survives this refresh.
            Zoom viewZoom = ViewManager.ViewModel.Zoom;
            ZoomValue = ViewManager.ViewModel.Zoom.Scale;
            ViewManager.ViewModel.Zoom = viewZoom; // restore zoom mode
            bool isEnabled = documentIsExists && isBrowseMode;

            if (RefreshButton != null)
            {
                RefreshButton.IsEnabled = isEnabled;
            }

            if (backwardButton != null)
            {
                backwardButton.IsEnabled = ViewManager.CanBackward && isEnabled;
            }

            if (forwardButton != null)
            {
                forwardButton.IsEnabled = ViewManager.CanForward && isEnabled;
            }

            if (goToFirstPageButton != null)
            {
                // The first-page and previous-page buttons share the CanGoToPrevPage test, and the
                // last-page and next-page buttons share CanGoToNextPage.
                goToFirstPageButton.IsEnabled = ViewManager.ViewModel.CanGoToPrevPage && isEnabled;
            }

            if (goToPrevPageButton != null)
            {
                goToPrevPageButton.IsEnabled = ViewManager.ViewModel.CanGoToPrevPage && isEnabled;
            }

            if (goToLastPageButton != null)
            {
                goToLastPageButton.IsEnabled = ViewManager.ViewModel.CanGoToNextPage && isEnabled;
            }

            if (goToNextPageButton != null)
            {
                goToNextPageButton.IsEnabled = ViewManager.ViewModel.CanGoToNextPage && isEnabled;
            }

            if (increaseZoomButton != null)
            {
                increaseZoomButton.IsEnabled = isEnabled;
            }

            if (decreaseZoomButton != null)
            {
                decreaseZoomButton.IsEnabled = isEnabled;
            }

            if (zoomSlider != null)
            {
                // Setting the flag first makes zoomSlider_ValueChanged ignore this write.
                // Otherwise the log value written here would go back into ChangeZoom as if the
                // user had dragged. With a scale of 2, the slider is set to ln 2 ≈ 0.693.
                zoomSliderSuspended = true;
                zoomSlider.Value = Math.Log(ViewManager.ViewModel.Zoom.Scale);
                zoomSlider.IsEnabled = isEnabled;
                zoomSliderSuspended = false;
            }

            if (currentZoomLabel != null)
            {
                // The "P0" format multiplies by 100 and rounds, so a scale of 1.25 shows as 125
                // with the current culture's percent sign.
                currentZoomLabel.Text = ViewManager.ViewModel.Zoom.Scale.ToString("P0");
            }

            if (onePageViewButton != null)
            {
                onePageViewButton.IsEnabled = isEnabled;
                onePageViewButton.IsChecked = isEnabled && ViewManager.ViewModel is SinglePageModel;
            }

            if (continuedPageViewButton != null)
            {
                continuedPageViewButton.IsEnabled = isEnabled;
                continuedPageViewButton.IsChecked = documentIsExists && ViewManager.ViewModel is ContinuedPageModel;
            }

            if (multiPageViewButton != null)
            {
                // The multi-page button is always forced off and collapsed here, whatever the
                // template or ViewOptions say.
                multiPageViewButton.IsEnabled = isEnabled;
                multiPageViewButton.IsChecked = false;
                multiPageViewButton.Visibility = Visibility.Collapsed;
            }

            if (panToolButton != null)
            {
                panToolButton.IsEnabled = isEnabled;
                panToolButton.IsChecked = isEnabled && ViewManager.Tool is PanTool;
            }

            if (dynamicZoomToolButton != null)
            {
                dynamicZoomToolButton.IsEnabled = isEnabled;
                dynamicZoomToolButton.IsChecked = isEnabled && ViewManager.Tool is DynamicZoomTool;
            }

            if (regionZoomToolButton != null)
            {
                regionZoomToolButton.IsEnabled = isEnabled;
                regionZoomToolButton.IsChecked = isEnabled && ViewManager.Tool is RegionZoomTool;
            }

            if (zoomInToolButton != null)
            {
                zoomInToolButton.IsEnabled = isEnabled;
                zoomInToolButton.IsChecked = isEnabled && ViewManager.Tool is ZoomInTool;
            }

            if (zoomOutToolButton != null)
            {
                zoomOutToolButton.IsEnabled = isEnabled;
                zoomOutToolButton.IsChecked = isEnabled && ViewManager.Tool is ZoomOutTool;
            }

            if (pageWidthZoomButton != null)
            {
                pageWidthZoomButton.IsEnabled = isEnabled;
                pageWidthZoomButton.IsChecked = isEnabled && ViewManager.ViewModel.Zoom.Mode == ZoomMode.PageWidth;
            }

            if (wholePageZoomButton != null)
            {
                wholePageZoomButton.IsEnabled = isEnabled;
                wholePageZoomButton.IsChecked = isEnabled && ViewManager.ViewModel.Zoom.Mode == ZoomMode.WholePage;
            }

            if (zoom100Button != null)
            {
                zoom100Button.IsEnabled = isEnabled;
                // The 100% button counts as checked only in Scale mode with a scale within 0.01 of
                // 1. For example, 0.995 is checked, while 1.02 or any PageWidth zoom is not.
                zoom100Button.IsChecked = isEnabled && ViewManager.ViewModel.Zoom.Mode == ZoomMode.Scale && Math.Abs(ViewManager.ViewModel.Zoom.Scale - 1) < 0.01;
            }

            CanSearch();
            if (searchNextButton != null)
            {
                // Next and Previous also need TextNotFound to be false. Every edit of the search
                // text sets that flag, so after typing only the plain search button stays enabled
                // until a search runs.
                searchNextButton.IsEnabled = CanSearch() && !DocumentManager.TextNotFound;
            }

            if (searchPrevButton != null)
            {
                searchPrevButton.IsEnabled = CanSearch() && !DocumentManager.TextNotFound;
            }

            if (searchButton != null)
            {
                searchButton.IsEnabled = CanSearch();
            }

            if (searchTextBox != null)
            {
                searchTextBox.IsEnabled = isEnabled;
            }

            if (pdfExportButton != null)
            {
                pdfExportButton.IsEnabled = isEnabled;
            }

            if (rtfExportButton != null)
            {
                rtfExportButton.IsEnabled = isEnabled;
            }

            if (xpsExportButton != null)
            {
                xpsExportButton.IsEnabled = isEnabled;
            }

            if (excelExportButton != null)
            {
                excelExportButton.IsEnabled = isEnabled;
            }

            if (xlsxExportButton != null)
            {
                xlsxExportButton.IsEnabled = isEnabled;
            }

            if (htmlExportButton != null)
            {
                htmlExportButton.IsEnabled = isEnabled;
            }

            if (csvExportButton != null)
            {
                csvExportButton.IsEnabled = isEnabled;
            }

            if (printButton != null)
            {
                printButton.IsEnabled = isEnabled;
            }

            if (silentPrintButton != null)
            {
                // Uses CanPrintSilently instead of isEnabled, so this button stays disabled in the
                // browser even when a document is loaded.
                silentPrintButton.IsEnabled = CanPrintSilently();
            }

            if (currentPageTextBox != null)
            {
                currentPageTextBox.IsEnabled = isEnabled;
                // A disabled box is emptied instead of showing a stale page number.
                currentPageTextBox.Text = isEnabled ? ViewManager.ViewModel.PageNumber.ToString() : string.Empty;
            }

            // Tells anything bound to the commands to query CanExecute again now that the state
            // has changed.
            Commands.RaiseCanExecuteChanged();
        }

        // Binds a localized tooltip string to the control. ToggleToolButton is tested before
        // ToolButton, and each uses its own TooltipTextProperty. Any other control is bound only
        // if the template already attached a ToolTip object: a plain string tooltip is not a
        // ToolTip, so it is left as it is.
        private void LocalizeBindTooltip(FrameworkElement control, string localizeManagerProperty)
        {
            if (control is ToggleToolButton)
            {
                ViewManager.LocalizationManager.SetBinding(control, ToggleToolButton.TooltipTextProperty, localizeManagerProperty);
            }
            else if (control is ToolButton)
            {
                ViewManager.LocalizationManager.SetBinding(control, ToolButton.TooltipTextProperty, localizeManagerProperty);
            }
            else
            {
                var tooltip = ToolTipService.GetToolTip(control) as ToolTip;
                if(tooltip != null)
                {
                    ViewManager.LocalizationManager.SetBinding(tooltip, ContentControl.ContentProperty, localizeManagerProperty);
                }
            }
        }

        // Browse mode means a manager with a loaded document and a view model that is a
        // DocumentViewModel. Most Can* predicates below build on this.
        private bool IsBrowseMode()
        {
            bool documentIsExists = DocumentManager != null && DocumentManager.Document != null;
            bool isBrowseMode = ViewManager.ViewModel is DocumentViewModel;
            
            return documentIsExists && isBrowseMode;
        }

        private bool CanRefreshDocument()
        {
            return IsBrowseMode();
        }

        private bool CanHistoryBackward()
        {
            return ViewManager.CanBackward && IsBrowseMode();
        }

        private bool CanHistoryForward()
        {
            return ViewManager.CanForward && IsBrowseMode();
        }

        private bool CanGoToFirstPage()
        {
            return ViewManager.ViewModel.CanGoToPrevPage && IsBrowseMode();
        }

        private bool CanGoToPreviousPage()
        {
            return ViewManager.ViewModel.CanGoToPrevPage && IsBrowseMode();
        }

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

        private bool CanExport()
        {
            return IsBrowseMode();
        }

        private bool CanPrint()
        {
            return IsBrowseMode();
        }

        private bool CanPrintSilently()
        {
            // Silent printing also needs BrowserInteropHelper.IsBrowserHosted to be false, that
            // is, the application must be running outside the browser.
            return IsBrowseMode() && !System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted;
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

        private bool CanSetContinuedPageModel()
        {
            return IsBrowseMode();
        }

        // A missing search box counts as having text, so only an empty box blocks the search. The
        // watermark must also be hidden, so the watermark text itself can never be searched
        // through this path.
        private bool CanSearch()
        {
            return IsBrowseMode() && (searchTextBox == null || !string.IsNullOrEmpty(searchTextBox.Text)) && !DocumentManager.IsSearchWathermarkVisible;
        }

        private bool CanSearchPrevious()
        {
            return CanSearch() && !DocumentManager.TextNotFound;
        }

        private bool CanSearchNext()
        {
            return CanSearch() && !DocumentManager.TextNotFound;
        }

        // The text-based commands check only browse mode, because their text comes from the
        // command argument rather than from the box.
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

        // Forwards the wheel to the active tool, scaled by MouseWheelSpeed. The event is marked
        // handled so it stops routing further.
        void IMouseWheelListener.OnMouseWheel(MouseWheelEventArgs e)
        {
            ViewManager.Tool.MouseWheel(e.Delta * MouseWheelSpeed);
            e.Handled = true;
        }

        // Public entry point for pushing the current view state onto ViewManager's history.
        public void SaveInHistory()
        {
            ViewManager.RememberViewModel();
        }

        void IReportViewer.RaiseHyperlinkClick(ReportHyperlinkEventArgs args)
        {
            OnHyperlinkClick(args);
        }

        // Protected virtual so a subclass can intercept the event. The null check skips raising it
        // when nobody has subscribed.
        protected virtual void OnHyperlinkClick(ReportHyperlinkEventArgs args)
        {
            if (HyperlinkClick != null)
            {
                HyperlinkClick(this, args);
            }
        }

        void IReportViewer.RaisePageLoaded(PageLoadedEventArgs args)
        {
            OnPageLoaded(args);
        }

        protected virtual void OnPageLoaded(PageLoadedEventArgs args)
        {
            if (PageLoaded != null)
            {
                PageLoaded(this, args);
            }
        }

        void IReportViewer.RaiseDocumentLoaded(DocumentLoadedEventArgs args)
        {
            OnDocumentLoaded(args);
        }

        /// <summary>
        /// Raises a document loaded event.
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnDocumentLoaded(DocumentLoadedEventArgs args)
        {
            if (DocumentLoaded != null)
            {
                DocumentLoaded(this, args);
            }
        }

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
        /// Occurs when user clicks on the hyperlink in report document.
        /// </summary>
        public event EventHandler<ReportHyperlinkEventArgs> HyperlinkClick;

        /// <summary>
        /// Occurs when page is loaded.
        /// </summary>
        public event EventHandler<PageLoadedEventArgs> PageLoaded;

        /// <summary>
        /// Occurs when document is loaded.
        /// </summary>
        public event EventHandler<DocumentLoadedEventArgs> DocumentLoaded;
        
        /// <summary>
        /// Occurs when report processing error is occurred.
        /// </summary>
        public event EventHandler<ReportErrorEventArgs> ReportError;

        // Runs only when thumbnails are visible. It gives the pane the page count and thumbnail
        // size, then sets the column's minimum width to the thumbnail width plus 56; a 120-pixel
        // thumbnail gives 176. That minimum is applied right away only if a pane is already open.
        private void LoadPageThumbnails()
        {
            if (ThumbnailsVisibility == Visibility.Visible)
            {
                if (DocumentThumbnailsElement != null)
                {
                    DocumentThumbnailsElement.SetThumbnailsInfo(DocumentManager.Document.Pages.Count, DocumentManager.ThumbnailSize);
                }

                DocumentColumnMinWidth = DocumentManager.ThumbnailSize.Width + 56;

                if (IsActiveNavigationPanel && DocumentElementColumn != null)
                {
                    DocumentElementColumn.MinWidth = DocumentColumnMinWidth;
                }
            }
        }

        // An empty or null tree string leaves the bookmark pane and button as they are. A tree
        // with zero entries hides the bookmark button and closes the side panel. Otherwise the
        // tree is loaded and the button is shown.
        private void LoadDocumentTree()
        {
            if(!string.IsNullOrEmpty(DocumentManager.DocumentXMLTree))
            {
                if(DocumentBookmarkElement != null)
                {
                    DocumentBookmarkElement.xmlTree = DocumentManager.DocumentXMLTree;
                    if(DocumentBookmarkElement.CountIsZero(DocumentManager.DocumentXMLTree))
                    {
                        BookmarkNavigationButton.Visibility = Visibility.Collapsed;
                        HideDocumentElement();
                    }
                    else
                    {
                        DocumentBookmarkElement.LoadTree();
                        BookmarkNavigationButton.Visibility = Visibility.Visible;
                    }
                }
            } 
        }

        // IsChecked already holds the new state when Click fires, so checked means open the
        // thumbnails and unchecked means close the panel.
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

        // The two panes are mutually exclusive: opening bookmarks unchecks the thumbnails button
        // and collapses that pane. The column gets its saved width back, and its MinWidth stops
        // the splitter from narrowing it below the thumbnail-based minimum.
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
            if(NavigationDocumentSpliter != null)
            {
                NavigationDocumentSpliter.Visibility = Visibility.Visible;
            }
        }

        // The mirror of ShowBookmarkElement: it unchecks the bookmark button, restores the saved
        // width and shows only the thumbnails pane and the splitter.
        private void ShowThumbnailsElement()
        {
            BookmarkNavigationButton.IsChecked = false;
            IsActiveNavigationPanel = true;
            DocumentElementColumn.Width = saveColumnWidth;
            DocumentElementColumn.MinWidth = DocumentColumnMinWidth;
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

        // Records the current column width before setting it to zero, so the next open restores
        // it. If the column is already hidden, the recorded width is zero, and the next open then
        // relies on MinWidth for its visible size. Both panes have IsCollapse reset so they can
        // raise Collapse again later.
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
        }

        // Plays the custom hover state only on unchecked buttons, so a checked button keeps its
        // pressed look while the mouse is over it.
        private void NavigationPanelButton_MouseEnter(object sender, MouseEventArgs e)
        {
            ToggleImageButton button = sender as ToggleImageButton;
            if (button != null)
            {
                if(!button.IsChecked.Value)
                {
                    VisualStateManager.GoToState(button, "OverrideMouseOver", true);
                }
            }
        }

        private void NavigationPanelButton_MouseLeave(object sender, MouseEventArgs e)
        {
            ToggleImageButton button = sender as ToggleImageButton;
            if (button != null)
            {
                if (!button.IsChecked.Value)
                {
                    VisualStateManager.GoToState(button, "OverrideNormal", true);
                }
            }
        }

        // Raised by the pane itself. It clears the pane's collapse flag, closes the side panel and
        // dims the strip to 0.5, because the mouse is still over the pane rather than the strip.
        private void DocumentBookmarkElement_Collapse(object sender, EventArgs e)
        {
            ((NavigationDocumentElement)sender).IsCollapse = false;

            HideDocumentElement();
            if (!IsActiveNavigationPanel && NavigationPanel != null)
            {
                NavigationPanel.Opacity = 0.5;
            }
        }

        private void DocumentThumbnailsElement_Collapse(object sender, EventArgs e)
        {
            ((NavigationDocumentElement)sender).IsCollapse = false;

            HideDocumentElement();
            if(!IsActiveNavigationPanel && NavigationPanel != null)
            {
                NavigationPanel.Opacity = 0.5;
            }
        }

        // The strip is shown at full opacity while hovered and at 0.5 otherwise, but only while no
        // pane is open; with a pane open, the opacity is left as it is.
        private void NavigationPanel_MouseEnter(object sender, RoutedEventArgs e)
        {
            if (!IsActiveNavigationPanel)
            {
                (sender as StackPanel).Opacity = 1;
            }
        }

        private void NavigationPanel_MouseLeave(object sender, RoutedEventArgs e)
        {
            if (!IsActiveNavigationPanel)
            {
                (sender as StackPanel).Opacity = 0.5;
            }
        }

        // Records the width after each splitter drag, so hiding and reopening the panel keeps the
        // size the user chose.
        private void NavigationDocumentSpliter_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            saveColumnWidth = DocumentElementColumn.Width;
        }

        internal void FocusSearchTextBox()
        {
            if (searchTextBox != null)
            {
                searchTextBox.Focus(); 
            }
        }

        /// <summary>
        /// Shows the balloon.
        /// </summary>
        internal void ShowTextNotFoundBalloon()
        {
            if (searchNotFoundBalloon != null)
            {
                searchNotFoundBalloon.IsBalloonOpen = true;
            }
        }

        // Shows the watermark in grey italic at 50% opacity. The text is set directly and then
        // bound to the localized SearchWatermark, so a language change updates it.
        // searchTextBox_GotFocus removes this binding with ClearValue before the user types.
        private void BindSearchWatermark()
        {
            searchTextBox.Foreground = new SolidColorBrush(Colors.Black) {Opacity = 0.50};
            searchTextBox.FontStyle = FontStyles.Italic;
            searchTextBox.Text = ViewManager.LocalizationManager.SearchWatermark;
            
            ViewManager.LocalizationManager.SetBinding(searchTextBox, TextBox.TextProperty, "SearchWatermark");
        }

        // Text that is not a number, such as "abc", is rejected and UpdateControls writes the
        // current page back into the box. Numbers go through UpdatePageNumber, which checks the
        // range.
        private void UpdatePageNumberByText(string text)
        {
            int newPageNumber = 0;
            if (Int32.TryParse(text, out newPageNumber))
            {
                UpdatePageNumber(newPageNumber);
            }
            else
            {
                UpdateControls();
            }
        }

        // A number outside 1..PagesCount, such as 0 or 13 in a 12-page document, makes
        // UpdateControls restore the box. A valid number that differs from the current page is
        // first recorded in history, so Back returns to the previous page.
        private void UpdatePageNumber(int pageNumber)
        {
            if (pageNumber > 0 && pageNumber <= PagesCount)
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

        // Normal and silent printing share one printer object and differ only in the SilentMode
        // flag set just before PrintDoc.
        private void PrintDocument()
        {
            VerifyPrintInit();
            printClass.SilentMode = false;
            printClass.PrintDoc(DocumentManager);
        }

        private void PrintDocumentSilently()
        {
            VerifyPrintInit();
            printClass.SilentMode = true;
            printClass.PrintDoc(DocumentManager);
        }

        // Builds the printer object only once. The page indents are bound to this control's
        // properties and so stay in sync. AutoRotate and ScaleToFit are copied as values, so later
        // changes to DetectPrintOrientation or ScaleToFit do not reach an existing printer object.
        private void VerifyPrintInit()
        {
            if (printClass == null)
            {
                printClass = new PrintClass(DocumentManager.PrintDocument.Pages.Count, this);
                
                System.Windows.Data.Binding indentHeightBinding = new System.Windows.Data.Binding("PrintingPageIndentHeight");
                indentHeightBinding.Source = this;

                printClass.SetBinding(PrintClass.PrintingPageIndentHeightProperty, indentHeightBinding);
                
                System.Windows.Data.Binding indentWidthBinding = new System.Windows.Data.Binding("PrintingPageIndentWidth");
                indentWidthBinding.Source = this;

                printClass.SetBinding(PrintClass.PrintingPageIndentWidthProperty, indentWidthBinding);

                printClass.AutoRotate = DetectPrintOrientation;
                printClass.ScaleToFit = ScaleToFit;
            }
        }

        // Same pattern as the CSV export: export directly with defaults, or show the reusable
        // dialog and export from its OK handler when DialogResult is true.
        private void OnExportToPdf(bool useDefaultOptions)
        {
            if (useDefaultOptions)
            {
                DocumentManager.Export("pdf");
            }
            else
            {
                if (frmPdfDialog == null)
                {
                    frmPdfDialog = new GarteTo.Reporting.Silverlight.Client.Export.PdfOptionsDialog(this);
                    frmPdfDialog.OKButton.Click += (obj, arg) =>
                    {
                        if (frmPdfDialog.DialogResult != null && frmPdfDialog.DialogResult.Value)
                        {
                            DocumentManager.Export("pdf", frmPdfDialog.ExportOptions);
                        }
                    };
                }

                frmPdfDialog.Show();
            }
        }

        // Exports through DocumentManager with the "xps" key.
        private void OnExportToXps(bool useDefaultOptions)
        {
            DocumentManager.Export("xps");
        }

        private void OnExportToRtf(bool useDefaultOptions)
        {
            DocumentManager.Export("rtf");
        }

        private void OnExportToExcel(bool useDefaultOptions)
        {
            if (useDefaultOptions)
            {
                DocumentManager.Export("excel");
            }
            else
            {
                if (frmExcelDialog == null)
                {
                    frmExcelDialog = new ExcelOptionsDialog(this);
                    frmExcelDialog.OKButton.Click += (obj, arg) =>
                    {
                        if (frmExcelDialog.DialogResult != null && frmExcelDialog.DialogResult.Value)
                        {
                            DocumentManager.Export("excel", frmExcelDialog.ExportOptions);
                        }
                    };
                }

                frmExcelDialog.Show();
            }
        }
        private void OnExportToXlsx(bool useDefaultOptions)
        {
            if (useDefaultOptions)
            {
                DocumentManager.Export("xlsx");
            }
            else
            {
                if (frmOpenXMLExcelDialog == null)
                {
                    frmOpenXMLExcelDialog = new ExcelOpenXMLOptionsDialog(this);
                    frmOpenXMLExcelDialog.OKButton.Click += (obj, arg) =>
                    {
                        if (frmOpenXMLExcelDialog.DialogResult != null && frmOpenXMLExcelDialog.DialogResult.Value)
                        {
                            DocumentManager.Export("xlsx", frmOpenXMLExcelDialog.ExportOptions);
                        }
                    };
                }

                frmOpenXMLExcelDialog.Show();
            }
        }

        // Exports through DocumentManager with the "html" key.
        private void OnExportToHtml(bool useDefaultOptions)
        {
            DocumentManager.Export("html");
        }

        // Maps the enum to a view model type. Any value other than Continued or Single does
        // nothing.
        private void SetPageModel(PageModel model)
        {
            switch (model)
            {
                case PageModel.Continued:
                    SetPageModel(typeof(ContinuedPageModel));
                    break;
                case PageModel.Single:
                    SetPageModel(typeof(SinglePageModel));
                    break;
            }
        }

        // Creates the new view model through reflection, passing ViewManager to its constructor.
        // AssignParameters copies state from the current model before it replaces that model
        // through SetViewModel with false as the second argument.
        private void SetPageModel(Type modelType)
        {
            if (ViewManager != null && ViewManager.ViewModel != null)
            {
                var model = Activator.CreateInstance(modelType, new object[] { ViewManager }) as DocumentViewModel;
                model.AssignParameters(ViewManager.ViewModel);
                ViewManager.SetViewModel(model, false);
            }
        }

        // ViewManager calls this after its state changes, and it always refreshes the toolbar.
        void IView.UpdateView()
        {
            UpdateControls();
        }

        // Checks browse mode again because OnSearch is also reached directly from the public find
        // methods. fromBeginning is true for a new search and false to continue from the last
        // match.
        private void OnSearch(string text, SearchDirection direction, bool fromBeginning)
        {
            if (IsBrowseMode())
            {
                DocumentManager.Search(text, direction, fromBeginning);
            }
        }

        // Disposes the current manager and renders the same report again. Unlike RenderDocument,
        // it neither records the view in history nor clears history.
        private void OnRefreshDocument()
        {
            
            if (ViewManager.DocumentManager != null)
            {
                ViewManager.DocumentManager.Dispose();
            }

            ResetUIElements();

            OnRederDocument();
        }

        private void OnPrint()
        {
            PrintDocument();
        }

        private void OnPrintSilently()
        {
            PrintDocumentSilently();
        }

        // Moves back in ViewManager's history. When the entry belongs to another report, the
        // returned name replaces ReportName; null leaves ReportName as it is.
        private void OnHistoryBackward()
        {
            var newName = ViewManager.Backward();
            if (newName != null)
            {
                ReportName = newName;
            }
        }

        private void OnHistoryForward()
        {
            var newName = ViewManager.Forward();
            if (newName != null)
            {
                ReportName = newName;
            }
        }

        // Helpers behind the three zoom preset buttons. For WholePage and PageWidth, SetZoom
        // ignores the scale argument of 1.
        private void OnPageZoom100()
        {
            SetZoom(ZoomMode.Scale, 1);
        }

        private void OnWholePageZoom()
        {
            SetZoom(ZoomMode.WholePage, 1);
        }

        private void OnPageWidthZoom()
        {
            SetZoom(ZoomMode.PageWidth, 1);
        }

        // Each tool switch creates a new tool instance for ViewManager, so a tool keeps no state
        // from an earlier selection.
        private void OnSetPanTool()
        {
            ViewManager.Tool = new PanTool(ViewManager);
        }

        private void OnSetZoomOutTool()
        {
            ViewManager.Tool = new ZoomOutTool(ViewManager);
        }

        private void OnSetZoomInTool()
        {
            ViewManager.Tool = new ZoomInTool(ViewManager);
        }

        private void OnSetDynamicZoomTool()
        {
            ViewManager.Tool = new DynamicZoomTool(ViewManager);
        }

        private void OnSetZoomToRegionTool()
        {
            ViewManager.Tool = new RegionZoomTool(ViewManager);
        }

        // Every page jump records the current view first, so the history Back button returns to
        // the page the user left.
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

        private void OnSetContinuedPageModel()
        {
            SetPageModel(PageModel.Continued);
        }

        // The increase and decrease buttons step the zoom through the view model's ZoomIn and
        // ZoomOut, passing true.
        private void OnIncreaseZoom()
        {
            ViewManager.ViewModel.ZoomIn(true);
        }

        private void OnDecreaseZoom()
        {
            ViewManager.ViewModel.ZoomOut(true);
        }

        // Replaces the view model with an EmptyModel through SetViewModel with true as the second
        // argument. The document manager itself is kept.
        private void OnClearViewArea()
        {
            ViewManager.SetViewModel(new EmptyModel(ViewManager), true);
        }

        #region controls click events

        // Bookmark regions use 1-based page numbers, while Pages is indexed from 0, so a region on
        // page 3 reads Pages[2]. A page that is already loaded is scrolled into view at once.
        // Otherwise a Loaded handler does the scroll once LoadPage has fetched the page.
        private void DocumentBookmarkElement_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (e.NewValue != null)
            {
                var reportRegion = ((ItemBookmark)e.NewValue).reportRegion;
                if (DocumentManager.Document.Pages[reportRegion.PageNumber - 1].IsLoaded)
                {
                    ViewManager.RememberViewModel();
                    ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                }
                else
                {
                    DocumentManager.Document.Pages[reportRegion.PageNumber - 1].Loaded += (a, b) =>
                    {
                        ViewManager.RememberViewModel();
                        ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                    };
                    DocumentManager.LoadPage(reportRegion.PageNumber - 1);
                }
            }
        }

        // The thumbnail index is 0-based and becomes a 1-based page number here. An index of 4
        // gives page 5 and reads Pages[4]. The empty rectangle asks the view model to bring that
        // page into view without a specific area.
        private void DocumentThumbnailsElement_SelectedItemChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                ThumbnailImage image = (ThumbnailImage)e.AddedItems[0];
                ReportRegion reportRegion = new ReportRegion(image._Index + 1, new Rect(0, 0, 0, 0));
                if (DocumentManager.Document.Pages[reportRegion.PageNumber - 1].IsLoaded)
                {
                    ViewManager.RememberViewModel();
                    ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                }
                else
                {
                    DocumentManager.Document.Pages[reportRegion.PageNumber - 1].Loaded += (a, b) =>
                    {
                        ViewManager.RememberViewModel();
                        ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                    };
                    DocumentManager.LoadPage(reportRegion.PageNumber - 1);
                }
            }
        }

        // Thumbnails arrive asynchronously: the request goes to DocumentManager, and the image
        // comes back through its ThumbnailLoaded event to DocumentManager_ThumbnailLoaded.
        private void DocumentThumbnailsElement_LoadThumbnail(object sender, GetThumbnailsEventArgs e)
        {
            DocumentManager.GetPageThumbnail(e.PageNumber);
        }

        // The search buttons pass the box text as the command argument, so the find-text commands,
        // which check only browse mode and TextNotFound, make the decision.
        private void searchPrevButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.FindPreviousTextCommand != null && Commands.FindPreviousTextCommand.CanExecute(null))
            {
                Commands.FindPreviousTextCommand.Execute(searchTextBox.Text);
            }
        }

        private void searchNextButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.FindNextTextCommand != null && Commands.FindNextTextCommand.CanExecute(null))
            {
                Commands.FindNextTextCommand.Execute(searchTextBox.Text);
            }
        }

        private void searchButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.FindTextCommand != null && Commands.FindTextCommand.CanExecute(null))
            {
                Commands.FindTextCommand.Execute(searchTextBox.Text);
            }
        }

        // Enter continues the current search when Next is enabled. Otherwise, if the plain search
        // button is enabled, it starts a new search from the beginning. Any key released in the
        // box then refreshes the toolbar, so the buttons follow the text as it is typed.
        private void searchTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (DocumentManager != null && DocumentManager.Document != null)
            {
                if (e.Key == Key.Enter)
                {
                    if (searchNextButton.IsEnabled)
                    {
                        DocumentManager.Search(searchTextBox.Text, SearchDirection.Forward, false);
                    }
                    else if (searchButton.IsEnabled)
                    {
                        DocumentManager.Search(searchTextBox.Text, SearchDirection.Forward, true);
                    }
                }

                UpdateControls();
            }
        }

        private void searchTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Changes caused by the watermark are ignored. A real edit sets TextNotFound to true,
            // which disables Next and Previous until a new search from the beginning runs.
            if (DocumentManager != null && !DocumentManager.IsSearchWathermarkVisible)
            {
                DocumentManager.TextNotFound = true;
                UpdateControls();
            }
        }

        private void searchTextBox_LostFocus(object sender, RoutedEventArgs e)
        {

            // Text that is empty or only whitespace counts as empty, so the watermark comes back
            // when the box loses focus.
            if (string.IsNullOrEmpty(searchTextBox.Text.Trim()))
            {
                if (DocumentManager != null)
                {
                    DocumentManager.IsSearchWathermarkVisible = true;
                }
                BindSearchWatermark();
            }
        }

        // The watermark flag is cleared before the text is emptied. The TextChanged event raised
        // by clearing is therefore treated as a real edit and sets TextNotFound. ClearValue
        // removes the watermark binding, so the localized text cannot come back while the user
        // types.
        private void searchTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (DocumentManager.IsSearchWathermarkVisible)
            {
                if (DocumentManager != null)
                {
                    DocumentManager.IsSearchWathermarkVisible = false;
                }
                searchTextBox.ClearValue(TextBox.TextProperty);
                searchTextBox.Text = String.Empty;
                
                searchTextBox.Foreground.Opacity = 1;
                searchTextBox.FontStyle = FontStyles.Normal;
            }
        }

        // The slider value is a natural log, and Exp turns it back into a zoom factor. A value of
        // 0.03 gives about 1.03, which is within 0.05 of 1 and snaps to exactly 100%. A value of
        // 0.7 gives about 2.01.
        private void zoomSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!zoomSliderSuspended)
            {
                if (!zoomSliderRememberedPosition)
                {
                    zoomSliderRememberedPosition = true;
                }

                double factor = Math.Exp(e.NewValue);
                if (Math.Abs(factor - 1) < 0.05)
                {
                    factor = 1;
                }

                ViewManager.ViewModel.ChangeZoom(factor, false);
            }
        }

        // Clears the flag that the first ValueChanged of a drag sets.
        private void zoomSlider_DragCompleted(object sender, EventArgs e)
        {
            zoomSliderRememberedPosition = false;
        }

        // Each click handler runs its command only when CanExecute allows it. The same predicate
        // therefore gates both the toolbar and any other command source bound to Commands.
        private void increaseZoomButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.IncreaseZoomCommand != null && Commands.IncreaseZoomCommand.CanExecute(null))
            {
                Commands.IncreaseZoomCommand.Execute(null);
            }
        }

        private void decreaseZoomButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.DecreaseZoomCommand != null && Commands.DecreaseZoomCommand.CanExecute(null))
            {
                Commands.DecreaseZoomCommand.Execute(null);
            }
        }

        private void backwardButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.HistoryBackwardCommand != null && Commands.HistoryBackwardCommand.CanExecute(null))
            {
                Commands.HistoryBackwardCommand.Execute(null);
            }
        }

        private void forwardButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.HistoryForwardCommand != null && Commands.HistoryForwardCommand.CanExecute(null))
            {
                Commands.HistoryForwardCommand.Execute(null);
            }
        }

        private void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.RefreshDocumentCommand != null && Commands.RefreshDocumentCommand.CanExecute(null))
            {
                Commands.RefreshDocumentCommand.Execute(null);
            }
        }

        // Only Enter commits the typed page number here. Other keys just edit the box until it
        // loses focus.
        private void currentPageTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                UpdatePageNumberByText(currentPageTextBox.Text);
            }
        }

        private void goToNextPageButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.GoToNextPageCommand != null && Commands.GoToNextPageCommand.CanExecute(null))
            {
                Commands.GoToNextPageCommand.Execute(null);
            }
        }

        private void goToPrevPageButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.GoToPreviousPageCommand != null && Commands.GoToPreviousPageCommand.CanExecute(null))
            {
                Commands.GoToPreviousPageCommand.Execute(null);
            }
        }

        private void goToLastPageButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.GoToLastPageCommand != null && Commands.GoToLastPageCommand.CanExecute(null))
            {
                Commands.GoToLastPageCommand.Execute(null);
            }
        }

        private void goToFirstPageButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.GoToFirstPageCommand != null && Commands.GoToFirstPageCommand.CanExecute(null))
            {
                Commands.GoToFirstPageCommand.Execute(null);
            }
        }

        private void currentPageTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            UpdatePageNumberByText(currentPageTextBox.Text);
        }

        // The export buttons pass null as the command argument.
        private void pdfExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.ExportToPdfCommand != null && Commands.ExportToPdfCommand.CanExecute(null))
            {
                Commands.ExportToPdfCommand.Execute(null);
            }
        }

        private void xpsExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.ExportToXpsCommand != null && Commands.ExportToXpsCommand.CanExecute(null))
            {
                Commands.ExportToXpsCommand.Execute(null);
            }
        }

        private void rtfExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.ExportToRtfCommand != null && Commands.ExportToRtfCommand.CanExecute(null))
            {
                Commands.ExportToRtfCommand.Execute(null);
            }
        }

        private void excelExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.ExportToExcelCommand != null && Commands.ExportToExcelCommand.CanExecute(null))
            {
                Commands.ExportToExcelCommand.Execute(null);
            }
        }

        private void xlsxExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.ExportToXlsxCommand != null && Commands.ExportToXlsxCommand.CanExecute(null))
            {
                Commands.ExportToXlsxCommand.Execute(null);
            }
        }

        private void htmlExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.ExportToHtmlCommand != null && Commands.ExportToHtmlCommand.CanExecute(null))
            {
                Commands.ExportToHtmlCommand.Execute(null);
            }
        }

        private void csvExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (Commands != null && Commands.ExportToCsvCommand != null && Commands.ExportToCsvCommand.CanExecute(null))
            {
                Commands.ExportToCsvCommand.Execute(null);
            }
        }

        private void printButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.PrintCommand != null && Commands.PrintCommand.CanExecute(null))
            {
                Commands.PrintCommand.Execute(null);
            }
        }

        private void printSilentlyButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.PrintSilentlyCommand != null && Commands.PrintSilentlyCommand.CanExecute(null))
            {
                Commands.PrintSilentlyCommand.Execute(null);
            }
        }

        private void panToolButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.SetPanToolCommand != null && Commands.SetPanToolCommand.CanExecute(null))
            {
                Commands.SetPanToolCommand.Execute(null);
            }
        }

        private void regionZoomToolButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.SetZoomToRegionToolCommand != null && Commands.SetZoomToRegionToolCommand.CanExecute(null))
            {
                Commands.SetZoomToRegionToolCommand.Execute(null);
            }
        }

        private void dynamicZoomToolButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.SetDynamicZoomToolCommand != null && Commands.SetDynamicZoomToolCommand.CanExecute(null))
            {
                Commands.SetDynamicZoomToolCommand.Execute(null);
            }
        }

        private void wholePageZoomButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.WholePageZoomCommand != null && Commands.WholePageZoomCommand.CanExecute(null))
            {
                Commands.WholePageZoomCommand.Execute(null);
            }
        }

        private void pageWidthZoomButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.PageWidthZoomCommand != null && Commands.PageWidthZoomCommand.CanExecute(null))
            {
                Commands.PageWidthZoomCommand.Execute(null);
            }
        }

        private void zoom100Button_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.PageZoom100Command != null && Commands.PageZoom100Command.CanExecute(null))
            {
                Commands.PageZoom100Command.Execute(null);
            }
        }

        private void zoomInToolButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.SetZoomInToolCommand != null && Commands.SetZoomInToolCommand.CanExecute(null))
            {
                Commands.SetZoomInToolCommand.Execute(null);
            }
        }

        private void zoomOutToolButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.SetZoomOutToolCommand != null && Commands.SetZoomOutToolCommand.CanExecute(null))
            {
                Commands.SetZoomOutToolCommand.Execute(null);
            }
        }

        private void singlePageViewButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.SetSinglePageModeCommand != null && Commands.SetSinglePageModeCommand.CanExecute(null))
            {
                Commands.SetSinglePageModeCommand.Execute(null);
            }
        }

        private void continuedPageViewButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Commands != null && Commands.SetContinuedPageModeCommand != null && Commands.SetContinuedPageModeCommand.CanExecute(null))
            {
                Commands.SetContinuedPageModeCommand.Execute(null);
            }
        }

        private void multiPageViewButton_Click(object sender, RoutedEventArgs e)
        {
        }

        // Runs once the new manager's document is ready. It resets the tool, restores the saved
        // view state through ViewManager, publishes the page count, closes the side panel, and
        // then fills bookmarks and thumbnails from the new document.
        private void docManager_DocumentLoaded(object sender, EventArgs e)
        {
            ViewManager.Tool = new PanTool(ViewManager);

            ViewManager.RestoreReportState();
            
            if (pageCountTextBlock != null)
            {
                pageCountTextBlock.Text = DocumentManager.Document.Pages.Count.ToString();
                PageCount = DocumentManager.Document.Pages.Count;
            }

            HideDocumentElement();

            LoadDocumentTree();
            LoadPageThumbnails();
        }

        // Hands each page thumbnail that arrives from DocumentManager to the thumbnails pane by
        // page number.
        private void DocumentManager_ThumbnailLoaded(object sender, ThumbnailLoaded e)
        {
            DocumentThumbnailsElement.SetThumbnailImage(e.PageNumber, e.ImageSource);
        }

        private void thumbnails_GotFocus(object sender, RoutedEventArgs e)
        {
            ViewManager.UpdateView(false);
        }

        // Only the first viewer to load creates the static wheel manager, rooted at that viewer's
        // root element. Later viewers reuse it.
        private void ReportViewer_Loaded(object sender, RoutedEventArgs e)
        {
            if (mouseWheelManager == null)
            {
                mouseWheelManager = new MouseWheelManager(this.GetRootElement() as UIElement);
            }
        }

        // Key presses and releases go straight to the active tool, which can change behaviour
        // while a key is held. Nothing is forwarded when no tool is set.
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

        #endregion
        #endregion
    }
}
