/*
 * Hosts a report viewer as a templated control. It finds named parts of its template, wires their
 * clicks to a ViewManager and its current DocumentManager, and turns the state of both back into
 * enabled, checked and visible flags through UpdateControls. A render starts in RenderDocument or
 * RenderDrillthroughDocument. That method remembers and disposes the previous manager, builds a
 * new one, subscribes to its events and asks it to load. The manager calls back through the
 * IReportViewer and IView members to open the parameter or credential panels, start or stop
 * waiting, raise events and refresh the view. Several pieces of state live across calls:
 * savedDocumentManager, which StopRendering rolls back to; the cached parameterValues and
 * dataSourceCredential, which the panels load and save; and the column width saved for the
 * navigation pane. OnApplyTemplate must run before any part field is non-null, so every handler
 * and update checks its part for null first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.ServiceModel;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GarteTo.ReportingServices.Viewer.Client.Localization;
using GarteTo.ReportingServices.Viewer.Client.ReportService;
using GarteTo.ReportingServices.Viewer.Client.Utils;
using GarteTo.ReportingServices.Viewer.Client.Model;
using DebugModeEnum=GarteTo.ReportingServices.Viewer.Client.Utils.DebugModeEnum;

namespace GarteTo.ReportingServices.Viewer.Client
{
  #region TemplateParts
  // Each attribute declares a part the template may supply and the type it is expected to have.
  // OnApplyTemplate looks most parts up with "as", so a part that is missing or has another type
  // leaves its field null and that feature simply stays inert.
  [TemplatePart(Name = ParametersAreaName, Type = typeof(ParametersPanel))]
  [TemplatePart(Name = DynamicZoomToolButtonName, Type = typeof(ToggleButton))]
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
  [TemplatePart(Name = ZoomSliderName, Type = typeof(ToolSlider))]
  [TemplatePart(Name = IncreaseZoomButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = PdfExportButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = XpsExportButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = RtfExportButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = GoToFirstPageButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = GoToPrevPageButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = GoToNextPageButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = GoToLastPageButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = CurrentPageTextBoxName, Type = typeof(TextBox))]
  [TemplatePart(Name = PageCountTextBlockName, Type = typeof(TextBlock))]
  [TemplatePart(Name = ExcelExportButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = HtmlExportButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = CurrentZoomLabelName, Type = typeof(TextBlock))]
  [TemplatePart(Name = SearchButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = XmlExportButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = CsvExportButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = DocumentPresenterName, Type = typeof(DocumentPresenter))]
  [TemplatePart(Name = MhtmlExportButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = WordExportButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = PrintButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = ExportListControlName, Type = typeof(ExportListControl))]
  [TemplatePart(Name = CredentialsAreaName, Type = typeof(ParametersPanel))]
  [TemplatePart(Name = CredentialsButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = ParametersButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = ToolBalloonControlName, Type = typeof(ToolBalloon))]
  [TemplatePart(Name = RefreshButtonElementName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = TiffExportButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = ForwardButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = BackwardButtonName, Type = typeof(ButtonBase))]
  [TemplatePart(Name = ContinuedPageViewButtonName, Type = typeof(ToggleButton))]
  #endregion
  public class ReportViewer : Control, IMouseWheelListener, IView, IReportViewer
  {
    #region TemplateParts Names
    // Opacity given to the navigation strip when the pointer leaves it and no navigation pane is
    // open. NavigationPanel_MouseEnter sets it back to 1.
    private const double OpacityLevel = 0.8; 

    // These names must match the x:Name values in the control template, because GetTemplateChild
    // looks each part up by exactly this string.
    private const string PanToolButtonName = "PanToolButton";
    private const string ZoomInToolButtonName = "ZoomInToolButton";
    private const string ZoomOutToolButtonName = "ZoomOutToolButton";
    private const string RegionZoomToolButtonName = "RegionZoomToolButton";
    private const string DynamicZoomToolButtonName = "DynamicZoomToolButton"; 

    // Parts that step back and forward through the ViewManager history.
    private const string BackwardButtonName = "BackwardButton";
    private const string ForwardButtonName = "ForwardButton"; 

    // The presenter that supplies the content and adorner canvases and the client size exposed
    // through IView.
    private const string DocumentPresenterName = "DocumentPresenter"; 

    // Parts that switch between the single-page and continued-page view models. The multi-page
    // part is looked up, but UpdateControls always collapses it.
    private const string SinglePageViewButtonName = "SinglePageViewButton";
    private const string ContinuedPageViewButtonName = "ContinuedPageViewButton";
    private const string MultiPageViewButtonName = "MultiPageViewButton"; 

    // Parts that set a fixed zoom mode: whole page, page width, or a 100% scale.
    private const string WholePageZoomButtonName = "WholePageZoomButton";
    private const string PageWidthZoomButtonName = "PageWidthZoomButton";
    private const string Zoom100ButtonName = "Zoom100Button"; 

    // Parts for text search. The text box also carries a localized watermark.
    private const string SearchTextBoxName = "SearchTextBox";
    private const string SearchNextButtonName = "SearchNextButton";
    private const string SearchPrevButtonName = "SearchPrevButton"; 

    // The zoom slider and its step buttons. The slider works on the logarithm of the scale.
    private const string DecreaseZoomButtonName = "DecreaseZoomButton";
    private const string ZoomSliderName = "ZoomSlider";
    private const string IncreaseZoomButtonName = "IncreaseZoomButton"; 

    // Export buttons for fixed formats. Each one calls DocumentManager.Export with a format name
    // string.
    private const string PdfExportButtonName = "PdfExportButton";
    private const string XpsExportButtonName = "XpsExportButton";
    private const string RtfExportButtonName = "RtfExportButton"; 

    // Page navigation parts. The current-page text box accepts a typed page number, and the page
    // count block shows the total number of pages.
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

    private const string XmlExportButtonName = "XmlExportButton";
    private const string CsvExportButtonName = "CsvExportButton";
    private const string TiffExportButtonName = "TiffExportButton";
    private const string MhtmlExportButtonName = "MhtmlExportButton";
    private const string WordExportButtonName = "WordExportButton";
    private const string ExportListControlName = "ExportListControl";
    // This part has no TemplatePart attribute above but is still looked up. Its list holds buttons
    // built at run time from the custom export filters the manager reports.
    private const string ExportExListControlName = "ExportExListControl"; 

    private const string PrintButtonName = "PrintButton"; 

    // The credentials and parameters panels share the ParametersPanel type. Their buttons open
    // them, and the accept and cancel delegates close them.
    private const string CredentialsAreaName = "CredentialsArea";
    private const string ParametersAreaName = "ParametersArea";
    private const string CredentialsButtonName = "CredentialsButton";
    private const string ParametersButtonName = "ParametersButton";
    // The balloon that shows the localized "not found" text after a search with no hit.
    private const string ToolBalloonControlName = "ToolBalloonControl"; 

    //NavigationPanel
    private const string NavigationPanelName = "NavigationPanel";
    // Parts of the side navigation strip: the toggle buttons, the thumbnail and bookmark panes,
    // the column that holds them, and the splitter that resizes that column.
    private const string ThumbnailsNavigationButtonName = "ThumbnailsNavigationButton";
    private const string DocumentElementColumnName = "DocumentElementColumn";
    private const string NavigationDocumentSpliterName = "NavigationDocumentSpliter";
    private const string DocumentThumbnailsElementName = "DocumentThumbnailsElement";
    private const string BookmarkNavigationButtonName = "BookmarkNavigationButton";
    private const string DocumentBookmarkElementName = "DocumentBookmarkElement"; 

    // The value "RefreshButton" is also passed as the localization key for the refresh tooltip in
    // ApplyTemplateRefreshElement.
    private const string RefreshButtonElementName = "RefreshButton";
    #endregion

    #region Variables
    // Set on the first slider value change and cleared again in zoomSlider_DragCompleted.
    private bool zoomSliderRememberedPosition = false;
    // True only while UpdateControls writes the slider value. zoomSlider_ValueChanged checks it so
    // that a programmatic update is not taken as a user zoom and sent back to the view model.
    private bool zoomSliderSuspended = false; 

    // The last manager that had reached the Loaded state when a render or sort replaced it.
    // StopRendering puts it back when a new render is cancelled.
    private DocumentManager savedDocumentManager = null;
    // The service binding used for document loads and for server localization. The constructor
    // sets a default, and SetReportServiceClientBinding can replace it.
    private System.ServiceModel.Channels.Binding _binding = null;
    // Custom export buttons keyed by their generated unique name. UpdateExListControls rebuilds
    // it.
    private Dictionary<string, ToolButton> exportList = null;
    private ViewManager viewManager = null; 

    // These are backed lazily by the Parameters and Credentials properties, so reads through those
    // properties never see null.
    private List<Parameter> _parameterList;
    private List<Credential> _credentialsList;
    // Parameter values last filled into or accepted from the parameters panel.
    // parametersButton_Click reloads them so edits that were cancelled are dropped.
    private List<StoredReportParameterValue> parameterValues = new List<StoredReportParameterValue>();
    // Data source credentials last filled into or accepted from the credentials panel. They are
    // reloaded in the same way when that panel opens.
    private List<ReportDataSourceCredential> dataSourceCredential = new List<ReportDataSourceCredential>();
    // This field is static, so every viewer in the application shares one wheel manager.
    // ReportViewer_Loaded creates it once, on the first Loaded event.
    private static MouseWheelManager mouseWheelManager = null;
    // The formats the host allows. SetCurrentExportList collapses the button of every format
    // missing from this list. Image stands for the TIFF button, and a missing Html also hides
    // Print.
    private List<ExportsEnum> _exportsList = new List<ExportsEnum>() {ExportsEnum.Pdf, ExportsEnum.Rtf, ExportsEnum.Html, 
      ExportsEnum.Xps, ExportsEnum.Excel, ExportsEnum.Word, ExportsEnum.Image, ExportsEnum.Csv, ExportsEnum.Mhtml, ExportsEnum.Xml}; 

    private ToggleButton panToolButton = null;
    private ToggleButton zoomInToolButton = null;
    private ToggleButton zoomOutToolButton = null;
    private ToggleButton regionZoomToolButton = null;
    private ToggleButton dynamicZoomToolButton = null; 

    private ButtonBase backwardButton = null;
    private ButtonBase forwardButton = null; 

    private DocumentPresenter documentView = null; 

    // The field name differs from its part name, which is SinglePageViewButton.
    private ToggleButton onePageViewButton = null;
    private ToggleButton continuedPageViewButton = null;
    private ToggleButton multiPageViewButton = null; 

    private ToggleButton wholePageZoomButton = null;
    private ToggleButton pageWidthZoomButton = null;
    private ToggleButton zoom100Button = null; 

    private TextBox searchTextBox = null;
    private ButtonBase searchNextButton = null;
    private ButtonBase searchPrevButton = null; 

    private ButtonBase decreaseZoomButton = null;
    private ToolSlider zoomSlider = null;
    private ButtonBase increaseZoomButton = null; 

    private ToolButton rtfExportButton = null;
    private ToolButton xpsExportButton = null;
    private ToolButton pdfExportButton = null; 

    private ButtonBase goToFirstPageButton = null;
    private ButtonBase goToPrevPageButton = null;
    private TextBox currentPageTextBox = null;
    private TextBlock pageCountTextBlock = null;
    private ButtonBase goToNextPageButton = null;
    private ButtonBase goToLastPageButton = null; 

    private ToolButton excelExportButton = null;
    private ToolButton htmlExportButton = null; 

    private TextBlock currentZoomLabel = null; 

    private ButtonBase searchButton = null; 

    private ToolButton xmlExportButton = null;
    private ToolButton csvExportButton = null;
    private ToolButton tiffExportButton = null;
    private ToolButton mhtmlExportButton = null;
    private ToolButton wordExportButton = null;
    private ExportListControl exportListControl = null;
    private ExportListControl exportExListControl = null; 

    private ToolButton printButton = null; 

    private ParametersPanel credentialsArea = null;
    private ParametersPanel parametersArea = null;
    private ButtonBase credentialsButton = null;
    private ButtonBase parametersButton = null;

    private ToolBalloon toolBalloon = null; 

    //NavigationPanel
    private StackPanel NavigationPanel = null;
    private ToggleImageButton ThumbnailsNavigationButton;
    private ColumnDefinition DocumentElementColumn;
    private GridSplitter NavigationDocumentSpliter;
    private DocumentThumbnails DocumentThumbnailsElement;
    private ToggleImageButton BookmarkNavigationButton;
    private DocumentBookmark DocumentBookmarkElement;
    // The navigation column width that ShowBookmarkElement and ShowThumbnailsElement restore. It
    // is saved whenever the pane is hidden or the splitter is released, and it starts at 200
    // pixels.
    private GridLength saveColumnWidth = new GridLength(200); 

    //RefreshElement
    private ToolButton refreshButton = null;
    #endregion

    #region Constructor

    // Builds the default service binding. The receive and buffer limits are raised to
    // Int32.MaxValue so large rendered pages are not rejected for size. Then the ViewManager is
    // created and linked back to this control.
    public ReportViewer()
    {
      BasicHttpBinding httpBinding = new BasicHttpBinding();

      httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
      httpBinding.MaxBufferSize = Int32.MaxValue;
      // A TimeSpan of (0, 0, 10, 0) reads as days, hours, minutes and seconds, so every phase of a
      // call may take ten minutes.
      httpBinding.CloseTimeout = new TimeSpan(0, 0, 10, 0);
      httpBinding.OpenTimeout = new TimeSpan(0, 0, 10, 0);
      httpBinding.SendTimeout = new TimeSpan(0, 0, 10, 0);
      httpBinding.ReceiveTimeout = new TimeSpan(0, 0, 10, 0); 

      _binding = httpBinding;
      // This overrides the registered default of String.Empty, so LoadDocument gets null unless
      // the host sets a history ID.
      HistoryID = null;
      DefaultStyleKey = typeof(ReportViewer);
      Loaded += ReportViewer_Loaded;
      // The ViewManager gets this control as its IView and as the registered IReportViewer
      // service. That is how managers and tools reach the callbacks further down.
      viewManager = new ViewManager();
      viewManager.View = this;
      viewManager.AddService(typeof(IReportViewer), this);
      viewManager.LocalizationManager = new LocalizationManager(viewManager);
      // Key presses are not handled here. They are forwarded to whatever tool is current.
      KeyDown += ReportViewer_KeyDown;
      KeyUp += ReportViewer_KeyUp;
    } 
    // Whatever manager the ViewManager holds. It is null until the first render.
    private DocumentManager DocumentManager
    {
      get { return ViewManager.DocumentManager; }
    } 

    #endregion

    #region Public Methods 
    public ViewManager ViewManager
    {
      get { return viewManager; }
    } 
    // Returns null when the template has no search box. While the watermark is shown, it returns
    // the watermark text, because BindSearchWatermark writes that text into the box.
    public string SearchText
    {
      get 
      {
        return (searchTextBox != null) ? searchTextBox.Text : null;
      }
      set 
      {
        if (searchTextBox != null)
          searchTextBox.Text = value; 
      }
    } 

    #region DP
    // Changing the URL reloads localization resources through ServiceUrlPropertyChangedCallback.
    public static DependencyProperty ServiceUrlProperty =
      DependencyProperty.Register("ServiceUrl", typeof(string), typeof(ReportViewer), new PropertyMetadata(String.Empty, ServiceUrlPropertyChangedCallback)); 

    public string ServiceUrl
    {
      get { return (string)GetValue(ServiceUrlProperty); }
      set { SetValue(ServiceUrlProperty, value); }
    } 

    // The default is DebugModeEnum.Simple.
    public static DependencyProperty DebugModeProperty =
      DependencyProperty.Register("DebugMode", typeof(DebugModeEnum), typeof(ReportViewer), new PropertyMetadata(DebugModeEnum.Simple)); 

    public DebugModeEnum DebugMode
    {
      get { return (DebugModeEnum)GetValue(DebugModeProperty); }
      set { SetValue(DebugModeProperty, value); }
    } 

    // Does nothing in design mode. Otherwise, when UseLocalizationFileFromServer is true, it asks
    // the LocalizationManager to load resources using the binding the viewer currently holds.
    private static void ServiceUrlPropertyChangedCallback(DependencyObject depObject, DependencyPropertyChangedEventArgs args)
    {
      if (!IsDesignMode)
      {
        var reportViewer = depObject as ReportViewer; 

        if (reportViewer.UseLocalizationFileFromServer)
          if (reportViewer != null && reportViewer.ViewManager != null && reportViewer.ViewManager.LocalizationManager != null)
            reportViewer.ViewManager.LocalizationManager.LoadResources(reportViewer._binding);
      }
    } 

    // A null binding throws ArgumentNullException. The binding is stored even when no ServiceUrl
    // is set yet, but resources are reloaded only once a URL exists and server localization is
    // turned on.
    public void SetReportServiceClientBinding(System.ServiceModel.Channels.Binding binding)
    {
      if (binding == null)
        throw new ArgumentNullException("binding"); 

      _binding = binding; 

      if (String.IsNullOrEmpty(ServiceUrl))
        return; 

      if (UseLocalizationFileFromServer)
        if (ViewManager != null && ViewManager.LocalizationManager != null)
          ViewManager.LocalizationManager.LoadResources(binding);
    } 

    // True when the control is hosted in a browser whose HTML bridge is disabled. The ServiceUrl
    // callback uses it to skip loading resources.
    protected static bool IsDesignMode
    {
      get
      {
        return System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted && !HtmlPage.IsEnabled;
      }
    } 

    // The report path handed to LoadDocument on every RenderDocument call.
    public static DependencyProperty ReportNameProperty =
      DependencyProperty.Register("ReportName", typeof(string), typeof(ReportViewer), new PropertyMetadata(String.Empty)); 

    public string ReportName
    {
      get { return (string)GetValue(ReportNameProperty); }
      set { SetValue(ReportNameProperty, value); }
    } 

    // Passed to LoadDocument together with ReportName.
    public static DependencyProperty HistoryIDProperty =
      DependencyProperty.Register("HistoryID", typeof(string), typeof(ReportViewer), new PropertyMetadata(String.Empty)); 

    public string HistoryID
    {
      get { return (string)GetValue(HistoryIDProperty); }
      set { SetValue(HistoryIDProperty, value); }
    } 

    // Both spacing values default to 5.
    public static readonly DependencyProperty PageGapProperty =
      DependencyProperty.Register("PageGap", typeof(double), typeof(ReportViewer), new PropertyMetadata(5.0)); 

    public double PageGap
    {
      get { return (double)GetValue(PageGapProperty); }
      set { SetValue(PageGapProperty, value); }
    } 

    public static readonly DependencyProperty PageMarginProperty =
      DependencyProperty.Register("PageMargin", typeof(double), typeof(ReportViewer), new PropertyMetadata(5.0)); 

    public double PageMargin
    {
      get { return (double)GetValue(PageMarginProperty); }
      set { SetValue(PageMarginProperty, value); }
    } 

    // The getter creates an empty list when the field is null. Setting null therefore just makes
    // the next read allocate a new list.
    public List<Parameter> Parameters
    {
      get { return _parameterList ?? (_parameterList = new List<Parameter>()); }
      set { _parameterList = value; }
    } 

    // RenderDocument registers each entry with CredentialsManager before the load starts.
    public List<Credential> Credentials
    {
      get { return _credentialsList ?? (_credentialsList = new List<Credential>()); }
      set { _credentialsList = value; }
    } 

    // With null metadata, these buffer settings default to false and 0. The IView members read and
    // write them through these properties.
    public static readonly DependencyProperty UsePageBufferProperty =
      DependencyProperty.Register("UsePageBuffer", typeof(bool), typeof(ReportViewer), null); 

    public bool UsePageBuffer
    {
      get { return (bool)GetValue(UsePageBufferProperty); }
      set { SetValue(UsePageBufferProperty, value); }
    } 

    public static readonly DependencyProperty PageBufferLengthBeforeProperty =
      DependencyProperty.Register("PageBufferLengthBefore", typeof(int), typeof(ReportViewer), null); 

    public int PageBufferLengthBefore
    {
      get { return (int)GetValue(PageBufferLengthBeforeProperty); }
      set { SetValue(PageBufferLengthBeforeProperty, value); }
    } 

    public static readonly DependencyProperty PageBufferLengthAfterProperty =
     DependencyProperty.Register("PageBufferLengthAfter", typeof(int), typeof(ReportViewer), null); 

    public int PageBufferLengthAfter
    {
      get { return (int)GetValue(PageBufferLengthAfterProperty); }
      set { SetValue(PageBufferLengthAfterProperty, value); }
    } 

    // When this is null, every part keeps the visibility its template gives it. It is only applied
    // in OnApplyTemplate, so a later change needs the template applied again.
    public static readonly DependencyProperty ViewOptionsProperty =
      DependencyProperty.Register("ViewOptions", typeof(ViewOptions), typeof(ReportViewer), new PropertyMetadata(null)); 

    public ViewOptions ViewOptions
    {
      get { return (ViewOptions)GetValue(ViewOptionsProperty); }
      set { SetValue(ViewOptionsProperty, value); }
    } 

    // Multiplies the wheel delta before it reaches the tool. A standard notch of 120 becomes 4800.
    public static readonly DependencyProperty MouseWheelSpeedProperty =
      DependencyProperty.Register("MouseWheelSpeed", typeof(double), typeof(ReportViewer), new PropertyMetadata(40.0)); 

    public double MouseWheelSpeed
    {
      get { return (double)GetValue(MouseWheelSpeedProperty); }
      set { SetValue(MouseWheelSpeedProperty, value); }
    } 

    // The default is 0.2 seconds.
    public static readonly DependencyProperty AnimationDurationProperty =
      DependencyProperty.Register("AnimationDuration", typeof(Duration), typeof(ReportViewer), new PropertyMetadata(new Duration(TimeSpan.FromSeconds(0.2)))); 

    public Duration AnimationDuration
    {
      get { return (Duration)GetValue(AnimationDurationProperty); }
      set { SetValue(AnimationDurationProperty, value); }
    } 

    // Styles for the viewer's states and presenters. They are stored here for the template and the
    // view components to read.
    public static readonly DependencyProperty InitializingStateStyleProperty =
      DependencyProperty.Register("InitializingStateStyle", typeof(Style), typeof(ReportViewer), null); 

    public Style InitializingStateStyle
    {
      get { return (Style)GetValue(InitializingStateStyleProperty); }
      set { SetValue(InitializingStateStyleProperty, value); }
    } 

    public static readonly DependencyProperty LoadingStateStyleProperty =
      DependencyProperty.Register("LoadingStateStyle", typeof(Style), typeof(ReportViewer), null); 

    public Style LoadingStateStyle
    {
      get { return (Style)GetValue(LoadingStateStyleProperty); }
      set { SetValue(LoadingStateStyleProperty, value); }
    } 

    public static readonly DependencyProperty LoadingPageStyleProperty =
      DependencyProperty.Register("LoadingPageStyle", typeof(Style), typeof(ReportViewer), null); 

    public Style LoadingPageStyle
    {
      get { return (Style)GetValue(LoadingPageStyleProperty); }
      set { SetValue(LoadingPageStyleProperty, value); }
    } 

    public static readonly DependencyProperty PagePresenterStyleProperty =
      DependencyProperty.Register("PagePresenterStyle", typeof(Style), typeof(ReportViewer), null); 

    public Style PagePresenterStyle
    {
      get { return (Style)GetValue(PagePresenterStyleProperty); }
      set { SetValue(PagePresenterStyleProperty, value); }
    } 

    public static readonly DependencyProperty ErrorPresenterStyleProperty =
      DependencyProperty.Register("ErrorPresenterStyle", typeof(Style), typeof(ReportViewer), null); 

    public Style ErrorPresenterStyle
    {
      get { return (Style)GetValue(ErrorPresenterStyleProperty); }
      set { SetValue(ErrorPresenterStyleProperty, value); }
    } 

    public static readonly DependencyProperty NoReportStyleProperty =
      DependencyProperty.Register("NoReportStyle", typeof(Style), typeof(ReportViewer), null); 

    public Style NoReportStyle
    {
      get { return (Style)GetValue(NoReportStyleProperty); }
      set { SetValue(NoReportStyleProperty, value); }
    } 

    public static readonly DependencyProperty SelectStyleProperty =
      DependencyProperty.Register("SelectStyle", typeof(Style), typeof(ReportViewer), null); 

    public Style SelectStyle
    {
      get { return (Style)GetValue(SelectStyleProperty); }
      set { SetValue(SelectStyleProperty, value); }
    } 

    public static readonly DependencyProperty RenderingStateStyleProperty =
      DependencyProperty.Register("RenderingStateStyle", typeof(Style), typeof(ReportViewer), null); 

    public Style RenderingStateStyle
    {
      get { return (Style)GetValue(RenderingStateStyleProperty); }
      set { SetValue(RenderingStateStyleProperty, value); }
    } 

    // When set, UpdateExListControls applies this style to every custom export button it builds.
    public static readonly DependencyProperty CustomExportButtonStyleProperty =
      DependencyProperty.Register("CustomExportButtonStyle", typeof(Style), typeof(ReportViewer), null); 

    public Style CustomExportButtonStyle
    {
      get { return (Style)GetValue(CustomExportButtonStyleProperty); }
      set { SetValue(CustomExportButtonStyleProperty, value); }
    } 

    public static readonly DependencyProperty ToolBarBackgroundProperty =
      DependencyProperty.Register("ToolBarBackground", typeof(Brush), typeof(ReportViewer), null); 

    public Brush ToolBarBackground
    {
      get { return (Brush)GetValue(ToolBarBackgroundProperty); }
      set { SetValue(ToolBarBackgroundProperty, value); }
    } 

    // Visibility values for the tool bar and the status bar, both Visible by default.
    public static readonly DependencyProperty ToolBarVisibleProperty =
      DependencyProperty.Register("ToolBarVisible", typeof(Visibility), typeof(ReportViewer), new PropertyMetadata(Visibility.Visible)); 

    public Visibility ToolBarVisible
    {
      get { return (Visibility)GetValue(ToolBarVisibleProperty); }
      set { SetValue(ToolBarVisibleProperty, value); }
    } 

    public static readonly DependencyProperty StatusBarVisibleProperty =
      DependencyProperty.Register("StatusBarVisible", typeof(Visibility), typeof(ReportViewer), new PropertyMetadata(Visibility.Visible)); 

    public Visibility StatusBarVisible
    {
      get { return (Visibility)GetValue(StatusBarVisibleProperty); }
      set { SetValue(StatusBarVisibleProperty, value); }
    } 

    public static readonly DependencyProperty ThumbnailsListBoxForegroundProperty =
      DependencyProperty.Register("ThumbnailsListBoxForeground", typeof(Brush), typeof(ReportViewer), null); 

    public Brush ThumbnailsListBoxForeground
    {
      get { return (Brush)GetValue(ThumbnailsListBoxForegroundProperty); }
      set { SetValue(ThumbnailsListBoxForegroundProperty, value); }
    } 

    public static readonly DependencyProperty ThumbnailsListBoxBackgroundProperty =
      DependencyProperty.Register("ThumbnailsListBoxBackground", typeof(Brush), typeof(ReportViewer), null); 

    public Brush ThumbnailsListBoxBackground
    {
      get { return (Brush)GetValue(ThumbnailsListBoxBackgroundProperty); }
      set { SetValue(ThumbnailsListBoxBackgroundProperty, value); }
    } 

    public static readonly DependencyProperty BookmarksTreeForegroundProperty =
      DependencyProperty.Register("BookmarksTreeForeground", typeof(Brush), typeof(ReportViewer), null); 

    public Brush BookmarksTreeForeground
    {
      get { return (Brush)GetValue(BookmarksTreeForegroundProperty); }
      set { SetValue(BookmarksTreeForegroundProperty, value); }
    } 

    public static readonly DependencyProperty BookmarksTreeBackgroundProperty =
      DependencyProperty.Register("BookmarksTreeBackground", typeof(Brush), typeof(ReportViewer), null); 

    public Brush BookmarksTreeBackground
    {
      get { return (Brush)GetValue(BookmarksTreeBackgroundProperty); }
      set { SetValue(BookmarksTreeBackgroundProperty, value); }
    } 

    public static readonly DependencyProperty BookmarksTitleForegroundProperty =
      DependencyProperty.Register("BookmarksTitleForeground", typeof(Brush), typeof(ReportViewer), null); 

    public Brush BookmarksTitleForeground
    {
      get { return (Brush)GetValue(BookmarksTitleForegroundProperty); }
      set { SetValue(BookmarksTitleForegroundProperty, value); }
    } 

    public static readonly DependencyProperty ThumbnailsTitleForegroundProperty =
      DependencyProperty.Register("ThumbnailsTitleForeground", typeof(Brush), typeof(ReportViewer), null); 

    public Brush ThumbnailsTitleForeground
    {
      get { return (Brush)GetValue(ThumbnailsTitleForegroundProperty); }
      set { SetValue(ThumbnailsTitleForegroundProperty, value); }
    } 

    public static readonly DependencyProperty BookmarksLinesForegroundProperty =
      DependencyProperty.Register("BookmarksLinesForeground", typeof(Brush), typeof(ReportViewer), null); 

    public Brush BookmarksLinesForeground
    {
      get { return (Brush)GetValue(BookmarksLinesForegroundProperty); }
      set { SetValue(BookmarksLinesForegroundProperty, value); }
    } 

    public static readonly DependencyProperty NavigationButtonBackgroundProperty =
      DependencyProperty.Register("NavigationButtonBackground", typeof(Brush), typeof(ReportViewer), null); 

    public Brush NavigationButtonBackground
    {
      get { return (Brush)GetValue(NavigationButtonBackgroundProperty); }
      set { SetValue(NavigationButtonBackgroundProperty, value); }
    } 

    public static readonly DependencyProperty ToolBarForegroundProperty =
      DependencyProperty.Register("ToolBarForeground", typeof(Brush), typeof(ReportViewer), null); 

    public Brush ToolBarForeground
    {
      get { return (Brush)GetValue(ToolBarForegroundProperty); }
      set { SetValue(ToolBarForegroundProperty, value); }
    } 

    public static readonly DependencyProperty ParametersPanelBackgroundProperty =
      DependencyProperty.Register("ParametersPanelBackground", typeof(Brush), typeof(ReportViewer), null); 

    public Brush ParametersPanelBackground
    {
      get { return (Brush)GetValue(ParametersPanelBackgroundProperty); }
      set { SetValue(ParametersPanelBackgroundProperty, value); }
    } 

    public static readonly DependencyProperty ParametersPanelForegroundProperty =
      DependencyProperty.Register("ParametersPanelForeground", typeof(Brush), typeof(ReportViewer), null); 

    public Brush ParametersPanelForeground
    {
      get { return (Brush)GetValue(ParametersPanelForegroundProperty); }
      set { SetValue(ParametersPanelForegroundProperty, value); }
    } 

    public static readonly DependencyProperty PanToolCursorTemplateProperty =
      DependencyProperty.Register("PanToolCursorTemplate", typeof(ControlTemplate), typeof(ReportViewer), null); 

    public ControlTemplate PanToolCursorTemplate
    {
      get { return (ControlTemplate)GetValue(PanToolCursorTemplateProperty); }
      set { SetValue(PanToolCursorTemplateProperty, value); }
    } 

    // OnVisibilityNavigationPanel writes this value: 0 when the panel is collapsed, 36 otherwise.
    public static readonly DependencyProperty NavigationPanelWidthProperty =
      DependencyProperty.Register("NavigationPanelWidth", typeof(double), typeof(ReportViewer), null); 

    public double NavigationPanelWidth
    {
      get { return (double)GetValue(NavigationPanelWidthProperty); }
      set { SetValue(NavigationPanelWidthProperty, value); }
    } 

    public static readonly DependencyProperty DocumentElementBackgroundProperty =
      DependencyProperty.Register("DocumentElementBackground", typeof(Brush), typeof(ReportViewer), null); 

    public Brush DocumentElementBackground
    {
      get { return (Brush)GetValue(DocumentElementBackgroundProperty); }
      set { SetValue(DocumentElementBackgroundProperty, value); }
    } 

    // LoadPageThumbnails fills thumbnails and sets the minimum column width only while this is
    // Visible.
    public static readonly DependencyProperty ThumbnailsVisibilityProperty =
      DependencyProperty.Register("ThumbnailsVisibility", typeof(Visibility), typeof(ReportViewer), new PropertyMetadata(Visibility.Visible)); 

    public Visibility ThumbnailsVisibility
    {
      get { return (Visibility)GetValue(ThumbnailsVisibilityProperty); }
      set { SetValue(ThumbnailsVisibilityProperty, value); }
    } 

    // Set in LoadPageThumbnails to the thumbnail width plus 56. The Show methods copy it to the
    // column's MinWidth.
    public static readonly DependencyProperty DocumentColumnMinWidthProperty =
      DependencyProperty.Register("DocumentColumnMinWidth", typeof(double), typeof(ReportViewer), null); 

    public double DocumentColumnMinWidth
    {
      get { return (double)GetValue(DocumentColumnMinWidthProperty); }
      set { SetValue(DocumentColumnMinWidthProperty, value); }
    } 

    // True while a bookmark or thumbnail pane is open. While it is true, hovering no longer
    // changes the strip's opacity.
    public static readonly DependencyProperty IsActiveNavigationPanelProperty =
      DependencyProperty.Register("IsActiveNavigationPanel", typeof(bool), typeof(ReportViewer), null); 

    public bool IsActiveNavigationPanel
    {
      get { return (bool)GetValue(IsActiveNavigationPanelProperty); }
      set { SetValue(IsActiveNavigationPanelProperty, value); }
    } 

    public static readonly DependencyProperty NavigationPanelBackgroundProperty =
      DependencyProperty.Register("NavigationPanelBackground", typeof(Brush), typeof(ReportViewer), null); 

    public Brush NavigationPanelBackground
    {
      get { return (Brush)GetValue(NavigationPanelBackgroundProperty); }
      set { SetValue(NavigationPanelBackgroundProperty, value); }
    } 

    public static readonly DependencyProperty VisibilityNavigationPanelProperty =
      DependencyProperty.Register("VisibilityNavigationPanel", typeof(Visibility), typeof(ReportViewer), new PropertyMetadata(Visibility.Visible, OnVisibilityNavigationPanel)); 

    public Visibility VisibilityNavigationPanel
    {
      get { return (Visibility)GetValue(VisibilityNavigationPanelProperty); }
      set { SetValue(VisibilityNavigationPanelProperty, value); }
    }

    // The callback fires only on a change, so the default value of Visible never runs it, and
    // NavigationPanelWidth keeps its type default of 0 until this property changes. Collapsed
    // gives a width of 0. Any other value, including Hidden, gives 36.
    public static void OnVisibilityNavigationPanel(DependencyObject obj, DependencyPropertyChangedEventArgs args)
    {
      if ((Visibility)args.NewValue == Visibility.Collapsed)
      {
        ReportViewer reportViewer = (ReportViewer)obj;
        reportViewer.NavigationPanelWidth = 0;
        return;
      }

      ReportViewer rv = (ReportViewer) obj;
      rv.NavigationPanelWidth = 36;
    } 

    // Applied to the document presenter in OnApplyTemplate, but only when ViewOptions is null.
    // Otherwise ViewOptions.CustomCursorsUsing is used.
    public static readonly DependencyProperty CustomCursorsUsingProperty =
      DependencyProperty.Register("CustomCursorsUsing", typeof(bool), typeof(ReportViewer), new PropertyMetadata(true)); 

    public bool CustomCursorsUsing
    {
      get { return (bool)GetValue(CustomCursorsUsingProperty); }
      set { SetValue(CustomCursorsUsingProperty, value); }
    } 

    // Copied onto each manager that RenderDocument creates. The default is "en-US".
    public static readonly DependencyProperty SSRSRenderingCultureProperty =
      DependencyProperty.Register("SSRSRenderingCulture", typeof(string), typeof(ReportViewer), new PropertyMetadata("en-US")); 

    public string SSRSRenderingCulture
    {
      get { return (string)GetValue(SSRSRenderingCultureProperty); }
      set { SetValue(SSRSRenderingCultureProperty, value); }
    } 

    // Both the ServiceUrl callback and SetReportServiceClientBinding check this before loading
    // resources from the server.
    public static readonly DependencyProperty UseLocalizationFileFromServerProperty =
      DependencyProperty.Register("UseLocalizationFileFromServer", typeof(bool), typeof(ReportViewer), new PropertyMetadata(true)); 

    public bool UseLocalizationFileFromServer
    {
      get { return (bool)GetValue(UseLocalizationFileFromServerProperty); }
      set { SetValue(UseLocalizationFileFromServerProperty, value); }
    } 
    // Copied onto each new DocumentManager in both render paths.
    public CustomAuthenticationCredential CustomAuthenticationCredential
    {
      get; set;
    }
    #endregion

    // Does nothing when no LocalizationManager exists.
    public void SetCulture(string culture)
    {
      if (ViewManager.LocalizationManager != null)
        ViewManager.LocalizationManager.LoadDictionary(culture); 
    }

    // Takes effect only while the current manager is still in the Init, Loading or Rendering
    // state. It disposes that manager, then goes back to the saved manager when one exists, or
    // else to an empty model.
    public void StopRendering()
    {
      if (ViewManager.DocumentManager != null)
      {
        if (ViewManager.DocumentManager.State == DocumentState.Init || ViewManager.DocumentManager.State == DocumentState.Loading || ViewManager.DocumentManager.State == DocumentState.Rendering)
        {
          ViewManager.DocumentManager.Dispose(); 

          // When no manager was saved, nothing loaded existed before this render, so the viewer
          // drops to the empty model.
          if (savedDocumentManager == null)
          {
            ViewManager.SetViewModel(new EmptyModel(ViewManager), false); 
          }
          else
          {
            ViewManager.DocumentManager = savedDocumentManager; 

            // When the restored manager is Disposed, the view steps back in history and shows the
            // continued-page model. Otherwise the history is cleared and the saved reference is
            // dropped before the empty model is set.
            if (savedDocumentManager.State == DocumentState.Disposed)
            {
              ViewManager._Backward();
              ResetUIElements();
              ViewManager.SetViewModel(new ContinuedPageModel(ViewManager), false);
            }
            else
            {
              ViewManager.ClearHistory();
              savedDocumentManager = null;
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

    // Maps each enum value to its export helper. A value that has no case falls through and does
    // nothing.
    public void Export(ExportFormat format)
    {
      switch (format)
      {
        case ExportFormat.Excel:
          ExportToExcel();
          break;
        case ExportFormat.Html:
          ExportToHtml();
          break;
        case ExportFormat.Pdf:
          ExportToPdf();
          break;
        case ExportFormat.Word:
          ExportToWord();
          break;
        case ExportFormat.Image:
          ExportToImage();
          break;
        case ExportFormat.Csv:
          ExportToCsv();
          break;
        case ExportFormat.Mhtml:
          ExportToMhtml();
          break;
        case ExportFormat.Xml:
          ExportToXml();
          break;
      }
    }

    // Passes the format name to the manager unchanged, so any name the server accepts can be used,
    // including custom filter names. Does nothing before the first render.
    public void Export(string format)
    {
      if (DocumentManager != null) DocumentManager.Export(format, NewWindowSettings);
    }

    public void Print()
    {
      PrintDocument(); 
    }

    // A full render that also clears the back and forward history.
    public void RenderDocument()
    {
      RenderDocument(true); 
    }

    // RenderGeneral runs first, so the previous manager is remembered, saved if loaded, and
    // disposed before the new one replaces it. The event handlers and credentials are in place
    // before LoadDocument is called. The new manager is read through the DocumentManager property,
    // which returns what was just assigned to ViewManager.DocumentManager.
    public void RenderDocument(bool needClearHistory)
    { 
      RenderGeneral(); 

      if (needClearHistory)
        ViewManager.ClearHistory(); 

      DocumentManager docManager = new DocumentManager(ViewManager);
      ViewManager.DocumentManager = docManager;
      docManager.SSRSRenderingCulture = SSRSRenderingCulture;
      docManager.CustomAuthenticationCredential = CustomAuthenticationCredential;
      docManager.DocumentLoaded += docManager_DocumentLoaded;
      docManager.ExportFormatsLoaded += docManager_ExportFormatsLoaded;
      docManager.HandlingError += DocumentManager_HandlingError; 

      foreach (Credential credential in Credentials)
        CredentialsManager.Instance.AddCredential(credential.DataSourceName, credential.UserName, credential.Password); 

      DocumentManager.LoadDocument(ReportName, HistoryID, Parameters, _binding);
      docManager.ThumbnailLoaded += DocumentManager_ThumbnailLoaded; 

      // Every new render starts with the pan tool.
      ViewManager.Tool = new PanTool(ViewManager);
    }

    // Opens a drillthrough target. The new manager is built from the current manager's
    // CurrentExecutionInfo, which is read before the replacement at the next assignment. Unlike
    // RenderDocument(true), it never clears history, and it does not subscribe to
    // ExportFormatsLoaded.
    private void RenderDrillthroughDocument(string reportName)
    {
      RenderGeneral();
      DocumentManager docManager = new DocumentManager(ViewManager, ViewManager.DocumentManager.CurrentExecutionInfo);
      ViewManager.DocumentManager = docManager;
      docManager.CustomAuthenticationCredential = CustomAuthenticationCredential;
      docManager.SSRSRenderingCulture = SSRSRenderingCulture;
      docManager.DocumentLoaded += docManager_DocumentLoaded;
      docManager.HandlingError += DocumentManager_HandlingError; 

      DocumentManager.LoadDrillthroughTargetDocument(reportName, _binding);
      docManager.ThumbnailLoaded += DocumentManager_ThumbnailLoaded; 

      ViewManager.Tool = new PanTool(ViewManager); 
    }

    // Only starts the request on the current manager. Nothing here handles the result.
    public void GetExtendedDrillThroughInfo(string drillThroughId)
    {
      DocumentManager.StartGetDrillThroughInfo(drillThroughId); 
    }

    // Shared preparation for every render. It records the current view model in history and
    // unhooks the old manager's error event, so later errors from that manager stop reaching
    // HandlingError. It keeps the old manager in savedDocumentManager if it was Loaded, then
    // disposes it and clears the panels and navigation panes.
    private void RenderGeneral()
    {
      ViewManager.RememberViewModel(); 

      if (ViewManager.DocumentManager != null)
      {
        DocumentManager.HandlingError -= DocumentManager_HandlingError;
        
        if (ViewManager.DocumentManager.State == DocumentState.Loaded)
          savedDocumentManager = ViewManager.DocumentManager; 
        ViewManager.DocumentManager.Dispose(); 
      }

      ResetUIElements();
      ClearNavigationElement(); 
    }

    // Remembers the current view before the toggle, so Backward can return to the state before the
    // expand or collapse.
    private void ToggleItem(string toggleParams)
    {
      ViewManager.RememberViewModel(toggleParams);
      DocumentManager.ToggleItem(toggleParams);
    }

    // Keeps the current manager for StopRendering if it had loaded and disposes it. Then it
    // forwards the sort parameters to the manager the ViewManager holds. No new manager is created
    // here.
    private void Sort(string sortParams)
    {
      if (ViewManager.DocumentManager != null)
      {
        if (ViewManager.DocumentManager.State == DocumentState.Loaded)
          savedDocumentManager = ViewManager.DocumentManager;

        ViewManager.DocumentManager.Dispose();
      }

      DocumentManager.Sort(sortParams); 
    } 

    // Brings the search box back to its watermark and hides both panels. The search part is
    // skipped when there is no box or no manager.
    private void ResetUIElements()
    {
      if (searchTextBox != null && DocumentManager != null)
      {
        DocumentManager.IsSearchWathermarkVisible = true;
        BindSearchWatermark(); 
      }

      if (parametersArea != null) parametersArea.IsHidden = true;
      if (credentialsArea != null) credentialsArea.IsHidden = true; 
    } 

    // Binds every template part. The document presenter comes first, then the groups of parts.
    // SetCurrentExportList runs after the ViewOptions have been applied, so the allowed-format
    // list can only collapse buttons further. UpdateControls comes last, to set the enabled and
    // checked states.
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      DocumentThumbnailsElement = GetTemplateChild(DocumentBookmarkElementName) as DocumentThumbnails;
      if (DocumentThumbnailsElement != null)
      {
        // This hands over the manager that exists right now. It is null when no render has
        // happened yet.
        DocumentThumbnailsElement.DocumentManager = DocumentManager;
        DocumentThumbnailsElement.OnApplyTemplate();
      }
      DocumentBookmarkElement = GetTemplateChild(DocumentBookmarkElementName) as DocumentBookmark;
      if (DocumentBookmarkElement != null)
      {
        DocumentBookmarkElement.DocumentManager = DocumentManager;
        DocumentBookmarkElement.OnApplyTemplate();
      } 

      documentView = GetTemplateChild(DocumentPresenterName) as DocumentPresenter;
      if (documentView != null)
      {
        documentView.ViewManager = ViewManager; 
        // ViewOptions takes precedence over the CustomCursorsUsing property.
        if (ViewOptions != null)
          documentView.CustomCursorsUsing = ViewOptions.CustomCursorsUsing; 
        else
          documentView.CustomCursorsUsing = CustomCursorsUsing; 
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
      ApplyNavigationPanelElements(); 

      SetCurrentExportList(); 

      UpdateControls();
    }

    #region Parameters Panel
    // ParametersProcessing fires on Accept and may cancel the render. ParameterVisibilityChanging
    // fires before server parameters are filled into the panel.
    public event EventHandler<ParametersProcessingEventArgs> ParametersProcessing;
    public event EventHandler<ParameterVisibilityChangingEventArgs> ParameterVisibilityChanging;

    // Finds the two panels and their buttons. If a report is already loaded when the template is
    // applied, it refills them from CurrentExecutionInfo and leaves them hidden. The accept and
    // cancel captions are bound to localized strings.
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
        // These are delegate properties rather than events, so assigning them again replaces the
        // previous handler.
        credentialsArea.AcceptButtonClick = AcceptCredentialsMethod;
        credentialsArea.CancelButtonClick = CancelCredentialsMathod;

        if (DocumentManager != null && DocumentManager.CurrentExecutionInfo != null &&
          DocumentManager.CurrentExecutionInfo.DataSourcePrompts.Count > 0)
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
          Binding cancelButtonBindinig = new Binding("ParametersCancel");
          cancelButtonBindinig.Source = ViewManager.LocalizationManager;
          credentialsArea.CancelButton.SetBinding(ContentControl.ContentProperty, cancelButtonBindinig);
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
        parametersArea.AcceptButtonClick = AcceptParametersMathod;
        parametersArea.CancelButtonClick = CancelParametersMethod; 

        if (DocumentManager != null && DocumentManager.CurrentExecutionInfo != null &&
          DocumentManager.CurrentExecutionInfo.Parameters.Count > 0)
        {
          parameterValues = parametersArea.FillParameterValues(DocumentManager.GetParameters(), ViewManager.LocalizationManager);
          parametersArea.IsHidden = true;

          UpdateParametersControls();
        }

        if (ViewManager != null)
        {
          Binding acceptButtonBinding = new Binding("ParametersSetParameters");
          acceptButtonBinding.Source = ViewManager.LocalizationManager;
          parametersArea.AcceptButton.SetBinding(ContentControl.ContentProperty, acceptButtonBinding); 

          Binding cancelButtonBindinig = new Binding("ParametersCancel");
          cancelButtonBindinig.Source = ViewManager.LocalizationManager;
          parametersArea.CancelButton.SetBinding(ContentControl.ContentProperty, cancelButtonBindinig); 
        }
      }
    } 

    // Sends the edited values to the manager with the ParameterDefining state while the panel is
    // still open. AcceptParametersMathod sends with the Init state instead.
    private void parametersArea_ParameterValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      DocumentManager.SetParameters(e.NewParameterValueList, DocumentState.ParameterDefining);
    } 

    // Reloads the last saved credentials, so values typed and then cancelled are not shown again.
    private void credentialsButton_Click(object sender, RoutedEventArgs e)
    {
      credentialsArea.LoadDataSourceCredentials(dataSourceCredential);
      credentialsArea.IsHidden = false;

      UpdateParametersControls();
    } 

    // Reloads the last accepted parameter values before showing the panel.
    private void parametersButton_Click(object sender, RoutedEventArgs e)
    {
      parametersArea.LoadParameterValues(parameterValues);
      parametersArea.IsHidden = false;

      UpdateParametersControls();
    } 

    // Saves what the user entered, closes the panel and sends the credentials to the manager.
    private void AcceptCredentialsMethod()
    {
      dataSourceCredential = credentialsArea.SaveDataSourceCredentials();
      credentialsArea.IsHidden = true;

      DocumentManager.SetCredentials(dataSourceCredential);
    }

    private void CancelCredentialsMathod()
    {
      credentialsArea.IsHidden = true;

      UpdateParametersControls();
    }

    // Reads the panel into a new value list and closes the panel, then lets ParametersProcessing
    // subscribers inspect it. If no subscriber sets CancelRender, the values go to the manager
    // with the Init state. If a subscriber cancels and sets ShowParametersPanel, the panel reopens
    // with the same values.
    private void AcceptParametersMathod()
    {
      parameterValues = ReportParameterValueList.CreateFromList(parametersArea.GetParameterValues());
      parametersArea.IsHidden = true;

      ParametersProcessingEventArgs args = new ParametersProcessingEventArgs()
      {
        Collection = (ReportParameterValueList)parameterValues,
        CancelRender = false,
        ShowParametersPanel = false
      };

      if (ParametersProcessing != null)
        ParametersProcessing(this, args);

      if (!args.CancelRender)
      {
        DocumentManager.SetParameters(parameterValues, DocumentState.Init);
      }
      else
      {
        if (args.ShowParametersPanel)
          ShowParametersPanel(parameterValues);
      }
    } 

    // Closes the panel. When the manager's CurrentExecutionInfo no longer matches ExecutionInfo,
    // the panel is refilled from ExecutionInfo's parameters, without reopening it, through the
    // IReportViewer SetParameters call.
    private void CancelParametersMethod()
    {
      parametersArea.IsHidden = true;

      UpdateParametersControls();

      if (DocumentManager.CurrentExecutionInfo != DocumentManager.ExecutionInfo)
        ((IReportViewer)this).SetParameters(DocumentManager.GetStoredReportParametersList(DocumentManager.ExecutionInfo.Parameters, DocumentManager.ExecutionInfo.AcceptLanguage), false);
    } 
    #endregion

    // Each ViewOptions flag set to false collapses its button, and true makes it Visible. Because
    // of that, this can show buttons that SetCurrentExportList had collapsed, and SetExportsList
    // therefore calls it first.
    private void ApplyTemplateExportAndPrintViewOptions()
    {
      if (ViewOptions != null)
      { 

        if (excelExportButton != null)
          excelExportButton.Visibility = ViewOptions.ExcelExportBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (pdfExportButton != null)
          pdfExportButton.Visibility = ViewOptions.PDFExportBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (htmlExportButton != null)
          htmlExportButton.Visibility = ViewOptions.HtmlExportBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (rtfExportButton != null)
          rtfExportButton.Visibility = ViewOptions.RTFExportBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (xpsExportButton != null)
          xpsExportButton.Visibility = ViewOptions.XPSExportBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (xmlExportButton != null)
          xmlExportButton.Visibility = ViewOptions.XMLExportBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (csvExportButton != null)
          csvExportButton.Visibility = ViewOptions.CSVExportBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (tiffExportButton != null)
          tiffExportButton.Visibility = ViewOptions.TIFFExportBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (mhtmlExportButton != null)
          mhtmlExportButton.Visibility = ViewOptions.MHTMLExportBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (wordExportButton != null)
          wordExportButton.Visibility = ViewOptions.WordExportBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (printButton != null)
          printButton.Visibility = ViewOptions.PrintElementBrowsing == false ? Visibility.Collapsed : Visibility.Visible;
      }
    } 

    // Applies the export and print options, then the remaining ViewOptions flags. Each flag
    // controls the visibility of one group of parts. Nothing changes when ViewOptions is null.
    private void ApplyTemplateViewOptions()
    {
      ApplyTemplateExportAndPrintViewOptions(); 
      if (ViewOptions != null)
      {
        if (continuedPageViewButton != null)
          continuedPageViewButton.Visibility = ViewOptions.PageModelNavigatorBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (onePageViewButton != null)
          onePageViewButton.Visibility = ViewOptions.PageModelNavigatorBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (backwardButton != null)
          backwardButton.Visibility = ViewOptions.HistoryNavigatorBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (forwardButton != null)
          forwardButton.Visibility = ViewOptions.HistoryNavigatorBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (refreshButton != null)
          refreshButton.Visibility = ViewOptions.RefreshButtonBrowsing == false ? Visibility.Collapsed : Visibility.Visible;
         
        if (goToFirstPageButton != null)
          goToFirstPageButton.Visibility = ViewOptions.PageNavigatorBrowsing == false ? Visibility.Collapsed : Visibility.Visible;
        
        if (goToLastPageButton != null)
          goToLastPageButton.Visibility = ViewOptions.PageNavigatorBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (goToNextPageButton != null)
          goToNextPageButton.Visibility = ViewOptions.PageNavigatorBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (goToPrevPageButton != null)
          goToPrevPageButton.Visibility = ViewOptions.PageNavigatorBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (searchButton != null)
          searchButton.Visibility = ViewOptions.SearchElementsBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (searchNextButton != null)
          searchNextButton.Visibility = ViewOptions.SearchElementsBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (searchPrevButton != null)
          searchPrevButton.Visibility = ViewOptions.SearchElementsBrowsing == false ? Visibility.Collapsed : Visibility.Visible;
        
        if (searchPrevButton != null)
          searchPrevButton.Visibility = ViewOptions.SearchElementsBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (searchTextBox != null)
          searchTextBox.Visibility = ViewOptions.SearchElementsBrowsing == false ? Visibility.Collapsed : Visibility.Visible;
        
        if (zoom100Button != null)
          zoom100Button.Visibility = ViewOptions.ZoomElementsBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (zoomInToolButton != null)
          zoomInToolButton.Visibility = ViewOptions.ZoomElementsBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (zoomOutToolButton != null)
          zoomOutToolButton.Visibility = ViewOptions.ZoomElementsBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (regionZoomToolButton != null)
          regionZoomToolButton.Visibility = ViewOptions.ZoomElementsBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (dynamicZoomToolButton != null)
          dynamicZoomToolButton.Visibility = ViewOptions.ZoomElementsBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (increaseZoomButton != null)
          increaseZoomButton.Visibility = ViewOptions.ZoomElementsBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (decreaseZoomButton != null)
          decreaseZoomButton.Visibility = ViewOptions.ZoomElementsBrowsing == false ? Visibility.Collapsed : Visibility.Visible;
        
        if (zoomSlider != null)
          zoomSlider.Visibility = ViewOptions.ZoomElementsBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (credentialsButton != null)
          credentialsButton.Visibility = ViewOptions.CredentialsElementBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (parametersButton != null)
          parametersButton.Visibility = ViewOptions.ParametersElementBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (wholePageZoomButton != null)
          wholePageZoomButton.Visibility = ViewOptions.WholePageZoomButtonBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (pageWidthZoomButton != null)
          pageWidthZoomButton.Visibility = ViewOptions.PageWidthZoomButtonBrowsing == false ? Visibility.Collapsed : Visibility.Visible;

        if (panToolButton != null)
          panToolButton.Visibility = ViewOptions.PanToolButtonBrowsing == false ? Visibility.Collapsed : Visibility.Visible; 

      }
    } 

    #region Initial Template Methods
    // Finds the search parts and their handlers. The box starts in its watermark state, and the
    // balloon text is bound to the localized not-found message.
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
        Binding toolBallonBinding = new Binding("SearchNotFound");
        toolBallonBinding.Source = ViewManager.LocalizationManager;
        toolBalloon.SetBinding(ToolBalloon.TextProperty, toolBallonBinding);
      }
    }

    // The single-page and continued-page buttons switch the view model through SetPageModel. The
    // multi-page handler is empty.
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

    // Finds the history and page navigation parts. The page count is filled only when a document
    // has already loaded. Otherwise docManager_DocumentLoaded fills it later.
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
        if (DocumentManager != null && DocumentManager.Document != null)
          pageCountTextBlock.Text = DocumentManager.Document.Pages.Count.ToString();
    }

    private void ApplyTemplateRefreshElement()
    {
      // This part uses a direct cast rather than "as". A missing part still gives null, but a part
      // with this name and another type throws.
      refreshButton = (ToolButton)GetTemplateChild(RefreshButtonElementName);
      if (refreshButton != null)
      {
        LocalizeBindTooltip(refreshButton, RefreshButtonElementName);
        refreshButton.Click += RefreshButton_Click;
      }
    }

    // Finds the fixed export buttons, both export lists and the print button. The custom export
    // list is shown only when earlier custom filters exist, and UpdateExListControls then rebuilds
    // it.
    private void ApplyTemplateExportAndPrintElements()
    {
      htmlExportButton = GetTemplateChild(HtmlExportButtonName) as ToolButton;
      if (htmlExportButton != null)
      {
        LocalizeBindTooltip(htmlExportButton, "TooltipExportToHtml");
        htmlExportButton.Click += htmlExportButton_Click;
      }

      excelExportButton = GetTemplateChild(ExcelExportButtonName) as ToolButton;
      if (excelExportButton != null)
      {
        LocalizeBindTooltip(excelExportButton, "TooltipExportToExcel");
        excelExportButton.Click += excelExportButton_Click;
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

      exportListControl = GetTemplateChild(ExportListControlName) as ExportListControl;
      exportExListControl = GetTemplateChild(ExportExListControlName) as ExportListControl;

      printButton = GetTemplateChild(PrintButtonName) as ToolButton;
      if (printButton != null)
      {
        LocalizeBindTooltip(printButton, "TooltipPrint");
        printButton.Click += printButton_Click;
      }

      if (exportExListControl != null)
      {
        if (exportList != null && exportList.Keys.Count > 0)
          exportExListControl.Visibility = Visibility.Visible;
        else
          exportExListControl.Visibility = Visibility.Collapsed;
      }

      if (exportExListControl != null)
        UpdateExListControls();
    } 

    // The slider runs from ln 0.1 to ln 10, about -2.303 to 2.303, so 0 means 100% and the two
    // ends mean 10% and 1000%. A small change of 1 multiplies or divides the scale by e, about
    // 2.72.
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
        zoomSlider.Minimum = Math.Log(0.1);
        zoomSlider.Maximum = Math.Log(10);
        zoomSlider.SmallChange = 1;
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

    // Hooks up the hover, toggle, collapse, selection and thumbnail-request handlers of the
    // navigation strip. The splitter saves the column width when it is released.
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
      if (NavigationDocumentSpliter != null)
      {
        NavigationDocumentSpliter.MouseLeftButtonUp += NavigationDocumentSpliter_MouseLeftButtonUp;
      }

    }
    #endregion

    // Brings every part in line with the current tool, document and view model. IView.UpdateView,
    // StartWaiting, StopWaiting and the navigation methods call it. It ends by updating the two
    // panel buttons.
    private void UpdateControls()
    {
      if (documentView != null)
        documentView.UpdateView();

      // waiting is true only while a WaitTool is active, meaning a server
      // round-trip is in progress. Almost every control below is disabled while it is true.
      var waiting = ViewManager.Tool is WaitTool;
      // hasViewAndDocument needs both a loaded document and a document view model.
      // isViewModelAvail also accepts an error model, so Back and Forward stay usable after a
      // render fails.
      var hasDocument = DocumentManager != null && DocumentManager.Document != null;
      var hasViewModel = ViewManager.ViewModel is DocumentViewModel;
      var hasViewAndDocument = hasDocument && hasViewModel;
      var isViewModelAvail = hasViewAndDocument || ViewManager.ViewModel is ErrorModel; 

      #region Backward / Forward / Refresh / ToolButtonEnable
      if (backwardButton != null)
        backwardButton.IsEnabled = !waiting && ViewManager.CanBackward && isViewModelAvail;

      if (forwardButton != null)
        forwardButton.IsEnabled = !waiting && ViewManager.CanForward && isViewModelAvail; 

      if (refreshButton != null)
        refreshButton.IsEnabled = !waiting && hasViewAndDocument;
      #endregion
      #region PageView
      // First and Previous both follow CanGoToPrevPage. Last and Next both follow CanGoToNextPage.
      if (goToFirstPageButton != null)
        goToFirstPageButton.IsEnabled = !waiting && ViewManager.ViewModel.CanGoToPrevPage && hasViewAndDocument;
      if (goToPrevPageButton != null)
        goToPrevPageButton.IsEnabled = !waiting && ViewManager.ViewModel.CanGoToPrevPage && hasViewAndDocument;
      if (goToLastPageButton != null)
        goToLastPageButton.IsEnabled = !waiting && ViewManager.ViewModel.CanGoToNextPage && hasViewAndDocument;
      if (goToNextPageButton != null)
        goToNextPageButton.IsEnabled = !waiting && ViewManager.ViewModel.CanGoToNextPage && hasViewAndDocument; 
      #endregion
      #region ZoomView
      if (increaseZoomButton != null)
        increaseZoomButton.IsEnabled = !waiting && hasViewAndDocument;
      if (decreaseZoomButton != null)
        decreaseZoomButton.IsEnabled = !waiting && hasViewAndDocument;
      // The guard flag stops zoomSlider_ValueChanged from sending this value back. For example, a
      // scale of 2 puts the slider at ln 2, about 0.693.
      if (zoomSlider != null)
      {
        zoomSliderSuspended = true;
        zoomSlider.Value = Math.Log(ViewManager.ViewModel.Zoom.Scale);
        zoomSlider.IsEnabled = !waiting && hasViewAndDocument;
        zoomSliderSuspended = false;
      }
      // The "P0" format multiplies by 100 and rounds, so 1.5 is shown as 150 with the percent sign
      // of the current culture.
      if (currentZoomLabel != null)
        currentZoomLabel.Text = ViewManager.ViewModel.Zoom.Scale.ToString("P0"); 
      #endregion
      #region viewButton
      if (onePageViewButton != null)
      {
        onePageViewButton.IsEnabled = !waiting && hasViewAndDocument;
        onePageViewButton.IsChecked = hasViewAndDocument && ViewManager.ViewModel is SinglePageModel;
      }

      if (continuedPageViewButton != null)
      {
        // The continued view is disabled in WholePage zoom mode, because the whole-page button
        // forces the single-page model.
        continuedPageViewButton.IsEnabled = !waiting && hasViewAndDocument != false && ViewManager.ViewModel.ZoomMode != ZoomMode.WholePage;
        continuedPageViewButton.IsChecked = !waiting && hasDocument != false && ViewManager.ViewModel is ContinuedPageModel;
      }

      // The multi-page button is always collapsed and unchecked, whatever state the document is
      // in.
      if (multiPageViewButton != null)
      {
        multiPageViewButton.IsEnabled = !waiting && hasViewAndDocument;
        multiPageViewButton.IsChecked = false;
        multiPageViewButton.Visibility = Visibility.Collapsed;
      } 
      #endregion
      #region tools
      if (panToolButton != null)
      {
        panToolButton.IsEnabled = !waiting && hasViewAndDocument;
        panToolButton.IsChecked = hasViewAndDocument && ViewManager.Tool is PanTool;
      }
      if (dynamicZoomToolButton != null)
      {
        dynamicZoomToolButton.IsEnabled = !waiting && hasViewAndDocument;
        dynamicZoomToolButton.IsChecked = hasViewAndDocument && ViewManager.Tool is DynamicZoomTool;
      }
      if (regionZoomToolButton != null)
      {
        regionZoomToolButton.IsEnabled = !waiting && hasViewAndDocument;
        regionZoomToolButton.IsChecked = hasViewAndDocument && ViewManager.Tool is RegionZoomTool;
      }
      if (zoomInToolButton != null)
      {
        zoomInToolButton.IsEnabled = !waiting && hasViewAndDocument;
        zoomInToolButton.IsChecked = hasViewAndDocument && ViewManager.Tool is ZoomInTool;
      }
      if (zoomOutToolButton != null)
      {
        zoomOutToolButton.IsEnabled = !waiting && hasViewAndDocument;
        zoomOutToolButton.IsChecked = hasViewAndDocument && ViewManager.Tool is ZoomOutTool;
      } 
      #endregion 
      #region PageWidthZoomButton
      if (pageWidthZoomButton != null)
      {
        pageWidthZoomButton.IsEnabled = !waiting && hasViewAndDocument;
        pageWidthZoomButton.IsChecked = hasViewAndDocument && ViewManager.ViewModel.Zoom.Mode == ZoomMode.PageWidth;
      }
      if (wholePageZoomButton != null)
      {
        wholePageZoomButton.IsEnabled = !waiting && hasViewAndDocument;
        wholePageZoomButton.IsChecked = hasViewAndDocument && ViewManager.ViewModel.Zoom.Mode == ZoomMode.WholePage;
      }
      if (zoom100Button != null)
      {
        zoom100Button.IsEnabled = !waiting && hasViewAndDocument;
        // Checked only in Scale mode with the scale within 0.01 of 1. For example, 0.995 counts
        // and 0.98 does not.
        zoom100Button.IsChecked = hasViewAndDocument && ViewManager.ViewModel.Zoom.Mode == ZoomMode.Scale && Math.Abs(ViewManager.ViewModel.Zoom.Scale - 1) < 0.01;
      } 
      #endregion
      #region Search Buttons
      // Search needs a document and non-empty text. Next and Previous also need a previous hit,
      // meaning TextNotFound is false, and a hidden watermark, since the watermark text is itself
      // non-empty. DocumentManager is only read here after isSearchAvailable has shown that it is
      // not null.
      bool isSearchAvailable = !waiting && hasViewAndDocument &&
        (searchTextBox == null || !string.IsNullOrEmpty(searchTextBox.Text));
      if (searchNextButton != null)
        searchNextButton.IsEnabled = isSearchAvailable && !DocumentManager.TextNotFound && !DocumentManager.IsSearchWathermarkVisible;
      if (searchPrevButton != null)
        searchPrevButton.IsEnabled = isSearchAvailable && !DocumentManager.TextNotFound && !DocumentManager.IsSearchWathermarkVisible;
      if (searchButton != null)
        searchButton.IsEnabled = isSearchAvailable && !DocumentManager.IsSearchWathermarkVisible;
      if (searchTextBox != null)
        searchTextBox.IsEnabled = !waiting && hasViewAndDocument; 
      #endregion
      #region ExportsAndPrintButtons
      if (pdfExportButton != null)
        pdfExportButton.IsEnabled = !waiting && hasViewAndDocument;

      if (rtfExportButton != null)
        rtfExportButton.IsEnabled = !waiting && hasViewAndDocument;

      if (xpsExportButton != null)
        xpsExportButton.IsEnabled = !waiting && hasViewAndDocument;

      if (excelExportButton != null)
        excelExportButton.IsEnabled = !waiting && hasViewAndDocument;

      if (htmlExportButton != null)
        htmlExportButton.IsEnabled = !waiting && hasViewAndDocument;

      #region CurrentPage
      if (currentPageTextBox != null)
      {
        currentPageTextBox.IsEnabled = !waiting && hasViewAndDocument;
        // The box is cleared when there is no document, so a stale page number does not remain.
        currentPageTextBox.Text = hasViewAndDocument ? ViewManager.ViewModel.PageNumber.ToString() : string.Empty;
      }
      #endregion
      if (xmlExportButton != null)
        xmlExportButton.IsEnabled = !waiting && hasViewAndDocument;

      if (csvExportButton != null)
        csvExportButton.IsEnabled = !waiting && hasViewAndDocument;

      if (tiffExportButton != null)
        tiffExportButton.IsEnabled = !waiting && hasViewAndDocument;

      if (mhtmlExportButton != null)
        mhtmlExportButton.IsEnabled = !waiting && hasViewAndDocument;

      if (wordExportButton != null)
        wordExportButton.IsEnabled = !waiting && hasViewAndDocument;

      if (exportListControl != null)
        exportListControl.IsEnabled = !waiting && hasViewAndDocument;

      if (exportExListControl != null)
        exportExListControl.IsEnabled = !waiting && hasViewAndDocument;

      if (printButton != null)
        printButton.IsEnabled = !waiting && hasViewAndDocument; 
      #endregion

      // -1 clears the thumbnail selection when no document is shown.
      if (DocumentThumbnailsElement != null)
        DocumentThumbnailsElement.SetSelection(hasViewAndDocument ? ViewManager.ViewModel.PageNumber : -1);

      UpdateParametersControls();
    }

    // A panel button is enabled only when the manager reports prompts or parameters, the view
    // model is a document, error or empty model, its panel has content and is hidden, and the
    // other panel is not open. This keeps the two panels from being open at the same time.
    private void UpdateParametersControls()
    {
      var waiting = ViewManager.Tool is WaitTool;
      var canSetDataSourceCredentials = DocumentManager != null && DocumentManager.CurrentExecutionInfo != null &&
        DocumentManager.CurrentExecutionInfo.DataSourcePrompts.Count > 0 &&
        (ViewManager.ViewModel is DocumentViewModel || ViewManager.ViewModel is ErrorModel || ViewManager.ViewModel is EmptyModel);

      if (credentialsArea != null && credentialsArea.ContentPanel != null)
        canSetDataSourceCredentials &= credentialsArea.ContentPanel.Children.Count > 0 && credentialsArea.IsHidden;

      if (credentialsButton != null)
          credentialsButton.IsEnabled = !waiting && canSetDataSourceCredentials && (parametersArea == null || parametersArea.IsHidden);
         
      var canSetParameters = DocumentManager != null && DocumentManager.CurrentExecutionInfo != null &&
        DocumentManager.CurrentExecutionInfo.Parameters.Count > 0 &&
        (ViewManager.ViewModel is DocumentViewModel || ViewManager.ViewModel is ErrorModel || ViewManager.ViewModel is EmptyModel);

      if (parametersArea != null && parametersArea.ContentPanel != null)
        canSetParameters &= parametersArea.ContentPanel.Children.Count > 0 && parametersArea.IsHidden;

      if (parametersButton != null)
        parametersButton.IsEnabled = !waiting && canSetParameters && (credentialsArea == null || credentialsArea.IsHidden);
    }

    // Binds a localized tooltip. ToggleToolButton is checked before ToolButton, and each uses its
    // own TooltipText property. For any other element, only an existing ToolTip object gets its
    // content bound. With no tooltip set, nothing is bound.
    private void LocalizeBindTooltip(FrameworkElement control, string localizeManagerProperty)
    {
      Binding tooltipBinding = new Binding(localizeManagerProperty);
      tooltipBinding.Source = ViewManager.LocalizationManager;

      if (control is ToggleToolButton)
        control.SetBinding(ToggleToolButton.TooltipTextProperty, tooltipBinding);
      else if (control is ToolButton)
        control.SetBinding(ToolButton.TooltipTextProperty, tooltipBinding);
      else
      {
        ToolTip toolTip = (ToolTip)ToolTipService.GetToolTip(control);
        if (toolTip != null)
        {
          toolTip.SetBinding(ContentControl.ContentProperty, tooltipBinding);
        }
      }
    }

    #region IReportViewer Interface

    // Stores the allowed formats, applies the ViewOptions flags again and then removes the formats
    // that are not allowed. The order matters because the first step can make buttons visible
    // again.
    void IReportViewer.SetExportsList(List<ExportsEnum> exportsList)
    {
      _exportsList = exportsList; 
      ApplyTemplateExportAndPrintViewOptions();
      SetCurrentExportList(); 
    } 

    // Only ever collapses buttons. It never makes one visible. The export list is then reduced to
    // its buttons that are not collapsed. If any remain, the first is selected when nothing was
    // selected. If none remain, the whole list is hidden.
    private void SetCurrentExportList()
    {
      if (excelExportButton != null && !_exportsList.Contains(ExportsEnum.Excel))
        excelExportButton.Visibility = Visibility.Collapsed;
      if (pdfExportButton != null && !_exportsList.Contains(ExportsEnum.Pdf))
        pdfExportButton.Visibility = Visibility.Collapsed;
      if (htmlExportButton != null && !_exportsList.Contains(ExportsEnum.Html))
      {
        htmlExportButton.Visibility = Visibility.Collapsed;
        if (printButton != null)
          printButton.Visibility = Visibility.Collapsed;
      }
      if (rtfExportButton != null && !_exportsList.Contains(ExportsEnum.Rtf))
        rtfExportButton.Visibility = Visibility.Collapsed;
      if (xpsExportButton != null && !_exportsList.Contains(ExportsEnum.Xps))
        xpsExportButton.Visibility = Visibility.Collapsed;
      if (xmlExportButton != null && !_exportsList.Contains(ExportsEnum.Xml))
        xmlExportButton.Visibility = Visibility.Collapsed;
      if (csvExportButton != null && !_exportsList.Contains(ExportsEnum.Csv))
        csvExportButton.Visibility = Visibility.Collapsed;
      if (tiffExportButton != null && !_exportsList.Contains(ExportsEnum.Image))
        tiffExportButton.Visibility = Visibility.Collapsed;
      if (mhtmlExportButton != null && !_exportsList.Contains(ExportsEnum.Mhtml))
        mhtmlExportButton.Visibility = Visibility.Collapsed;
      if (wordExportButton != null && !_exportsList.Contains(ExportsEnum.Word))
        wordExportButton.Visibility = Visibility.Collapsed;

      if (exportListControl != null)
      {
        List<ToolButton> visibleExportItems = new List<ToolButton>();

        foreach (ToolButton tool in exportListControl.ExportItems)
        {
          if (tool.Visibility != Visibility.Collapsed)
            visibleExportItems.Add(tool);
        }

        if (visibleExportItems.Count > 0)
        {
          exportListControl.ExportItems = visibleExportItems;
          if (exportListControl.SelectedIndex == -1) exportListControl.SelectedIndex = 0;
          exportListControl.Visibility = Visibility.Visible;
        }
        else
        { 
          exportListControl.Visibility = Visibility.Collapsed;
        }
      }
    } 

    // Fills the credentials panel from the prompts the manager reports. With showPanel, the panel
    // opens for input. Without it, the filled values are sent at once. Nothing happens without a
    // credentials panel.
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
          DocumentManager.SetCredentials(dataSourceCredential);
      }
    }

    // Raises ParameterVisibilityChanging with the list before filling the panel, so handlers can
    // change it first. With showPanel, a panel whose fields are all hidden is accepted
    // automatically and rendered, a panel with visible fields opens, and an empty panel renders
    // directly. Without showPanel, the values are only filled in.
    void IReportViewer.SetParameters(List<StoredReportParameter> parameters, bool showPanel)
    {
      if (parametersArea != null)
      {
        if (ParameterVisibilityChanging != null)
          ParameterVisibilityChanging(this, new ParameterVisibilityChangingEventArgs() { ParametersCollection = parameters }); 

        parameterValues = parametersArea.FillParameterValues(parameters, ViewManager.LocalizationManager);
        if (showPanel)
        {
          if (parametersArea.ContentPanel != null && parametersArea.ContentPanel.Children.Count > 0)
          {
            if (!HaveVisibleParameters(parametersArea.ContentPanel.Children))
            {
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
            DocumentManager.RenderCurrentReport();
        }
      }
    }

    // Returns on the first Visible child. An empty collection gives false.
    private bool HaveVisibleParameters(UIElementCollection uIElementCollection)
    {
      foreach (UIElement element in uIElementCollection)
        if (element.Visibility == Visibility.Visible)
          return true; 

      return false;
    }

    // Passes the drillthrough info to HyperLinkInfoLoaded subscribers. Nothing happens without a
    // subscriber.
    void IReportViewer.HandleCustomHyperlinkClick(DrillThroughInfo drillThroughInfo)
    {
      if (HyperLinkInfoLoaded != null)
        HyperLinkInfoLoaded(this, new DrillThroughInfoEventArgs() { DrillThroughInformation = drillThroughInfo });
    } 

    // Refills the panel from the manager's current parameters and opens it. It does nothing when
    // there is no panel or no parameters.
    public void ShowParametersPanel()
    {
      if (parametersArea != null)
      {
        if (DocumentManager != null && DocumentManager.CurrentExecutionInfo != null &&
          DocumentManager.CurrentExecutionInfo.Parameters.Count > 0)
        {
          parameterValues = parametersArea.FillParameterValues(DocumentManager.GetParameters(), ViewManager.LocalizationManager);

          parametersArea.IsHidden = false;
          UpdateParametersControls();
        }
      }
    }

    // Opens the panel with the given values instead of values from the server.
    // AcceptParametersMathod uses it after a subscriber cancels the render.
    private void ShowParametersPanel(List<StoredReportParameterValue> reportParameters)
    {
      if (parametersArea != null)
      {
        parametersArea.LoadParameterValues(reportParameters);
        parametersArea.IsHidden = false;

        UpdateParametersControls();
      }
    }

    // Wraps the current tool in a WaitTool that keeps it as PrevTool. Calls can nest, and each
    // StopWaiting unwraps one level. UpdateControls runs before the WaitTool is installed.
    void IReportViewer.StartWaiting()
    {
      UpdateControls();
      ViewManager.Tool = new WaitTool(ViewManager, ViewManager.Tool); 
    } 

    // Restores the wrapped tool only when the current tool is a WaitTool, but refreshes the
    // controls in every case.
    void IReportViewer.StopWaiting()
    {
      WaitTool waitTool = ViewManager.Tool as WaitTool;
      if (waitTool != null)
      {
        ViewManager.Tool = waitTool.PrevTool; 
      }
      UpdateControls();
    }
    #endregion

    #region Document Bookmark Navigation
    // Remembers the view first, so Backward returns to where the user was before following the
    // bookmark link.
    private void NavigateToBookmarkElement(string bookmarkLabel)
    {
      ViewManager.RememberViewModel();
      DocumentManager.NavigateToBookmark(bookmarkLabel);
    }
    // Unchecking the toggle closes the pane. Checking it opens the thumbnails pane and unchecks
    // the bookmark toggle.
    private void ThumbnailsNavigationButton_Click(object sender, RoutedEventArgs e)
    {
      if (ThumbnailsNavigationButton != null)
      {
        if (!ThumbnailsNavigationButton.IsChecked.Value)
        {
          HideDocumentElement();
        }
        else
        {
          ShowThumbnailsElement();
        }
      }
    }

    // Works like the thumbnails toggle, but for the bookmark tree.
    private void BookmarkNavigationButton_Click(object sender, RoutedEventArgs e)
    {
      if (BookmarkNavigationButton != null)
      {
        if (!BookmarkNavigationButton.IsChecked.Value)
        {
          HideDocumentElement();
        }
        else
        {
          ShowBookmarkElement();
        }
      }
    }

    // Hover states are applied only to unchecked buttons, so a checked button keeps its checked
    // look.
    private void NavigationPanelButton_MouseEnter(object sender, MouseEventArgs e)
    {
      ToggleImageButton toggleImageButton = sender as ToggleImageButton;
      if (toggleImageButton != null)
      {
        if (!toggleImageButton.IsChecked.Value)
        {
          VisualStateManager.GoToState(toggleImageButton, "OverrideMouseOver", true);
        }
      }
    }

    private void NavigationPanelButton_MouseLeave(object sender, MouseEventArgs e)
    {
      ToggleImageButton toggleImageButton = sender as ToggleImageButton;
      if (toggleImageButton != null)
      {
        if (!toggleImageButton.IsChecked.Value)
        {
          VisualStateManager.GoToState(toggleImageButton, "OverrideNormal", true);
        }
      }
    }

    // The strip is fully opaque while hovered, unless a pane is open, in which case the opacity is
    // left alone.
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

    // The pane's collapse request is answered by resetting its flag and hiding the column. The
    // strip is dimmed again when no pane is active.
    private void DocumentBookmarkElement_Collapse(object sender, EventArgs e)
    {
      ((NavigationDocumentElement)sender).IsCollapse = false;
      HideDocumentElement();
      if (!IsActiveNavigationPanel && NavigationPanel != null)
      {
        NavigationPanel.Opacity = OpacityLevel;
      }
    }

    private void DocumentThumbnailsElement_Collapse(object sender, EventArgs e)
    {
      ((NavigationDocumentElement)sender).IsCollapse = false;
      HideDocumentElement();
      if (!IsActiveNavigationPanel && NavigationPanel != null)
      {
        NavigationPanel.Opacity = OpacityLevel;
      }
    }

    // Keeps the width the user dragged to, so the pane reopens at that width.
    private void NavigationDocumentSpliter_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      saveColumnWidth = DocumentElementColumn.Width;
    }

    // A null NewValue, which happens when the selection is cleared, causes no navigation.
    private void DocumentBookmarkElement_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
      if (e.NewValue != null)
      {
        DocumentManager.NavigateToDocumentMapLabel(((ItemBookmark)e.NewValue).ElementId, ((ItemBookmark)e.NewValue).reportRegion);
      }
    }

    // Thumbnail indexes start at 0 and pages at 1, so _Index 0 navigates to page 1. The empty Rect
    // means no region within the page is targeted.
    private void DocumentThumbnailsElement_SelectedItemChanged(object sender, SelectionChangedEventArgs e)
    {
      if (e.AddedItems.Count > 0)
      {
        ThumbnailImage thumbnail = (ThumbnailImage)e.AddedItems[0];
        ReportRegion reportRegion = new ReportRegion(thumbnail._Index + 1, new Rect(0, 0, 0, 0));
        DocumentManager.NavigateToPageFromThumbnail(reportRegion);
      }
    }

    // Hands the thumbnail collection and size to the pane. The minimum column width becomes the
    // thumbnail width plus 56, so a width of 120 gives 176. It is applied to the column at once
    // only while a pane is open. Otherwise the Show methods apply it later.
    private void LoadPageThumbnails()
    {
      if (ThumbnailsVisibility == Visibility.Visible)
      {
        if (DocumentThumbnailsElement != null)
        {
          DocumentThumbnailsElement.SetThumbnailsInfo(DocumentManager.ThumbnailCollection, DocumentManager.ThumbnailSize);
        }
        DocumentColumnMinWidth = DocumentManager.ThumbnailSize.Width + 56;
        if (IsActiveNavigationPanel && DocumentElementColumn != null)
        {
          DocumentElementColumn.MinWidth = DocumentColumnMinWidth;
        }
      }
    }

    // Asks the manager for one page's thumbnail. The image comes back through ThumbnailLoaded and
    // DocumentManager_ThumbnailLoaded.
    private void DocumentThumbnailsElement_LoadThumbnail(object sender, GetThumbnailsEventArgs e)
    {
      DocumentManager.GetPageThumbnail(e.PageNumber);
    }

    // An empty tree string, or a tree that CountIsZero reports as empty, hides the bookmark toggle
    // and shrinks the column through HideEmptyBookmarkElement. A tree with entries is loaded and
    // the toggle is shown.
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
          }
          else
          {
            DocumentBookmarkElement.LoadTree();
            BookmarkNavigationButton.Visibility = Visibility.Visible;
          }
        }
      }
      else if (DocumentBookmarkElement != null && BookmarkNavigationButton != null)
      {
        BookmarkNavigationButton.Visibility = Visibility.Collapsed;
        HideEmptyBookmarkElement();
      }
    }

    // Unchecks the thumbnails toggle so only one pane is open. It restores the saved width and
    // minimum, shows the bookmark pane and the splitter, and refreshes the controls.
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

    // Like ShowBookmarkElement, but for thumbnails. It also gives both panes the current manager,
    // because each render replaces the manager.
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

    // Shrinks the column only when the bookmark pane has its IsCollapse flag set. The width is
    // saved first so it can be restored.
    private void HideEmptyBookmarkElement()
    {
      if (DocumentBookmarkElement != null && DocumentBookmarkElement.IsCollapse && DocumentElementColumn != null)
      {
        saveColumnWidth = DocumentElementColumn.Width;
        DocumentElementColumn.Width = new GridLength(0);
        DocumentElementColumn.MinWidth = 0;
      }
    }

    // Saves the column width before setting it to 0, so the next Show restores it. It hides both
    // panes and the splitter and clears their collapse flags.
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

    // CustomHyperlinkClick subscribers run first. If one of them sets Handled, the built-in
    // handling in OnHyperlinkClick is skipped.
    void IReportViewer.RaiseHyperlinkClick(ReportHyperlinkEventArgs args)
    {
      if (CustomHyperlinkClick != null)
        CustomHyperlinkClick(this, args);

      if (!args.Handled)
        OnHyperlinkClick(args); 
    }

    public event EventHandler<DrillThroughInfoEventArgs> HyperLinkInfoLoaded;
    public event EventHandler<ReportHyperlinkEventArgs> HyperlinkClick;
    public event EventHandler<ReportHyperlinkEventArgs> CustomHyperlinkClick;

    // Dispatches on a case-sensitive prefix and passes the rest of the link on. For example,
    // "sort:abc" calls Sort with "abc", and "report:/Sales" opens the drillthrough target
    // "/Sales". A link without a known prefix raises HyperlinkClick.
    public virtual void OnHyperlinkClick(ReportHyperlinkEventArgs args)
    {
      if (args.Hyperlink.StartsWith("report:"))
      {
        args.Handled = true;
        RenderDrillthroughDocument(args.Hyperlink.Remove(0, "report:".Length));
      }
      else if(args.Hyperlink.StartsWith("sort:"))
      {
        args.Handled = true;
        Sort(args.Hyperlink.Remove(0, "sort:".Length));
      }
      else if(args.Hyperlink.StartsWith("toggle:"))
      {
        args.Handled = true;
        ToggleItem(args.Hyperlink.Remove(0, "toggle:".Length));
      }
      else if(args.Hyperlink.StartsWith("bookmark:"))
      {
        args.Handled = true; 
        NavigateToBookmarkElement(args.Hyperlink.Remove(0, "bookmark:".Length));
      }
      else if (HyperlinkClick != null)
      {
        HyperlinkClick(this, args); 
      }
    }

    // The manager's notifications are turned into public events through protected virtual methods,
    // so subclasses can add handling before or after the event is raised.
    void IReportViewer.RaisePageLoaded(PageLoadedEventArgs args)
    {
      OnPageLoaded(args);
    }

    protected virtual void OnPageLoaded(PageLoadedEventArgs args)
    {
      if (PageLoaded != null)
        PageLoaded(this, args);
    } 

    public event EventHandler<PageLoadedEventArgs> PageLoaded;

    void IReportViewer.RaiseDocumentLoaded(DocumentLoadedEventArgs args)
    {
      OnDocumentLoaded(args);
    }

    protected virtual void OnDocumentLoaded(DocumentLoadedEventArgs args)
    {
      if (DocumentLoaded != null)
        DocumentLoaded(this, args);
    } 

    public event EventHandler<DocumentLoadedEventArgs> DocumentLoaded;

    void IReportViewer.RaiseReportError(ReportErrorEventArgs args)
    {
      OnReportError(args); 
    }

    protected virtual void OnReportError(ReportErrorEventArgs args)
    {
      if (ReportError != null)
        ReportError(this, args);
    } 

    public event EventHandler<ReportErrorEventArgs> ReportError;
    // Raised from DocumentManager_HandlingError whenever the current manager reports a server
    // exception.
    public event EventHandler<ServerExceptionEventArgs> HandlingError;

    #region SearchElements
    // Previous and Next continue from the current hit. The Search button starts again from the
    // beginning of the document.
    private void searchPrevButton_Click(object sender, RoutedEventArgs e)
    {
      Search(searchTextBox.Text, SearchDirectionEnum.Backward, false);
    }

    private void searchNextButton_Click(object sender, RoutedEventArgs e)
    {
      Search(searchTextBox.Text, SearchDirectionEnum.Forward, false);
    }

    private void searchButton_Click(object sender, RoutedEventArgs e)
    {
      Search(searchTextBox.Text, SearchDirectionEnum.Forward, true);
    }

    // Enter continues forward when Next is enabled, and otherwise starts a new search from the
    // beginning. Every key refreshes the controls so the buttons follow the text.
    private void searchTextBox_KeyUp(object sender, KeyEventArgs e)
    {
      if (DocumentManager != null && DocumentManager.Document != null)
      {
        if (e.Key == Key.Enter)
        {
          if (searchNextButton.IsEnabled)
            DocumentManager.Search(searchTextBox.Text, SearchDirectionEnum.Forward, false);
          else if (searchButton.IsEnabled)
            DocumentManager.Search(searchTextBox.Text, SearchDirectionEnum.Forward, true);
        }
        UpdateControls();
      }
    }

    // Does nothing before the first render.
    public void Search(string text, SearchDirectionEnum direction, bool fromBeginning)
    {
      if (DocumentManager != null)
      {
        DocumentManager.Search(text, direction, fromBeginning);
      }
    }

    internal void FocusSearchTextBox()
    {
      if (searchTextBox != null)
        searchTextBox.Focus();
    }

    internal void ShowTextNotFoundBalloon()
    {
      if (toolBalloon != null)
        toolBalloon.IsBalloonOpen = true;
    }

    // Any edit marks the text as not found, which disables Next and Previous until a new search
    // runs. Text written while the watermark is visible, including the watermark itself, is
    // ignored.
    private void searchTextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
      if (DocumentManager != null && !DocumentManager.IsSearchWathermarkVisible)
      {
        DocumentManager.TextNotFound = true;
        UpdateControls();
      }
    }

    // Empty or whitespace-only text brings the watermark back when the box loses focus.
    private void searchTextBox_LostFocus(object sender, RoutedEventArgs e)
    {
      if (string.IsNullOrEmpty(searchTextBox.Text.Trim()))
      {
        if (DocumentManager != null)
          DocumentManager.IsSearchWathermarkVisible = true;

        BindSearchWatermark();
      }
    }

    // Leaves the watermark state. ClearValue removes the watermark binding before the text is
    // emptied, and the normal opacity and font style come back.
    private void searchTextBox_GotFocus(object sender, RoutedEventArgs e)
    {
      if (DocumentManager.IsSearchWathermarkVisible)
      {
        if (DocumentManager != null)
          DocumentManager.IsSearchWathermarkVisible = false;

        searchTextBox.ClearValue(TextBox.TextProperty);
        searchTextBox.Text = string.Empty; 
 
        searchTextBox.Foreground.Opacity = 1;
        searchTextBox.FontStyle = FontStyles.Normal;
      }
    }

    // Dims the text and sets it in italics, writes the current watermark, then binds the text to
    // the localized string so a change of language updates it.
    private void BindSearchWatermark()
    {
      searchTextBox.Foreground.Opacity = 0.5;
      searchTextBox.FontStyle = FontStyles.Italic; 
      searchTextBox.Text = ViewManager.LocalizationManager.SearchWatermark; 

      Binding searchWatermarkBingind = new Binding("SearchWatermark");
      searchWatermarkBingind.Source = ViewManager.LocalizationManager;
      searchTextBox.SetBinding(TextBox.TextProperty, searchWatermarkBingind); 
    }
    #endregion

    #region ZoomElements
    // Each tool button replaces the current tool. UpdateControls later checks the matching button
    // by the tool's type.
    private void zoomInToolButton_Click(object sender, RoutedEventArgs e)
    {
      ViewManager.Tool = new ZoomInTool(ViewManager);
    }

    private void zoomOutToolButton_Click(object sender, RoutedEventArgs e)
    {
      ViewManager.Tool = new ZoomOutTool(ViewManager);
    } 

    private void regionZoomToolButton_Click(object sender, RoutedEventArgs e)
    {
      ViewManager.Tool = new RegionZoomTool(ViewManager);
    }

    private void dynamicZoomToolButton_Click(object sender, RoutedEventArgs e)
    {
      ViewManager.Tool = new DynamicZoomTool(ViewManager);
    } 

    // Switches to the single-page model first and then zooms to the whole page. The scale argument
    // is ignored in this mode.
    private void wholePageZoomButton_Click(object sender, RoutedEventArgs e)
    {
      SetPageModel(PageModel.Single);
      SetZoom(ZoomMode.WholePage, 1);
    }

    private void pageWidthZoomButton_Click(object sender, RoutedEventArgs e)
    {
      SetZoom(ZoomMode.PageWidth, 1);
    }

    private void zoom100Button_Click(object sender, RoutedEventArgs e)
    {
      SetZoom(ZoomMode.Scale, 1);
    }

    // WholePage and PageWidth pass the mode and ignore the scale. Scale passes the given factor.
    // Any other mode does nothing.
    public void SetZoom(ZoomMode mode, double scale)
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

    // Turns the slider position back into a scale with e^value and snaps to exactly 1 within 5%.
    // For example, 0.04 gives 1.041, which snaps to 1, while 0.06 gives 1.062, which is kept.
    // Updates made by UpdateControls are ignored through the suspended flag.
    private void zoomSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
    {
      if (!zoomSliderSuspended)
      {
        if (!zoomSliderRememberedPosition)
        {
          zoomSliderRememberedPosition = true;
        }
        double scale = Math.Exp(e.NewValue);
        if (Math.Abs(scale - 1) < 0.05) scale = 1;
        ViewManager.ViewModel.ChangeZoom(scale, false);
      }
    }

    private void zoomSlider_DragCompleted(object sender, EventArgs e)
    {
      zoomSliderRememberedPosition = false;
    }

    // Delegates the step to the view model's ZoomIn and ZoomOut.
    private void increaseZoomButton_Click(object sender, RoutedEventArgs e)
    {
      this.ViewManager.ViewModel.ZoomIn(true);
    }

    private void decreaseZoomButton_Click(object sender, RoutedEventArgs e)
    {
      this.ViewManager.ViewModel.ZoomOut(true);
    }
    #endregion

    private void backwardButton_Click(object sender, RoutedEventArgs e)
    {
      ViewManager.Backward();
    }

    private void forwardButton_Click(object sender, RoutedEventArgs e)
    {
      ViewManager.Forward();
    }

    // Enter applies the typed page number. Losing focus does the same.
    private void currentPageTextBox_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Enter)
      {
        UpdatePageNumberByText(currentPageTextBox.Text);
      }
    }

    #region Page select
    // Each page step is remembered first, so the history can return to the previous page.
    private void goToNextPageButton_Click(object sender, RoutedEventArgs e)
    {
      ViewManager.RememberViewModel();
      ViewManager.ViewModel.GoToNextPage();
    }

    private void goToPrevPageButton_Click(object sender, RoutedEventArgs e)
    {
      ViewManager.RememberViewModel();
      ViewManager.ViewModel.GoToPrevPage();
    }

    private void goToLastPageButton_Click(object sender, RoutedEventArgs e)
    {
      ViewManager.RememberViewModel();
      ViewManager.ViewModel.GoToLastPage();
    }

    private void goToFirstPageButton_Click(object sender, RoutedEventArgs e)
    {
      ViewManager.RememberViewModel();
      ViewManager.ViewModel.GoToFirstPage();
    }

    private void currentPageTextBox_LostFocus(object sender, RoutedEventArgs e)
    {
      UpdatePageNumberByText(currentPageTextBox.Text);
    }

    // Applies the number only when it parses and lies between 1 and the page count. With 12 pages,
    // "5" moves to page 5, while "0", "13" or "abc" make UpdateControls rewrite the box with the
    // current page. The current page number changes nothing.
    private void UpdatePageNumberByText(string text)
    {
      int pageNumber;
      if (int.TryParse(text, out pageNumber) && pageNumber > 0 && pageNumber <= ViewManager.DocumentManager.Document.Pages.Count)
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
    #endregion 

    #region Exports
    #region CommonExportButtons
    // An export or the print view opens in a new browser window.
    private static NavigateToSettings NewWindowSettings
    {
      // A new settings object for each call, targeting "_blank".
      get { return new NavigateToSettings("_blank", NavigateToSettings.CreateDefaultHtmlPopupWindowOptions()); }
    }

    private void pdfExportButton_Click(object sender, RoutedEventArgs e)
    {
      ExportToPdf();
    }

    // Each export helper passes a fixed format name to the manager: "pdf", "xps", "rtf", "excel",
    // "html4.0", "xml", "csv", "image", "mhtml" or "word". All of them do nothing before the first
    // render.
    private void ExportToPdf()
    {
      if (DocumentManager != null)
      {
        DocumentManager.Export("pdf", NewWindowSettings);
      }

    }

    private void xpsExportButton_Click(object sender, RoutedEventArgs e)
    {
      ExportToXps();
    }

    private void ExportToXps()
    {
      if (DocumentManager != null)
      {
        DocumentManager.Export("xps", NewWindowSettings);
      }
    }

    private void rtfExportButton_Click(object sender, RoutedEventArgs e)
    {
      ExportToRtf();
    }

    private void ExportToRtf()
    {
      if (DocumentManager != null)
      {
        DocumentManager.Export("rtf", NewWindowSettings);
      }
    }
    #endregion

    #region SLExportButtons
    private void excelExportButton_Click(object sender, RoutedEventArgs e)
    {
      ExportToExcel();
    }

    private void ExportToExcel()
    {
      if (DocumentManager != null)
      {
        DocumentManager.Export("excel", NewWindowSettings);
      }
    }

    private void htmlExportButton_Click(object sender, RoutedEventArgs e)
    {
      ExportToHtml();
    }

    private void ExportToHtml()
    {
      if (DocumentManager != null)
      {
        DocumentManager.Export("html4.0", NewWindowSettings);
      }
    }

    private void xmlExportButton_Click(object sender, RoutedEventArgs e)
    {
      ExportToXml();
    }

    private void ExportToXml()
    {
      if (DocumentManager != null)
      {
        DocumentManager.Export("xml", NewWindowSettings);
      }
    }

    private void csvExportButton_Click(object sender, RoutedEventArgs e)
    {
      ExportToCsv();
    }

    private void ExportToCsv()
    {
      if (DocumentManager != null)
      {
        DocumentManager.Export("csv", NewWindowSettings);
      }
    }

    private void tiffExportButton_Click(object sender, RoutedEventArgs e)
    {
      ExportToImage();
    }

    private void ExportToImage()
    {
      if (DocumentManager != null)
      {
        DocumentManager.Export("image", NewWindowSettings);
      }
    }

    private void mhtmlExportButton_Click(object sender, RoutedEventArgs e)
    {
      ExportToMhtml();
    }

    private void ExportToMhtml()
    {
      if (DocumentManager != null)
      {
        DocumentManager.Export("mhtml", NewWindowSettings);
      }
    }

    private void wordExportButton_Click(object sender, RoutedEventArgs e)
    {
      ExportToWord();
    }

    private void ExportToWord()
    {
      if (DocumentManager != null)
      {
        DocumentManager.Export("word", NewWindowSettings);
      }
    }
    #endregion

    #endregion
    private void printButton_Click(object sender, RoutedEventArgs e)
    {
      PrintDocument();
    }

    // Printing also goes through a new browser window. It does nothing before the first render.
    private void PrintDocument()
    {
      if (DocumentManager != null)
      {
        DocumentManager.Print(NewWindowSettings);
      }
    }

    // A full new render with the history cleared.
    private void RefreshButton_Click(object sender, RoutedEventArgs e)
    {
      if (refreshButton != null)
      {
        RenderDocument();
      }
    }

    #region ModelChange
    private void panToolButton_Click(object sender, RoutedEventArgs e)
    {
      this.ViewManager.Tool = new PanTool(ViewManager);
    }

    private void singlePageViewButton_Click(object sender, RoutedEventArgs e)
    {
      SetPageModel(PageModel.Single);
    }

    private void continuedPageViewButton_Click(object sender, RoutedEventArgs e)
    {
      SetPageModel(PageModel.Continued);
    }

    // Records the chosen model on the ViewManager, then builds it. A model with no case builds
    // nothing.
    private void SetPageModel(PageModel model)
    {
      ViewManager.RememberPageModel(model);
      switch (model)
      {
        case PageModel.Continued: SetPageModel(typeof(ContinuedPageModel)); break;
        case PageModel.Single: SetPageModel(typeof(SinglePageModel)); break;
      }
    }

    // Creates the model through its constructor that takes a ViewManager and copies state from the
    // current model with AssignParameters. The "as" cast gives null for a type that is not a
    // DocumentViewModel.
    private void SetPageModel(Type modelType)
    {
      DocumentViewModel viewModel = Activator.CreateInstance(modelType, new object[] { ViewManager }) as DocumentViewModel;
      viewModel.AssignParameters(ViewManager.ViewModel);
      ViewManager.SetViewModel(viewModel, false);
    }

    private void multiPageViewButton_Click(object sender, RoutedEventArgs e)
    {
    }
    #endregion

    // After a load, goes back to the pan tool, restores the saved report state, shows the page
    // count and fills the thumbnail and bookmark panes.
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

    private void DocumentManager_ThumbnailLoaded(object sender, ThumbnailLoadedEventArgs e)
    {
      DocumentThumbnailsElement.SetThumbnailImage(e.PageNumber, e.ImageSource); 
    }

    // The custom export filters arrive separately from the document, so the extra export list is
    // rebuilt at that point.
    private void docManager_ExportFormatsLoaded(object sender, EventArgs e)
    {
      UpdateExListControls();
    }

    // For each custom filter, builds an image from its picture bytes and creates a button. The
    // button's Name adds a new Guid to the filter name, so two filters with the same name still
    // get distinct dictionary keys. Tag keeps the bare filter name for the export call. When there
    // is no manager or no export part, the earlier exportList is left as it is.
    private void UpdateExListControls()
    {
      if (exportExListControl != null && DocumentManager != null)
      {
        if (exportExListControl.ExportItems != null)
          exportExListControl.ExportItems.Clear();

        exportList = new Dictionary<string, ToolButton>();

        if (DocumentManager.CustomFilters != null)
        {
          if (DocumentManager.CustomFilters.Count > 0)
            exportExListControl.Visibility = Visibility.Visible;

          for (int i = 0; i < DocumentManager.CustomFilters.Count; i++)
          {
            MemoryStream ms = new MemoryStream(DocumentManager.CustomFilters[i].Picture);
            ms.Position = 0;

            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = ms;
            image.EndInit();

            var img = new Image();
            img.Source = image;

            // The same Image element serves as both the normal content and the disabled content.
            ToolButton tb = new ToolButton()
            {
              TooltipText = DocumentManager.CustomFilters[i].DisplayName, DisabledContent = img, Content = img, 
              Name = DocumentManager.CustomFilters[i].ExportFilterName + Guid.NewGuid(), MinHeight = 20, 
              Tag = DocumentManager.CustomFilters[i].ExportFilterName
            };

            if (CustomExportButtonStyle != null)
            {
              tb.Style = CustomExportButtonStyle; 
              tb.OnApplyTemplate();
            }

            // The handler reads the filter name back from Tag, so every button exports its own
            // filter.
            tb.Click += delegate(object senders, RoutedEventArgs args)
            {
              ToolButton btn = senders as ToolButton;

              if (btn != null)
                DocumentManager.Export(btn.Tag as string, NewWindowSettings);
            };

            exportList.Add(tb.Name, tb);
          }
        }
      }

      // The list is shown only when at least one custom button exists. The first item is selected
      // when nothing was selected.
      if (exportExListControl != null)
      {
        if (exportList != null && exportList.Count > 0)
        {
          List<ToolButton> exportItems = new List<ToolButton>();

          foreach (string key in exportList.Keys)
            exportItems.Add(exportList[key]);

          exportExListControl.ExportItems = exportItems;
          if (exportExListControl.SelectedIndex == -1)
            exportExListControl.SelectedIndex = 0;
          exportExListControl.Visibility = Visibility.Visible;
        }
        else
          exportExListControl.Visibility = Visibility.Collapsed;
      }
    }

    // The manager is static and created on the first Loaded event from
    // Application.Current.MainWindow. Later viewers reuse it.
    private void ReportViewer_Loaded(object sender, RoutedEventArgs e)
    {
      if (mouseWheelManager == null)
        mouseWheelManager = new MouseWheelManager(Application.Current.MainWindow);
    }

    // Only when someone subscribes is the refresh button enabled again and the error passed on.
    // Without a subscriber, nothing happens here.
    private void DocumentManager_HandlingError(object sender, ServerExceptionEventArgs e)
    {
      if (HandlingError != null)
      {
        if (refreshButton != null)
          refreshButton.IsEnabled = true;
        HandlingError(this, e);
      }
    }

    private void ReportViewer_KeyUp(object sender, KeyEventArgs e)
    {
      if (ViewManager != null && ViewManager.Tool != null)
        ViewManager.Tool.KeyUp(e); 
    }

    private void ReportViewer_KeyDown(object sender, KeyEventArgs e)
    {
      if (ViewManager != null && ViewManager.Tool != null)
        ViewManager.Tool.KeyDown(e); 
    } 

    // Scales the delta by MouseWheelSpeed, so 120 times 40 gives 4800, and hands it to the current
    // tool. The event is always marked handled.
    void IMouseWheelListener.OnMouseWheel(MouseWheelEventArgs e)
    {
      ViewManager.Tool.MouseWheel(e.Delta * MouseWheelSpeed);
      e.Handled = true;
    }

    #region IView members
    // IView reads and writes the buffer settings through the public dependency properties.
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

    // Both canvases are null until the template supplies a document presenter.
    Canvas IView.ContentLayer
    {
      get { return documentView != null ? documentView.ContentLayer : null; }
    }

    Canvas IView.AdornersLayer
    {
      get { return documentView != null ? documentView.AdornersLayer : null; }
    }

    ViewManager IView.ViewManager
    {
      get { return ViewManager; }
    }

    void IView.UpdateView()
    {
      UpdateControls();
    }

    // Without a presenter, this returns a size of 1 by 1 rather than zero.
    Size IView.ClientSize
    {
      get { return documentView != null ? documentView.ClientSize : new Size(1, 1); }
    }

    #endregion

    // Puts the current view model into the ViewManager history.
    public void SaveInHistory()
    {
      ViewManager.RememberViewModel(); 
    } 

    // Does nothing before the first render.
    public void Logoff()
    {
      if (DocumentManager != null)
        DocumentManager.Logoff(); 
    } 

    // Clears both navigation panes, disposes the current manager and shows the empty model, then
    // records that model in history.
    public void SetEmptyViewModel()
    {
      ClearNavigationElement();
      ViewManager.DocumentManager.Dispose();
      ViewManager.SetViewModel(new EmptyModel(ViewManager), false);
      ViewManager.RememberViewModel();
    }

    // Clears whichever panes the template supplied.
    public void ClearNavigationElement()
    {
      if (DocumentThumbnailsElement != null)
      {
        DocumentThumbnailsElement.ClearElement();
      }
      if (DocumentBookmarkElement != null)
      {
        DocumentBookmarkElement.ClearElement();
      }
    } 

    #endregion
  }
}
