/*
 * Hosts a report as a templated WinRT control driven by a ReportViewModel. The constructor builds
 * the view model from the derived class's logic processor, subscribes to its events and binds
 * dependency properties two-way to it. OnApplyTemplate then collects the template parts, attaches
 * the panels and prepares the parameters and credentials areas. The style key picks the items
 * control's Style and, with IsWaiting and the areas' hidden state, decides which show-panel and
 * thumbnail commands are enabled. Export runs through an optional options dialog into a save
 * picker or the share UI, printing runs through PrintHelper, and taps or pointer moves over link
 * values start link processing or change the cursor.
 */
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Data;
using Windows.Graphics.Imaging;
using Windows.Storage;
using Windows.Storage.Streams;
using System.Collections.Generic;
using System;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Documents;
using System.IO;
using System.Runtime.InteropServices.WindowsRuntime;
using GarteTo.Controls;
using GarteTo.WinRT.Viewer.ViewModel;
using GarteTo.WinRT.Viewer.Managing;
using GarteTo.WinRT.Viewer.Commands;
using GarteTo.WinRT.Viewer.Controls;
using System.Threading.Tasks;
using Windows.UI.ViewManagement;
using System.Linq;
using GarteTo.WinRT.Viewer.Utils;
using Windows.System;
using GarteTo.WinRT.Viewer.Extenders;
using GarteTo.WinRT.Viewer.Model;
using Windows.Foundation;
using Windows.Storage.Pickers;
using Windows.UI.Core;
using Windows.ApplicationModel.DataTransfer;
using Windows.Graphics.Printing;
using Windows.UI.Notifications;
using GarteTo.WinRT.Viewer.Localization;
using GarteTo.WinRT.Viewer.Printing;
using BooleanToVisibilityConverter = GarteTo.WinRT.Viewer.Controls.BooleanToVisibilityConverter;

namespace GarteTo.WinRT.Viewer
{
    /// <summary>
    /// Provides report-rendering abilities for WinRT applications.
    /// </summary>
    [TemplatePart(Name="NavigationPanel", Type=typeof(ReportNavigationPanel))]
    [TemplatePart(Name="ExportPanel", Type=typeof(ReportExportPanel))]
    [TemplatePart(Name="Viewer", Type=typeof(ViewerItemsControl))]
    [TemplatePart(Name="PrintPanel", Type=typeof(ReportPrintPanel))]
    [TemplatePart(Name="TopToolbarGrid", Type=typeof(Panel))]
    [TemplatePart(Name="ViewModePanel", Type=typeof(ReportViewModePanel))]
    [TemplatePart(Name="BottomToolBarGrid", Type=typeof(Panel))]
    [TemplatePart(Name="ParametersMenu", Type=typeof(ReportParametersMenu))]
    [TemplatePart(Name="SearchPanel", Type=typeof(ReportSearchPanel))]
    [TemplatePart(Name="ParametersArea", Type=typeof(ParametersPanel))]
    [TemplatePart(Name="CredentialsArea", Type=typeof(ParametersPanel))]
    public abstract class ReportViewerBase : Control, IExportListSource
    {
        /// <summary>
        /// CLR Property NumberOfPages
        /// </summary>
        internal static readonly DependencyProperty NumberOfPagesProperty =
            DependencyProperty.Register("NumberOfPages", typeof(int), typeof(ReportViewerBase), new PropertyMetadata(0));

        /// <summary>
        /// CLR Property PreloadedPageCount
        /// </summary>
        internal static readonly DependencyProperty PreloadedPageCountProperty =
            DependencyProperty.Register("PreloadedPageCount", typeof(int), typeof(ReportViewerBase),
                new PropertyMetadata(1, OnPreloadedPageCountPropertyChanged));

        /// <summary>
        /// CLR Property PageBufferLengthAfter
        /// </summary>
        internal static readonly DependencyProperty PageBufferLengthAfterProperty =
            DependencyProperty.Register("PageBufferLengthAfter", typeof(int), typeof(ReportViewerBase),
                new PropertyMetadata(1, OnPageBufferLengthAfterPropertyChanged));

        /// <summary>
        /// CLR Property PageBufferLengthBefore
        /// </summary>
        internal static readonly DependencyProperty PageBufferLengthBeforeProperty =
            DependencyProperty.Register("PageBufferLengthBefore", typeof(int), typeof(ReportViewerBase),
                new PropertyMetadata(1, OnPageBufferLengthBeforePropertyChanged));

        /// <summary>
        /// CLR Property UsePageBuffer
        /// </summary>
        internal static readonly DependencyProperty UsePageBufferProperty =
            DependencyProperty.Register("UsePageBuffer", typeof(bool), typeof(ReportViewerBase),
                new PropertyMetadata(true, OnUsePageBufferPropertyChanged));

        /// <summary>
        /// CLR Property RestoreBookmarks
        /// </summary>
        public static readonly DependencyProperty RestoreBookmarksProperty =
            DependencyProperty.Register("RestoreBookmarks", typeof(bool), typeof(ReportViewerBase),
                                        new PropertyMetadata(true));

        /// <summary>
        /// CLR Property IsWaiting
        /// </summary>
        public static readonly DependencyProperty IsWaitingProperty =
            DependencyProperty.Register("IsWaiting", typeof(bool), typeof(ReportViewerBase),
                                        new PropertyMetadata(false, IsWaitingChanged));

        /// <summary>
        /// CLR Property ParametersMenuElementProperty
        /// </summary>
        public static readonly DependencyProperty ParametersMenuElementProperty =
            DependencyProperty.Register("ParametersMenuElement", typeof(ReportParametersMenu), typeof(ReportViewerBase),
                                        new PropertyMetadata(null));

        /// <summary>
        /// CLR Property ReportViewerStyleKeyProperty
        /// </summary>
        public static readonly DependencyProperty ReportViewerStyleKeyProperty =
            DependencyProperty.Register("ReportViewerStyleKey", typeof(string), typeof(ReportViewerBase),
                                        new PropertyMetadata(null, OnStyleKeyChanged));

        /// <summary>
        /// CLR Property SearchTextProperty
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty =
            DependencyProperty.Register("SearchText", typeof(string), typeof(ReportViewerBase), new PropertyMetadata(string.Empty));

        /// <summary>
        /// CLR Property IsSearchingProperty
        /// </summary>
        public static readonly DependencyProperty IsSearchingProperty =
            DependencyProperty.Register("IsSearching", typeof(bool), typeof(ReportViewerBase), new PropertyMetadata(false, OnIsSearchingChanged));

        /// <summary>
        /// CLR Property SearchStateIsNotFoundProperty
        /// </summary>
        public static readonly DependencyProperty SearchStateIsNotFoundProperty =
            DependencyProperty.Register("SearchStateIsNotFound", typeof(bool), typeof(ReportViewerBase), new PropertyMetadata(false, OnSearchStateIsNotFoundChanged));

        /// <summary>
        /// CLR Property ParametersMenuVisibilityProperty
        /// </summary>
        public static readonly DependencyProperty ParametersMenuVisibilityProperty =
            DependencyProperty.Register("ParametersMenuVisibility", typeof(Visibility), typeof(ReportViewerBase),
                                        new PropertyMetadata(Visibility.Visible, ParametersMenuVisibilityChanged));

        /// <summary>
        /// CLR Property SearchPanelVisibilityProperty
        /// </summary>
        public static readonly DependencyProperty SearchPanelVisibilityProperty =
            DependencyProperty.Register("SearchPanelVisibility", typeof(Visibility), typeof(ReportViewerBase),
                                        new PropertyMetadata(Visibility.Visible, SearchPanelVisibilityChanged));

        /// <summary>
        /// CLR Property NavigationPanelVisibilityProperty
        /// </summary>
        public static readonly DependencyProperty NavigationPanelVisibilityProperty =
            DependencyProperty.Register("NavigationPanelVisibility", typeof(Visibility), typeof(ReportViewerBase),
                                        new PropertyMetadata(Visibility.Visible, NavigationPanelVisibilityChanged));

        /// <summary>
        /// CLR Property HideDefaultToolbarsProperty
        /// </summary>
        public static readonly DependencyProperty HideDefaultToolbarsProperty =
            DependencyProperty.Register("HideDefaultToolbars", typeof(bool), typeof(ReportViewerBase),
                                        new PropertyMetadata(false));

        /// <summary>
        /// CLR Property DebugMode
        /// </summary>
        public static readonly DependencyProperty DebugModeProperty =
            DependencyProperty.Register("DebugMode", typeof(DebugModeEnum), typeof(ReportViewerBase),
                                        new PropertyMetadata(DebugModeEnum.Simple, DebugModeChanged));

        /// <summary>
        /// CLR Property NeedShowCredentialsPanelProperty
        /// </summary>
        public static readonly DependencyProperty NeedShowCredentialsPanelProperty =
            DependencyProperty.Register("NeedShowCredentialsPanel", typeof(bool), typeof(ReportViewerBase),
                                        new PropertyMetadata(false, OnNeedShowCredentialsPanelPropertyChanged));

        /// <summary>
        /// CLR Property NeedShowParametersPanelProperty
        /// </summary>
        public static readonly DependencyProperty NeedShowParametersPanelProperty =
            DependencyProperty.Register("NeedShowParametersPanel", typeof(bool), typeof(ReportViewerBase),
                                        new PropertyMetadata(false, OnNeedShowParametersPanelPropertyChanged));

        /// <summary>
        /// CLR Property CommandsProperty
        /// </summary>
        public static readonly DependencyProperty CommandsProperty =
            DependencyProperty.Register("Commands", typeof(ViewerCommandsCollection), typeof(ReportViewerBase), new PropertyMetadata(null));

        /// <summary>
        /// CLR Property ReportName
        /// </summary>
        public static readonly DependencyProperty ReportNameProperty =
            DependencyProperty.Register("ReportName", typeof(string), typeof(ReportViewerBase), new PropertyMetadata(string.Empty));

        /// <summary>
        /// CLR Property ViewerItemsControlProperty
        /// </summary>
        public static DependencyProperty ViewerItemsControlProperty =
            DependencyProperty.Register("ViewerItemsControl", typeof(ViewerItemsControl), typeof(ReportViewerBase), new PropertyMetadata(null));

        /// <summary>
        /// CLR Property ExportModeProperty
        /// </summary>
        public static readonly DependencyProperty ExportModeProperty =
            DependencyProperty.Register("ExportMode", typeof(ExportMode), typeof(ReportViewerBase), new PropertyMetadata(ExportMode.SaveToFile));

        /// <summary>
        /// CLR Property ExportLogosProperty
        /// </summary>
        public static readonly DependencyProperty ExportLogosProperty =
            DependencyProperty.Register("ExportLogos", typeof(ExportControlsSet), typeof(ReportViewerBase),
                                        new PropertyMetadata(new ExportControlsSet()));

        /// <summary>
        /// CLR Property GridStyleProperty
        /// </summary>
        public static readonly DependencyProperty GridStyleProperty =
            DependencyProperty.Register(ReportViewerBase.GridStyleName, typeof(Style), typeof(ReportViewerBase), new PropertyMetadata(null));

        /// <summary>
        /// CLR Property FlipStyleProperty
        /// </summary>
        public static readonly DependencyProperty FlipStyleProperty =
            DependencyProperty.Register(FlipStyleName, typeof(Style), typeof(ReportViewerBase), new PropertyMetadata(null));

        /// <summary>
        /// CLR Property XlsxOptionsStyleProperty
        /// </summary>
        public static readonly DependencyProperty XlsxOptionsStyleProperty =
            DependencyProperty.Register(XlsxOptionsStyleName, typeof(Style), typeof(ReportViewerBase), new PropertyMetadata(null));

        /// <summary>
        /// CLR Property PdfOptionsStyleProperty
        /// </summary>
        public static readonly DependencyProperty PdfOptionsStyleProperty =
            DependencyProperty.Register(PdfOptionsStyleName, typeof(Style), typeof(ReportViewerBase), new PropertyMetadata(null));

        /// <summary>
        /// CLR Property StaticStyleProperty
        /// </summary>
        public static readonly DependencyProperty StaticStyleProperty =
            DependencyProperty.Register(StaticStyleName, typeof(Style), typeof(ReportViewerBase), new PropertyMetadata(null));

        /// <summary>
        /// CLR Property ErrorStyleProperty
        /// </summary>
        public static readonly DependencyProperty ErrorStyleProperty =
            DependencyProperty.Register(ErrorStyleName, typeof(Style), typeof(ReportViewerBase), new PropertyMetadata(null));

        /// <summary>
        /// CLR Property NoReportStyleProperty
        /// </summary>
        public static readonly DependencyProperty NoReportStyleProperty =
            DependencyProperty.Register(NoReportStyleName, typeof(Style), typeof(ReportViewerBase), new PropertyMetadata(null));

        /// <summary>
        /// CLR Property WaitingStyleProperty
        /// </summary>
        public static readonly DependencyProperty WaitingStyleProperty =
            DependencyProperty.Register(WaitingStyleName, typeof(Style), typeof(ReportViewerBase), new PropertyMetadata(null));

        /// <summary>
        /// CLR Property ListStyleProperty
        /// </summary>
        public static readonly DependencyProperty ListStyleProperty =
            DependencyProperty.Register(ListStyleName, typeof(Style), typeof(ReportViewerBase), new PropertyMetadata(null));

        /// <summary>
        /// CLR Property BookmarkStyleProperty
        /// </summary>
        public static readonly DependencyProperty BookmarkStyleProperty =
            DependencyProperty.Register(BookmarkStyleName, typeof(Style), typeof(ReportViewerBase), new PropertyMetadata(null));

        /// <summary>
        /// CLR Property SemanticZoomStyleProperty
        /// </summary>
        public static readonly DependencyProperty SemanticZoomStyleProperty =
            DependencyProperty.Register(SemanticZoomStyleName, typeof(Style), typeof(ReportViewerBase), new PropertyMetadata(null));

        /// <summary>
        /// Key names used in three places: the Style properties register under them, GetStyle maps
        /// each one to its Style property, and UpdateParametersControls, UpdateNavigationControls,
        /// OnSizeChanged and the pointer handlers compare ReportViewerStyleKey with them. Renaming
        /// one changes all of these at once.
        /// </summary>
        private const string GridStyleName = "GridStyle";
        private const string FlipStyleName = "FlipStyle";
        private const string StaticStyleName = "StaticStyle";
        private const string ErrorStyleName = "ErrorStyle";
        private const string NoReportStyleName = "NoReportStyle";
        private const string WaitingStyleName = "WaitingStyle";
        private const string ListStyleName = "ListStyle";
        private const string BookmarkStyleName = "BookmarkStyle";
        private const string SemanticZoomStyleName = "SemanticZoomStyle";
        private const string XlsxOptionsStyleName = "XlsxOptionsStyle";
        private const string PdfOptionsStyleName = "PdfOptionsStyle";

        /// <summary>
        /// Template part names passed to GetTemplateChild in OnApplyTemplate. They match the
        /// TemplatePart attributes on the class, except ThumbnailsPanel, which has no attribute but
        /// is looked up the same way.
        /// </summary>
        private const string ParametersMenuName = "ParametersMenu";
        private const string NavigationPanelName = "NavigationPanel";
        private const string SearchPanelName = "SearchPanel";
        private const string ParametersAreaName = "ParametersArea";
        private const string CredentialsAreaName = "CredentialsArea";
        private const string ExportPanelName = "ExportPanel";
        private const string ViewModePanelName = "ViewModePanel";
        private const string BottomToolBarGridName = "BottomToolBarGrid";
        private const string TopToolbarGridName = "TopToolbarGrid";
        private const string ViewerName = "Viewer";
        private const string ThumbnailsPanelName = "ThumbnailsPanel";
        private const string PrintPanelName = "PrintPanel";

        /// <summary>
        /// Created once in the constructor through SetBindings and used by almost every member
        /// after that. It is the source of every two-way binding and the DataContext of the viewer
        /// and thumbnails parts.
        /// </summary>
        private ReportViewModel _reportViewModel;
        /// <summary>
        /// Cursors placed on the window's CoreWindow: the wait cursor while IsWaiting is true, the
        /// hand cursor over link elements in flip or semantic-zoom style, and the default cursor
        /// otherwise.
        /// </summary>
        private CoreCursor _defaultCursor;
        private CoreCursor _handCursor;
        private CoreCursor _waitCursor;
        /// <summary>
        /// Kept as fields so that _reportViewModel_CommandsUpdateRequested can raise
        /// CanExecuteChanged on them.
        /// </summary>
        private ReportViewerCommand<ExportParameters> _exportCommand;
        private ReportViewerCommand<object> _printCommand;
        /// <summary>
        /// Holds the window cursor saved when IsWaiting turns true.
        /// </summary>
        private CoreCursor _cursorBackup;
        /// <summary>
        /// Maps export formats to their visibility. InitializeAvailableExportList fills it, and
        /// GetExportFormatsList and the AvailableExportList property read it.
        /// </summary>
        private Dictionary<ExportsEnum, Visibility> _availableExportList;
        /// <summary>
        /// Template parts found in OnApplyTemplate. Each one stays null when the applied template
        /// lacks that part.
        /// </summary>
        private ReportParametersMenu _parametersMenu;
        private ReportNavigationPanel _navigationPanel;
        private ReportSearchPanel _searchPanel;
        private ParametersPanel _parametersArea;
        private ParametersPanel _credentialsArea;
        private ReportExportPanel _exportPanel;
        private ReportPrintPanel _printPanel;
        private ReportViewModePanel _viewModePanel;
        private Panel _bottomToolBarGrid;
        private Panel _topToolbarGrid;
        private ThumbnailsPanel _thumbnailsPanel;
        private ViewerItemsControl _viewer;
        /// <summary>
        /// Last parameter list received from the view model. It is kept for the parameters area in
        /// case the template is applied after the list has arrived.
        /// </summary>
        private List<ReportParameter> _parameters;
        private ReportParametersCollection _parametersValues;
        /// <summary>
        /// Visibilities saved by HideToolbars and restored by ShowToolbars. Until the first
        /// HideToolbars call they hold the enum default, Visibility.Visible.
        /// </summary>
        private Visibility _exportPanelVisibility;
        private Visibility _parametersMenuVisibility;
        private Visibility _printPanelVisibility;
        private Visibility _searchPanelVisibility;
        private Visibility _navigationPanelVisibility;
        private Visibility _viewModePanelVisibility;

        /// <summary>
        /// CLR Property CurrentPage
        /// </summary>
        public readonly DependencyProperty CurrentPageProperty;

        /// <summary>
        /// Values produced when the parameters area is filled. ShowParametersPanel loads them back
        /// into the area each time the area is opened.
        /// </summary>
        private List<ReportParameterValue> _parameterValues;
        /// <summary>
        /// Credentials produced when the credentials area is filled. ShowCredentialsPanel loads
        /// them back into the area.
        /// </summary>
        private List<ReportDataSourceCredential> dataSourceCredential;
        private Dictionary<string, Dictionary<string, object>> ExportsOptions;

        /// <summary>
        /// Creates the viewer and binds it to the view model of the derived viewer's logic processor.
        /// </summary>
        protected ReportViewerBase()
        {
            // The default template is looked up by the base type, so every derived viewer shares
            // one default style.
            DefaultStyleKey = typeof(ReportViewerBase);
            // CurrentPage is registered here, per instance, with the runtime type as owner. It
            // must exist before SetBindings runs, because SetPropertyBindings binds
            // CurrentPageProperty.
            CurrentPageProperty = DependencyProperty.Register("CurrentPage", typeof(int), GetType(), new PropertyMetadata(0));
            // SetBindings calls the abstract GetSpecificLogicProcessor and the virtual
            // SetPropertyBindings from this base constructor. Their overrides therefore run before
            // the derived constructor body and cannot use fields that body sets.
            SetBindings();
        }

        /// <summary>
        /// Should be called by custom report viewer to obtain a specific login processor.
        /// </summary>
        protected abstract SpecificLogicProcessor GetSpecificLogicProcessor();

        private void SetUserParameterValue(string name, object value)
        {
            _reportViewModel.SetUserParameterValue(name, value);
        }

        private object GetUserParameterValue(string name)
        {
            return _reportViewModel.GetUserParameterValue(name);
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code 
        /// or internal processes (such as a rebuilding layout pass) call ApplyTemplate. 
        /// In simplest terms, this means the method is called just before a UI element 
        /// displays in an application. For more information, see Remarks.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Each part is looked up with 'as'. A missing part, or one of another type, leaves its
            // field null instead of throwing.
            _thumbnailsPanel = GetTemplateChild(ThumbnailsPanelName) as ThumbnailsPanel;
            _parametersMenu = GetTemplateChild(ParametersMenuName) as ReportParametersMenu;
            _navigationPanel = GetTemplateChild(NavigationPanelName) as ReportNavigationPanel;
            _searchPanel = GetTemplateChild(SearchPanelName) as ReportSearchPanel;
            _parametersArea = GetTemplateChild(ParametersAreaName) as ParametersPanel;
            _credentialsArea = GetTemplateChild(CredentialsAreaName) as ParametersPanel;
            _exportPanel = GetTemplateChild(ExportPanelName) as ReportExportPanel;
            _viewModePanel = GetTemplateChild(ViewModePanelName) as ReportViewModePanel;
            _bottomToolBarGrid = GetTemplateChild(BottomToolBarGridName) as Panel;
            _topToolbarGrid = GetTemplateChild(TopToolbarGridName) as Panel;
            _viewer = GetTemplateChild(ViewerName) as ViewerItemsControl;
            _printPanel = GetTemplateChild(PrintPanelName) as ReportPrintPanel;

            // Both toolbar grids follow HideDefaultToolbars through an inverted converter: true
            // hides them and false shows them. Later changes reach the grids through the binding
            // with no further code.
            if (_topToolbarGrid != null)
                _topToolbarGrid.SetBinding(VisibilityProperty,
                    new Binding
                    {
                        Source = this,
                        Path = new PropertyPath("HideDefaultToolbars"),
                        Converter = new BooleanToVisibilityConverter { Invert = true }
                    });
            if (_bottomToolBarGrid != null)
                _bottomToolBarGrid.SetBinding(VisibilityProperty,
                    new Binding
                    {
                        Source = this,
                        Path = new PropertyPath("HideDefaultToolbars"),
                        Converter = new BooleanToVisibilityConverter { Invert = true }
                    });

            // Each panel receives this viewer as AttachedReportViewer. A panel the template lacks
            // is skipped.
            if (_parametersMenu != null)
            {
                _parametersMenu.AttachedReportViewer = this;
            }

            if (_navigationPanel != null)
            {
                _navigationPanel.AttachedReportViewer = this;
            }

            if (_viewModePanel != null)
            {
                _viewModePanel.AttachedReportViewer = this;
            }

            if (_exportPanel != null)
            {
                _exportPanel.AttachedReportViewer = this;
            }

            if (_printPanel != null)
            {
                _printPanel.AttachedReportViewer = this;
            }

            if (_searchPanel != null)
            {
                _searchPanel.AttachedReportViewer = this;
            }

            if (_viewer != null)
            {
                // ViewerItemsControl carries a two-way binding to the view model property of the
                // same name, set in SetPropertyBindings. Here the property takes the template's
                // items control.
                ViewerItemsControl = _viewer;
                // The viewer and the thumbnails panel bind against the view model, not against
                // this control.
                _viewer.DataContext = _reportViewModel;
            }

            if (_thumbnailsPanel != null)
            {
                _thumbnailsPanel.DataContext = _reportViewModel;
            }

            // Parameters elements are built only after all template parts are found.
            // UpdateMenuControlsVisibility skips any panel the template does not provide.
            MakeParametersElements();
            // Runs after MakeParametersElements, so the show-panel commands reflect the content
            // and IsHidden state just given to the areas.
            UpdateParametersControls();
            UpdateMenuControlsVisibility();
        }

        /// <summary>
        /// Gets or sets number of pages in report
        /// </summary>
        internal int NumberOfPages
        {
            // Filled from the view model's NumberOfPages through a two-way binding. It sets the
            // upper bound the CurrentPage setter accepts.
            get { return (int)GetValue(NumberOfPagesProperty); }
            set { SetValue(NumberOfPagesProperty, value); }
        }

        /// <summary>
        /// Gets or sets page preloading count
        /// </summary>        
        public int PreloadedPageCount
        {
            // Changes reach the view model through OnPreloadedPageCountChanged. The default of 1
            // is never sent, because a property-changed callback runs only when the value changes.
            get { return (int)GetValue(PreloadedPageCountProperty); }
            set { SetValue(PreloadedPageCountProperty, value); }
        }

        /// <summary>
        /// Raises when <see cref="PreloadedPageCount"/> dependency property is changed.
        /// </summary>
        /// <param name="d">Dependency object.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnPreloadedPageCountPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // The static callback gets the instance with 'as' and does nothing when the owner is
            // not a ReportViewerBase.
            ReportViewerBase reportViewer = d as ReportViewerBase;

            if (reportViewer != null)
            {
                reportViewer.OnPreloadedPageCountChanged((int)e.NewValue);
            }
        }

        /// <summary>
        /// Call this method to raise <see cref="PreloadedPageCountProperty"/> dependency 
        /// property changed event.
        /// </summary>
        /// <param name="newValue">New <see cref="PreloadedPageCountProperty"/> value.</param>
        private void OnPreloadedPageCountChanged(int newValue)
        {
            // Forwards the new count to the view model's PreloadedPageCount. Nothing else in this
            // class reads the value.
            if (_reportViewModel != null)
            {
                _reportViewModel.PreloadedPageCount = newValue;
            }
        }

        /// <summary>
        /// Gets or sets number of pages after displayed in buffered report
        /// </summary>
        public int PageBufferLengthAfter
        {
            // Works like PreloadedPageCount: only a change from the default of 1 reaches the view
            // model, through OnPageBufferLengthAfterChanged.
            get { return (int)GetValue(PageBufferLengthAfterProperty); }
            set { SetValue(PageBufferLengthAfterProperty, value); }
        }

        /// <summary>
        /// Raises when <see cref="PageBufferLengthAfter"/> dependency property is changed.
        /// </summary>
        /// <param name="d">Dependency object.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnPageBufferLengthAfterPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            ReportViewerBase reportViewer = d as ReportViewerBase;

            if (reportViewer != null)
            {
                reportViewer.OnPageBufferLengthAfterChanged((int)e.NewValue);
            }
        }

        /// <summary>
        /// Call this method to raise <see cref="PageBufferLengthAfter"/> dependency property 
        /// value changed event.
        /// </summary>
        /// <param name="newValue">New <see cref="PageBufferLengthAfter"/> value.</param>
        private void OnPageBufferLengthAfterChanged(int newValue)
        {
            if (_reportViewModel != null)
            {
                _reportViewModel.PageBufferLengthAfter = newValue;
            }
        }

        /// <summary>
        /// Gets or sets number of pages before displayes in buffered report
        /// </summary>
        public int PageBufferLengthBefore
        {
            // Works like PageBufferLengthAfter: only a change from the default of 1 reaches the
            // view model's PageBufferLengthBefore.
            get { return (int)GetValue(PageBufferLengthBeforeProperty); }
            set { SetValue(PageBufferLengthBeforeProperty, value); }
        }

        /// <summary>
        /// Raises when <see cref="PageBufferLengthBefore"/> dependency property is changed.
        /// </summary>
        /// <param name="d">Dependency object.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnPageBufferLengthBeforePropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            ReportViewerBase reportViewer = d as ReportViewerBase;

            if (reportViewer != null)
            {
                reportViewer.OnPageBufferLengthBeforeChanged((int)e.NewValue);
            }
        }

        /// <summary>
        /// Call this method to raise <see cref="PageBufferLengthBefore"/> dependency property 
        /// value changed event.
        /// </summary>
        /// <param name="newValue">New <see cref="PageBufferLengthBefore"/> value.</param>
        private void OnPageBufferLengthBeforeChanged(int newValue)
        {
            if (_reportViewModel != null)
            {
                _reportViewModel.PageBufferLengthBefore = newValue;
            }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether to use page buffering
        /// </summary>
        public bool UsePageBuffer
        {
            // The default of true stays local until the value is changed. Only then does
            // OnUsePageBufferChanged copy it to the view model.
            get { return (bool)GetValue(UsePageBufferProperty); }
            set { SetValue(UsePageBufferProperty, value); }
        }

        /// <summary>
        /// Raises when <see cref="UsePageBuffer "/> dependency property is changed.
        /// </summary>
        /// <param name="d">Dependency object.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnUsePageBufferPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            ReportViewerBase reportViewer = d as ReportViewerBase;

            if (reportViewer != null)
            {
                reportViewer.OnUsePageBufferChanged((bool)e.NewValue);
            }
        }

        /// <summary>
        /// Call this method to raise <see cref="UsePageBuffer"/> dependency property 
        /// value changed event.
        /// </summary>
        /// <param name="newValue">New <see cref="UsePageBuffer"/> value.</param>
        private void OnUsePageBufferChanged(bool newValue)
        {
            if (_reportViewModel != null)
            {
                _reportViewModel.UsePageBuffer = newValue;
            }
        }

        /// <summary>
        /// Gets or sets current page
        /// </summary>
        public int CurrentPage
        {
            // CurrentPage is bound two-way, through IndexToNumberConverter, to the view model's
            // Index. That binding writes the dependency property directly, so the range check in
            // the setter applies only to values assigned from code.
            get { return (int)GetValue(CurrentPageProperty); }
            set
            {
                int currentNumber;
                // The int is parsed back from its own string, which always succeeds, so only the
                // range test decides. With NumberOfPages at 10, values 1 to 10 are stored, while
                // 0, -3 or 11 are dropped without any error.
                if (int.TryParse(value.ToString(), out currentNumber))
                {
                    if (currentNumber > NumberOfPages || currentNumber <= 0)
                        return;
                    SetValue(CurrentPageProperty, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets boolean value that indicates whether to remember last page, zoom and position
        /// </summary>
        public bool RestoreBookmarks { get { return (bool)GetValue(RestoreBookmarksProperty); } set { SetValue(RestoreBookmarksProperty, value); } }

        /// <summary>
        /// Gets boolean value that indicates whether report is rendering 
        /// or page is loading
        /// </summary>
        public bool IsWaiting
        {
            // The setter is internal. IsWaiting normally follows the view model's IsWaiting
            // through the two-way binding.
            internal set { SetValue(IsWaitingProperty, value); }
            get { return (bool)GetValue(IsWaitingProperty); }
        }

        private static void IsWaitingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var reportViewer = d as ReportViewerBase;
            // The callback reaches the instance overload only when the owner is a
            // ReportViewerBase.
            if (reportViewer != null) reportViewer.IsWaitingChanged((bool)e.NewValue);
        }

        private void IsWaitingChanged(bool newValue)
        {
            // On true, the current cursor is saved and the wait cursor is shown. On false, the
            // default cursor is set.
            if (newValue)
            {
                _cursorBackup = Window.Current.CoreWindow.PointerCursor;
                Window.Current.CoreWindow.PointerCursor = _waitCursor;
            }
            else
            {
                Window.Current.CoreWindow.PointerCursor = _defaultCursor;
            }

            // Both show-panel commands depend on busy state, so they are re-evaluated on every
            // change. While the viewer is waiting, both are disabled.
            UpdateParametersControls();
        }

        /// <summary>
        /// Gets the parameters menu element
        /// </summary>
        public ReportParametersMenu ParametersMenuElement
        {
            get { return (ReportParametersMenu)GetValue(ParametersMenuElementProperty); }
            private set { SetValue(ParametersMenuElementProperty, value); }
        }

        /// <summary>
        /// Gets or sets report viewer mode (to view report)
        /// </summary>
        public string ReportViewerStyleKey
        {
            // Bound two-way to the view model's CurrentReportStyle. Every change runs UpdateView
            // through OnStyleKeyChanged.
            get { return (string)GetValue(ReportViewerStyleKeyProperty); }
            set { SetValue(ReportViewerStyleKeyProperty, value); }
        }

        private static void OnStyleKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = d as ReportViewerBase;
            // The old and new values are passed on as strings. A value that is not a string
            // becomes null, which GetStyle rejects.
            viewer.UpdateView(e.OldValue as string, e.NewValue as string);
        }

        /// <summary>
        /// Updates the view with new view mode
        /// </summary>
        /// <param name="oldStyleKey">Previous style key</param>
        /// <param name="newStyleKey">New style key</param>
        private void UpdateView(string oldStyleKey, string newStyleKey)
        {
            // The previous key is remembered so that OnSizeChanged can return to it when the app
            // leaves the snapped state.
            _oldStyle = oldStyleKey;
            // GetStyle throws ArgumentException for any key outside the eleven style names, null
            // included, so the key must always be one of them.
            Style viewerStyle = GetStyle(newStyleKey);

            // Toolbars are switched for the export option styles before the new style is applied
            // to the items control.
            UpdateViewForExport(viewerStyle);
            // A key whose Style property was never set returns null. The items control then keeps
            // its current style, but the commands are still updated.
            if (viewerStyle != null)
            {
                _viewer.Style = viewerStyle;
            }
            // The parameter, credentials and thumbnails commands depend on the key, so their state
            // is recomputed after every style change.
            UpdateControls();
        }

        /// <summary>
        /// Gets collection of report parameters that can be used to modify report rendering
        /// </summary>
        public ReportParametersCollection Parameters
        {
            get { return _parametersValues; }
        }

        /// <summary>
        /// Used to set search text
        /// </summary>
        public string SearchText
        {
            // Bound two-way to the view model's SearchText.
            get { return (string)GetValue(SearchTextProperty); }
            set { SetValue(SearchTextProperty, value); }
        }

        /// <summary>
        /// Gets boolean value that indicates whether a report is searching a text
        /// </summary>
        public bool IsSearching
        {
            get { return (bool)GetValue(IsSearchingProperty); }
            set { SetValue(IsSearchingProperty, value); }
        }

        private static void OnIsSearchingChanged(DependencyObject viewer, DependencyPropertyChangedEventArgs e)
        {
            (viewer as ReportViewerBase).ProcessIsSearchingChanged((bool)e.NewValue);
        }


        private void ProcessIsSearchingChanged(bool newValue)
        {
            // When the new value differs from the view model's IsSearching, the property is set
            // back to the view model's value, so the view model decides the search state. That
            // reset runs this callback again, which now finds the two values equal and stops.
            if (newValue != _reportViewModel.IsSearching)
                IsSearching = _reportViewModel.IsSearching;
        }

        /// <summary>
        /// Gets boolean value that indicates whether search was not found
        /// </summary>
        public bool SearchStateIsNotFound
        {
            get { return (bool)GetValue(SearchStateIsNotFoundProperty); }
            set { SetValue(SearchStateIsNotFoundProperty, value); }
        }

        private static void OnSearchStateIsNotFoundChanged(DependencyObject viewer, DependencyPropertyChangedEventArgs e)
        {
            (viewer as ReportViewerBase).ProcessOnSearchStateIsNotFoundChangedChanged((bool)e.NewValue);
        }

        private void ProcessOnSearchStateIsNotFoundChangedChanged(bool newValue)
        {
            if (newValue != _reportViewModel.IsSearching)
                IsSearching = _reportViewModel.IsSearching;
        }

        private static void ParametersMenuVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = d as ReportViewerBase;
            // Visibility changes are applied to the template parts at once. Before OnApplyTemplate
            // the parts are null and are skipped; OnApplyTemplate applies the values later.
            viewer.UpdateMenuControlsVisibility();
        }

        /// <summary>
        /// Gets or sets parameters menu visibility
        /// </summary>
        public Visibility ParametersMenuVisibility
        {
            get { return (Visibility)GetValue(ParametersMenuVisibilityProperty); }
            set { SetValue(ParametersMenuVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets search panel visibility
        /// </summary>
        public Visibility SearchPanelVisibility
        {
            get { return (Visibility)GetValue(SearchPanelVisibilityProperty); }
            set { SetValue(SearchPanelVisibilityProperty, value); }
        }

        private static void SearchPanelVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = d as ReportViewerBase;
            viewer.UpdateMenuControlsVisibility();
        }

        /// <summary>
        /// Gets or sets navigation panel visibility
        /// </summary>
        public Visibility NavigationPanelVisibility
        {
            get { return (Visibility)GetValue(NavigationPanelVisibilityProperty); }
            set { SetValue(NavigationPanelVisibilityProperty, value); }
        }

        private static void NavigationPanelVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = d as ReportViewerBase;
            viewer.UpdateMenuControlsVisibility();
        }

        /// <summary>
        /// Gets or sets a boolean value that indicates whether to hide default toolbars
        /// </summary>
        public bool HideDefaultToolbars
        {
            // Read by the toolbar-grid bindings made in OnApplyTemplate and by
            // UpdateViewForExport. While it is true, UpdateViewForExport leaves the individual
            // panels untouched.
            get { return (bool)GetValue(HideDefaultToolbarsProperty); }
            set { SetValue(HideDefaultToolbarsProperty, value); }
        }

        /// <summary>
        /// Gets or sets debug mode.
        /// </summary>
        public DebugModeEnum DebugMode
        {
            get { return (DebugModeEnum)GetValue(DebugModeProperty); }
            set { SetValue(DebugModeProperty, value); }
        }

        private static void DebugModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            var reportViewer = d as ReportViewerBase;
            // DebugMode is also bound two-way to the view model. This callback additionally copies
            // the property's current value to the view model's DebugMode.
            reportViewer.NotifyViewModelDebugModeChanged(reportViewer.DebugMode);
        }

        private void NotifyViewModelDebugModeChanged(DebugModeEnum debugMode)
        {
            _reportViewModel.DebugMode = debugMode;
        }

        /// <summary>
        /// Gets or sets a boolean value that indicates whether the credentials panel should be shown
        /// </summary>
        public bool NeedShowCredentialsPanel
        {
            // Bound two-way to the view model's NeedShowCredentialsPanel; the setter is internal.
            get { return (bool)GetValue(NeedShowCredentialsPanelProperty); }
            internal set { SetValue(NeedShowCredentialsPanelProperty, value); }
        }

        private static void OnNeedShowCredentialsPanelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var reportViewer = d as ReportViewerBase;
            // Only a change to false acts here, by hiding the credentials area. Showing the area
            // goes through ShowCredentialsPanel, which sets the flag to true itself.
            if (!(bool)e.NewValue) reportViewer.HideCredentialsPanel();
        }

        /// <summary>
        /// Gets or sets a boolean value that indicates whether the parameters panel should be shown
        /// </summary>
        public bool NeedShowParametersPanel
        {
            get { return (bool)GetValue(NeedShowParametersPanelProperty); }
            internal set { SetValue(NeedShowParametersPanelProperty, value); }
        } 

        private static void OnNeedShowParametersPanelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var reportViewer = d as ReportViewerBase;
            // Mirrors the credentials callback. A change to false hides the parameters area, while
            // true is handled by ShowParametersPanel and MakeParametersPanel.
            if (!(bool)e.NewValue) reportViewer.HideParametersPanel();
        }

        /// <summary>
        /// Gets collection of report commands that can be invoked
        /// </summary>
        public ViewerCommandsCollection Commands
        {
            // Wraps the view model's command set. UpdateParametersControls and
            // UpdateNavigationControls cast its commands to ReportViewerCommand<object> to set
            // IsEnabled.
            get { return (ViewerCommandsCollection)GetValue(CommandsProperty); }
            private set { SetValue(CommandsProperty, value); }
        }

        /// <summary>
        /// Gets or sets current report name
        /// </summary>
        public string ReportName
        {
            // Bound two-way to the view model's ReportName.
            get { return (string)GetValue(ReportNameProperty); }
            set { SetValue(ReportNameProperty, value); }
        }

        /// <summary>
        /// Gets or sets report controls
        /// </summary>
        public ViewerItemsControl ViewerItemsControl
        {
            get { return (ViewerItemsControl)GetValue(ViewerItemsControlProperty); }
            set { SetValue(ViewerItemsControlProperty, value); }
        }

        private void OnParametersAreaParameterValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // When the area raises DependencyParameterValueChanged, the whole parameters panel is
            // passed to the view model's AcceptDependentParameters.
            ParametersPanel panel = sender as ParametersPanel;
            _reportViewModel.AcceptDependentParameters(panel);
        }

        /// <summary>
        /// Reacts to size changes according to the app's view state. Snapping switches to the list
        /// style and hides the toolbars. Any other state shows the toolbars and, only when leaving
        /// the snapped state, restores the key UpdateView saved. Example: in FlipStyle, snapping
        /// sets ListStyle and leaves _oldStyle as FlipStyle; unsnapping sets FlipStyle again.
        /// </summary>
        protected void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            ApplicationViewState currentState = ApplicationView.Value;
            switch (currentState)
            {
                case ApplicationViewState.Snapped:
                    ReportViewerStyleKey = ListStyleName;
                    HideToolbars();
                    _currentViewState = currentState;
                    break;
                default:
                    // ShowToolbars runs on every non-snapped size change, and each time it
                    // restores the visibilities saved by the last HideToolbars.
                    if (_currentViewState == ApplicationViewState.Snapped)
                    {
                        ReportViewerStyleKey = _oldStyle;
                    }

                    ShowToolbars();
                    _currentViewState = currentState;
                    break;
            }
        }

        /// <summary>
        /// Starts at the enum's default value, which is not Snapped, so the first non-snapped size
        /// change never restores _oldStyle.
        /// </summary>
        ApplicationViewState _currentViewState;
        /// <summary>
        /// Key that was current before the last style change. UpdateView writes it and
        /// OnSizeChanged reads it.
        /// </summary>
        string _oldStyle;

        private void SetBindings()
        {
            // GetSpecificLogicProcessor is called twice, once for the document manager and once
            // for the view model. A derived class that returns a new object on each call gives the
            // two separate processors.
            var documentManager = GetSpecificLogicProcessor().CreateDocumentManager();
            // The command manager is built from the document manager's list of unsupported
            // commands.
            _reportViewModel = new ReportViewModel(documentManager,
                new CommandManager(documentManager.GetNotSupportedCommands()), GetSpecificLogicProcessor());
            // Each view model event is passed either to a public event of this viewer or to a
            // local handler; see the _reportViewModel_ methods below.
            _reportViewModel.ExportListLoaded += _reportViewModel_ExportListLoaded;
            _reportViewModel.CommandsUpdateRequested += _reportViewModel_CommandsUpdateRequested;
            _reportViewModel.DocumentLoaded += _reportViewModel_DocumentLoaded;
            _reportViewModel.PageLoaded += _reportViewModel_PageLoaded;
            _reportViewModel.HandlingError += _reportViewModel_HandlingError;
            _reportViewModel.HyperlinkClick += _reportViewModel_HyperlinkClick;
            _reportViewModel.ParametersListReceived += _reportViewModel_ParametersListReceived;
            _reportViewModel.ParametersFilled += _reportViewModel_ParametersFilled;

            // Commands is created before SetCommands assigns the show-panel, export and print
            // commands on the view model's command set.
            Commands = new ViewerCommandsCollection(_reportViewModel.Commands);

            SetCommands();

            // Bindings are set last, once the view model and its commands exist.
            SetPropertyBindings(_reportViewModel);
        }

        private void _reportViewModel_ParametersFilled(object sender, ParametersFilledEventArgs e)
        {
            // The event is raised through the virtual OnParametersFilled, so an override that
            // skips base suppresses ParametersFilled.
            OnParametersFilled(e);
        }

        private void _reportViewModel_ParametersListReceived(object sender, ParametersListReceivedEventArgs e)
        {
            // The list is kept for MakeParametersElements in case the template is applied later.
            // The parameters area is filled before ParametersListReceived is raised.
            _parameters = e.Parameters;

            MakeParametersPanel(e.Parameters);
            OnParametersListReceived(e);
        }

        private void _reportViewModel_HyperlinkClick(object sender, ReportHyperlinkEventArgs e)
        {
            // OnHyperlinkClick is empty here, so overriding it is the only way this class passes
            // hyperlink clicks on.
            OnHyperlinkClick(e);
        }

        protected virtual void OnHyperlinkClick(ReportHyperlinkEventArgs e)
        {

        }

        private void _reportViewModel_HandlingError(object sender, ErrorHandledEventArgs e)
        {
            // Raised directly through EventHandlerExtension, not through OnHandlingError.
            // Overriding OnHandlingError therefore does not affect errors that come from the view
            // model.
            EventHandlerExtension.Raise(HandlingError, this, e);
        }

        void _reportViewModel_PageLoaded(object sender, PageLoadedEventArgs e)
        {
            // Like HandlingError, this is raised without going through OnPageLoaded.
            EventHandlerExtension.Raise(PageLoaded, this, e);
        }

        void _reportViewModel_DocumentLoaded(object sender, DocumentLoadedEventArgs e)
        {
            // Raised without going through OnDocumentLoaded, so overriding that method does not
            // change what subscribers receive here.
            EventHandlerExtension.Raise(DocumentLoaded, this, e);
        }

        /// <summary>
        /// Sets two-way bindings between view model and view
        /// </summary>
        /// <param name="viewModel">View model</param>
        protected virtual void SetPropertyBindings(object viewModel)
        {
            // Every binding is two-way with the view model as source, so values set on this
            // control flow back to it. Derived viewers can override this method to add bindings.
            SetBinding(ViewerItemsControlProperty, new Binding { Source = viewModel, Path = new PropertyPath("ViewerItemsControl"), Mode = BindingMode.TwoWay });
            SetBinding(SearchTextProperty, new Binding { Source = viewModel, Path = new PropertyPath("SearchText"), Mode = BindingMode.TwoWay });
            SetBinding(RestoreBookmarksProperty, new Binding { Source = viewModel, Path = new PropertyPath("RestoreBookmarks"), Mode = BindingMode.TwoWay });
            SetBinding(ReportViewerStyleKeyProperty, new Binding { Source = viewModel, Path = new PropertyPath("CurrentReportStyle"), Mode = BindingMode.TwoWay });
            SetBinding(CurrentPageProperty, new Binding { Source = viewModel, Path = new PropertyPath("Index"), Converter = new IndexToNumberConverter(), Mode = BindingMode.TwoWay });
            SetBinding(IsWaitingProperty, new Binding { Source = viewModel, Path = new PropertyPath("IsWaiting"), Mode = BindingMode.TwoWay });
            SetBinding(IsSearchingProperty, new Binding { Source = viewModel, Path = new PropertyPath("IsSearching"), Mode = BindingMode.TwoWay });
            SetBinding(SearchStateIsNotFoundProperty, new Binding { Source = viewModel, Path = new PropertyPath("SearchStateIsNotFound"), Mode = BindingMode.TwoWay });
            SetBinding(NumberOfPagesProperty, new Binding { Source = viewModel, Path = new PropertyPath("NumberOfPages"), Mode = BindingMode.TwoWay });
            SetBinding(DebugModeProperty, new Binding { Source = viewModel, Path = new PropertyPath("DebugMode"), Mode = BindingMode.TwoWay });
            SetBinding(ReportNameProperty, new Binding { Source = viewModel, Path = new PropertyPath("ReportName"), Mode = BindingMode.TwoWay });
            SetBinding(NeedShowParametersPanelProperty, new Binding { Source = viewModel, Path = new PropertyPath("NeedShowParametersPanel"), Mode = BindingMode.TwoWay });
            SetBinding(NeedShowCredentialsPanelProperty, new Binding { Source = viewModel, Path = new PropertyPath("NeedShowCredentialsPanel"), Mode = BindingMode.TwoWay });
        }

        private void SetCommands()
        {
            // The view model's show-panel commands are replaced with commands that run this
            // viewer's panel code, because the areas are template parts.
            _reportViewModel.Commands.ShowParamatersPanelCommand = new ReportViewerCommand<object>(() => ShowParametersPanel());
            _reportViewModel.Commands.ShowCredentialsPanelCommand = new ReportViewerCommand<object>(() => ShowCredentialsPanel());
            // Export commands carry ExportParameters. Running one calls InternalExport with its
            // format and mode, and it can run only while the view model's TestCanExport allows it.
            // The constructor also receives an ExportParameters for pdf with SaveToFile.
            _exportCommand = new ReportViewerCommand<ExportParameters>((parameters) =>
                                                                           {
                                                                               InternalExport(parameters.ExportFormat, parameters.ExportMode);
                                                                           }, () => _reportViewModel.TestCanExport(),
                                                                         new ExportParameters { ExportFormat = "pdf", ExportMode = ExportMode.SaveToFile });

            _reportViewModel.Commands.ExportCommand = _exportCommand;

            // Print can run only while CanPrint holds, meaning a document is loaded and the viewer
            // is not waiting.
            _printCommand = new ReportViewerCommand<object>(() => Print(), CanPrint);
            _reportViewModel.Commands.PrintCommand = _printCommand;
        }

        private void ShowThumbnailsPanel()
        {
        }

        /// <summary>
        /// Opens the parameters area and needs both areas in the template. It sets the flag (which
        /// reaches the view model through the binding), reloads the values, collapses the
        /// credentials area so only one area shows, and unhides the parameters area. UpdateControls
        /// then disables both show commands and the thumbnails command, because the area is no
        /// longer hidden.
        /// </summary>
        private void ShowParametersPanel()
        {
            NeedShowParametersPanel = true;
            _parametersArea.UpdateAcceptButtonState();

            _parametersArea.LoadParameterValues(_parameterValues);

            _credentialsArea.Visibility = Visibility.Collapsed;
            _parametersArea.Visibility = Visibility.Visible;

            _parametersArea.IsHidden = false;
            UpdateControls();
        }

        /// <summary>
        /// Counterpart for credentials. It loads dataSourceCredential and collapses the parameters
        /// area, which disables the show commands and the thumbnails command until the area is
        /// hidden again.
        /// </summary>
        private void ShowCredentialsPanel()
        {
            NeedShowCredentialsPanel = true;
            _credentialsArea.LoadDataSourceCredentials(dataSourceCredential);

            _credentialsArea.Visibility = Visibility.Visible;
            _parametersArea.Visibility = Visibility.Collapsed;

            _credentialsArea.IsHidden = false;
            UpdateControls();
        }

        /// <summary>
        /// Hiding only sets IsHidden and leaves the area's Visibility as it is. UpdateControls then
        /// re-enables each command whose other conditions hold.
        /// </summary>
        private void HideParametersPanel()
        {
            _parametersArea.IsHidden = true;
            UpdateControls();
        }

        /// <summary>
        /// Does for the credentials area what HideParametersPanel does for the parameters area.
        /// </summary>
        private void HideCredentialsPanel()
        {
            _credentialsArea.IsHidden = true;
            UpdateControls();
        }

        /// <summary>
        /// Wires the two areas when the template is applied. Accept runs the view model's accept
        /// command, cancel hides the area, and when the view model allows the feature the area is
        /// filled and starts hidden.
        /// </summary>
        private void MakeParametersElements()
        {
            if (_credentialsArea != null)
            {
                _credentialsArea.AcceptButtonCommand = _reportViewModel.Commands.AcceptCredentialsCommand;
                _credentialsArea.CancelButtonCommand = new ReportViewerCommand<object>(() => HideCredentialsPanel());
                if (_reportViewModel.AllowCredentials)
                {
                    // GetCredentials returns an empty list unless overridden, so by default the
                    // credentials area is filled from no data sources.
                    dataSourceCredential = _credentialsArea.FillDataSourceCredentials(new List<ReportDataSource>(GetCredentials()));
                    _credentialsArea.IsHidden = true;
                    UpdateParametersControls();
                }
            }

            if (_parametersArea != null)
            {
                // Subscribes so that changes to dependent parameters reach the view model through
                // OnParametersAreaParameterValueChanged.
                _parametersArea.DependencyParameterValueChanged += OnParametersAreaParameterValueChanged;
                _parametersArea.AcceptButtonCommand = _reportViewModel.Commands.AcceptParametersCommand;
                _parametersArea.CancelButtonCommand = new ReportViewerCommand<object>(() => HideParametersPanel());
                if (_reportViewModel.AllowParameters)
                {
                    // This copies _parameters, or an empty list if no parameter list has
                    // arrived yet.
                    _parameterValues = _parametersArea.FillParameterValues(
                        new List<ReportParameter>(_parameters ?? new List<ReportParameter>()));
                    _parametersArea.IsHidden = true;
                    UpdateParametersControls();
                }
            }
        }
        
        /// <summary>
        /// Override to supply the data sources the credentials area is filled with when the
        /// template is applied.
        /// </summary>
        protected virtual IEnumerable<ReportDataSource> GetCredentials()
        {
            return new List<ReportDataSource>();
        }

        /// <summary>
        /// Lets derived viewers refill the credentials area later. When NeedShowCredentialsPanel is
        /// true, the area is shown right away in place of the parameters area.
        /// </summary>
        protected void MakeCredentialsPanel(List<ReportDataSource> credentials)
        {
            dataSourceCredential = _credentialsArea.FillDataSourceCredentials(credentials);
            if (NeedShowCredentialsPanel)
            {
                _credentialsArea.Visibility = Visibility.Visible;
                _parametersArea.Visibility = Visibility.Collapsed;
                _credentialsArea.IsHidden = false;
                UpdateParametersControls();
            }
        }

        /// <summary>
        /// Fills the parameters area from a new list. If the view model asks for the panel, it then
        /// either shows the panel or renders without it.
        /// </summary>
        private void MakeParametersPanel(List<ReportParameter> parameters)
        {
            // The list goes through ReportParameterList.CreateFromList before the area is filled.
            parameters = ReportParameterList.CreateFromList(parameters);

            _parameterValues = _parametersArea.FillParameterValues(parameters);
            _parametersArea.UpdateAcceptButtonState();

            // With NeedShowParametersPanel false, nothing is shown or rendered here.
            if (NeedShowParametersPanel)
            {
                // Three cases. With no parameter controls, the report renders at once. With
                // controls that are all hidden, they are accepted as they are and then rendered.
                // With at least one visible control, the area opens for the user. Example: two
                // parameters that are both hidden go straight to AcceptParameters and
                // RenderCurrentReport.
                if ((_parametersArea.ContentPanel != null) && (_parametersArea.ContentPanel.Children.Count > 0))
                {
                    if (!HaveVisibleParameters(_parametersArea.ContentPanel.Children))
                    {
                        _reportViewModel.AcceptParameters(_parametersArea);
                        _reportViewModel.RenderCurrentReport();
                    }
                    else
                    {
                        _credentialsArea.Visibility = Visibility.Collapsed;
                        _parametersArea.Visibility = Visibility.Visible;
                        _parametersArea.IsHidden = false;
                        UpdateParametersControls();
                    }
                }
                else
                {
                    _reportViewModel.RenderCurrentReport();
                }
            }
        }

        /// <summary>
        /// Sets IsEnabled for the two show-panel commands from busy state, style key, view model
        /// permission, area contents and hidden state.
        /// </summary>
        private void UpdateParametersControls()
        {
            bool busy = IsWaiting;

            // Seven keys allow the panels; Waiting, Bookmark and the two export option styles do
            // not. For example: IsWaiting false, GridStyle, credentials allowed, one credential
            // control in a hidden area and a hidden parameters area together give an enabled
            // credentials command.
            bool isShowCredentialsAllowed = ReportViewerStyleKey == GridStyleName || ReportViewerStyleKey == FlipStyleName ||
                                ReportViewerStyleKey == ListStyleName ||
                                ReportViewerStyleKey == NoReportStyleName || ReportViewerStyleKey == ErrorStyleName ||
                                ReportViewerStyleKey == StaticStyleName || ReportViewerStyleKey == SemanticZoomStyleName;

            isShowCredentialsAllowed = (_reportViewModel.AllowCredentials) && isShowCredentialsAllowed;

            // Without a content panel, the children and hidden checks are skipped, and only style
            // and permission count.
            if (_credentialsArea != null && _credentialsArea.ContentPanel != null)
            {
                isShowCredentialsAllowed = (_credentialsArea.ContentPanel.Children.Count > 0) && _credentialsArea.IsHidden && isShowCredentialsAllowed;
            }

            ((ReportViewerCommand<object>)Commands.ShowCredentialsPanelCommand).IsEnabled =
                !busy && isShowCredentialsAllowed && (_parametersArea == null || _parametersArea.IsHidden);

            // The parameters command follows the same rule. Each command also requires the other
            // area to be hidden or absent, so only one area can be open at a time.
            bool isShowParametersAllowed = ReportViewerStyleKey == GridStyleName || ReportViewerStyleKey == FlipStyleName ||
                                ReportViewerStyleKey == ListStyleName ||
                                ReportViewerStyleKey == NoReportStyleName || ReportViewerStyleKey == ErrorStyleName ||
                                ReportViewerStyleKey == StaticStyleName || ReportViewerStyleKey == SemanticZoomStyleName;

            isShowParametersAllowed = (_reportViewModel.AllowParameters) && isShowParametersAllowed;

            if (_parametersArea != null && _parametersArea.ContentPanel != null)
            {
                isShowParametersAllowed = (_parametersArea.ContentPanel.Children.Count > 0) && _parametersArea.IsHidden && isShowParametersAllowed;
            }

            ((ReportViewerCommand<object>)Commands.ShowParamatersPanelCommand).IsEnabled =
                !busy && isShowParametersAllowed && (_credentialsArea == null || _credentialsArea.IsHidden);
        }

        /// <summary>
        /// Returns true at the first child whose Visibility is Visible. An empty collection, or one
        /// with only collapsed children, gives false.
        /// </summary>
        private bool HaveVisibleParameters(Windows.UI.Xaml.Controls.UIElementCollection uIElementCollection)
        {
            foreach (var item in uIElementCollection)
            {
                if (item.Visibility == Visibility.Visible)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Runs both command updates and is called after any change of style or panel state.
        /// </summary>
        private void UpdateControls()
        {
            UpdateParametersControls();
            UpdateNavigationControls();
        }

        /// <summary>
        /// Switching to PdfOptionsStyle or XlsxOptionsStyle marks export settings as viewed and
        /// hides the toolbars; any other style clears that mark and shows them. Styles are compared
        /// by reference with the current property values, and a null style changes nothing.
        /// </summary>
        private void UpdateViewForExport(Style style)
        {
            if (style == null)
            {
                return;
            }

            if (style == PdfOptionsStyle || style == XlsxOptionsStyle)
            {
                _reportViewModel.IsExportSettingsViewed = true;
                // When HideDefaultToolbars is true the panels are left alone, and the toolbar
                // grids follow that flag through their bindings.
                if (!HideDefaultToolbars)
                {
                    HideToolbars();
                }
            }
            else
            {
                _reportViewModel.IsExportSettingsViewed = false;
                if (!HideDefaultToolbars)
                {
                    ShowToolbars();
                }
            }
        }

        /// <summary>
        /// Restores each panel's visibility saved by HideToolbars and asks the view model to update
        /// its navigation commands. It expects all six panels to be present in the template.
        /// </summary>
        private void ShowToolbars()
        {
            _printPanel.Visibility = _printPanelVisibility;
            _parametersMenu.Visibility = _parametersMenuVisibility;
            _navigationPanel.Visibility = _navigationPanelVisibility;
            _exportPanel.Visibility = _exportPanelVisibility;
            _searchPanel.Visibility = _searchPanelVisibility;
            _viewModePanel.Visibility = _viewModePanelVisibility;
            _reportViewModel.UpdateNavigationCommands();
        }

        private void HideToolbars()
        {
            // The current visibilities are saved first, so ShowToolbars can bring back panels that
            // were collapsed on purpose. Calling HideToolbars twice in a row overwrites the saved
            // values with Collapsed.
            _printPanelVisibility = _printPanel.Visibility;
            _parametersMenuVisibility = _parametersMenu.Visibility;
            _navigationPanelVisibility = _navigationPanel.Visibility;
            _exportPanelVisibility = _exportPanel.Visibility;
            _searchPanelVisibility = _searchPanel.Visibility;
            _viewModePanelVisibility = _viewModePanel.Visibility;

            _printPanel.Visibility = Visibility.Collapsed;
            _parametersMenu.Visibility = Visibility.Collapsed;
            _navigationPanel.Visibility = Visibility.Collapsed;
            _exportPanel.Visibility = Visibility.Collapsed;
            _viewModePanel.Visibility = Visibility.Collapsed;
            _searchPanel.Visibility = Visibility.Collapsed;

        }

        /// <summary>
        /// The thumbnails command is enabled only in flip or semantic-zoom style, while not
        /// waiting, and with both areas hidden. Example: FlipStyle, not busy, with the parameters
        /// area open gives false; ListStyle gives false whatever the rest.
        /// </summary>
        private void UpdateNavigationControls()
        {
            bool isFlipOrSemanticZoomStyle = ReportViewerStyleKey == FlipStyleName || ReportViewerStyleKey == SemanticZoomStyleName;  
            bool busy = IsWaiting;

            bool isPanelHidden = (_parametersArea == null || _parametersArea.IsHidden) && (_credentialsArea == null || _credentialsArea.IsHidden);

            ((ReportViewerCommand<object>)Commands.ShowThumbnailsPanelCommand).IsEnabled =
                !isFlipOrSemanticZoomStyle || busy ? false : isPanelHidden;
        }

        /// <summary>
        /// Copies the three public visibility properties onto their panels. The export, print and
        /// view-mode panels are not touched here.
        /// </summary>
        private void UpdateMenuControlsVisibility()
        {
            // Panels that are not available yet (before the template is applied) are skipped.
            if (_parametersMenu != null)
                _parametersMenu.Visibility = ParametersMenuVisibility;
            if (_searchPanel != null)
                _searchPanel.Visibility = SearchPanelVisibility;
            if (_navigationPanel != null)
                _navigationPanel.Visibility = NavigationPanelVisibility;
        }

        /// <summary>
        /// In flip or semantic-zoom style, and only while not waiting, each pointer move shows the
        /// hand cursor when a hit element carries a non-empty string in ActionInfo.ValueProperty.
        /// For a TextBlock, its first inline with such a value counts. Otherwise the default cursor
        /// is shown.
        /// </summary>
        protected override void OnPointerMoved(PointerRoutedEventArgs e)
        {
            if (!IsWaiting)
            {
                if (ReportViewerStyleKey == FlipStyleName || ReportViewerStyleKey == SemanticZoomStyleName)
                {

                    Point point = e.GetCurrentPoint(this).Position;

                    // Hit-testing returns every element under the point inside this control, not
                    // only one, and the loop stops at the first link it finds.
                    IEnumerable<UIElement> hits = VisualTreeHelper.FindElementsInHostCoordinates(point, this);
                    bool isHandled = false;
                    foreach (UIElement t in hits)
                    {
                        var data = t.GetValue(ActionInfo.ValueProperty);

                        if (data == null)
                        {
                            // A TextBlock with no value of its own is searched inline by inline,
                            // and the first non-null value is taken.
                            if (t is TextBlock)
                            {
                                var inlines = ((TextBlock)t).Inlines;
                                for (int i = 0; i < inlines.Count; i++)
                                {
                                    data = inlines[i].GetValue(ActionInfo.ValueProperty);
                                    if (data != null) break;
                                }
                            }
                        }

                        // A value that is not a string counts as no link.
                        string url = data as string;
                        if (!string.IsNullOrEmpty(url))
                        {
                            isHandled = true;
                            break;
                        }
                    }

                    if (isHandled)
                    {
                        Window.Current.CoreWindow.PointerCursor = _handCursor;
                    }
                    else
                    {
                        Window.Current.CoreWindow.PointerCursor = _defaultCursor;
                    }

                }
            }

            // The base handler runs in every case.
            base.OnPointerMoved(e);
        }

        /// <summary>
        /// Taps are handled only in flip or semantic-zoom style. Unlike pointer moves, they are
        /// handled while waiting too.
        /// </summary>
        protected override void OnTapped(TappedRoutedEventArgs e)
        {
            if (ReportViewerStyleKey == FlipStyleName || ReportViewerStyleKey == SemanticZoomStyleName)
            {
                var point = e.GetPosition(this);

                IEnumerable<UIElement> hits = VisualTreeHelper.FindElementsInHostCoordinates(point, this);
                bool isHandled;
                foreach (UIElement t in hits)
                {
                    // Elements are tried in hit-test order until one reports the tap handled.
                    HandleElementTapped(t, out isHandled);
                    if (isHandled) break;
                }

            }
            base.OnTapped(e);
        }

        /// <summary>
        /// Reads the element's link value the same way OnPointerMoved does. The value goes first to
        /// user link processing and, if that does not take it, to system link processing. Only user
        /// processing marks the tap handled, so after system processing the caller moves on to the
        /// next element.
        /// </summary>
        private void HandleElementTapped(UIElement element, out bool handled)
        {
            handled = false;

            var data = element.GetValue(ActionInfo.ValueProperty);
            if (data == null)
            {
                if (element is TextBlock)
                {
                    var inlines = ((TextBlock)element).Inlines;
                    for (int i = 0; i < inlines.Count; i++)
                    {
                        data = inlines[i].GetValue(ActionInfo.ValueProperty);
                        if (data != null) break;
                    }
                }
            }

            bool processedHandler;
            // url is null whenever the value is missing or not a string, and it is still passed to
            // both processing calls.
            string url = data as string;

            if (_reportViewModel.PerformUserLinkProcessing(url, out processedHandler))
            {
                handled = true;
            }
            else
            {
                _reportViewModel.PerformSystemLinkProcessing(url, out processedHandler);
            }

            // When a handler ran, the cursor is reset to the default.
            if (processedHandler)
            {
                Window.Current.CoreWindow.PointerCursor = _defaultCursor;
            }
        }

        /// <summary>
        /// Form list of available export formats 
        /// </summary>
        public void InitializeAvailableExportList()
        {
            // A new dictionary replaces the old one, so each call undoes any visibility a caller
            // changed. Every ExportsEnum value except Null is marked Visible.
            _availableExportList = new Dictionary<ExportsEnum, Visibility>();
            foreach (var item in Enum.GetValues(typeof(ExportsEnum)))
            {
                if ((ExportsEnum)item != ExportsEnum.Null)
                {
                    _availableExportList[(ExportsEnum)item] = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Method to check if Export Format is supported
        /// </summary>
        public Dictionary<ExportsEnum, Visibility> AvailableExportList
        {
            // Returns the live dictionary. A caller can set an entry to Collapsed to keep that
            // format out of GetExportFormatsList.
            get
            {
                return _availableExportList;
            }
        }


        /// <summary>
        /// Raised from _reportViewModel_ExportListLoaded when the view model reports its export
        /// list loaded.
        /// </summary>
        public event EventHandler ExportFormatsListChanged;

        private void RaiseExportFormatsListChanged()
        {
            var handler = ExportFormatsListChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Builds the list of export choices, with standard filters first and custom ones after. A
        /// standard filter is kept only when it is not Null and its _availableExportList entry is
        /// Visible, which needs InitializeAvailableExportList to have run. Example:
        /// ExportsEnum.Html becomes FilterName HTML4.0 with logo key html.
        /// </summary>
        public List<ExportFilterExtended> GetExportFormatsList()
        {
            var filteredList =
                new List<ExportFilterExtended>();
            if (_reportViewModel.DocumentManager.ExportFilters != null)
                filteredList.AddRange(
                    _reportViewModel.DocumentManager.ExportFilters.Where(
                        f => (f != ExportsEnum.Null && _availableExportList.ContainsKey(f) && _availableExportList[f] == Visibility.Visible)).Select(
                            f => new ExportFilterExtended() { DisplayName = GetStandardExportFilterName(f), FilterName = ConvertExportEnumToString(f), LogoBitmap = null, LogoTemplate = GetStandardExportLogo(f.ToString().ToLower()) }));
            // Custom filters are not checked against _availableExportList. Each keeps its own name
            // as FilterName and its Picture as LogoBitmap.
            if (_reportViewModel.DocumentManager.CustomFilters != null)
                filteredList.AddRange(
                    _reportViewModel.DocumentManager.CustomFilters.Select(
                        f =>
                        new ExportFilterExtended()
                        {
                            DisplayName = GetStandardExportFilterName(f.ExportFilterName),
                            FilterName = f.ExportFilterName,
                            LogoBitmap = f.Picture,
                            LogoTemplate = GetStandardExportLogo(f.ToString())
                        }));

            return filteredList;
        }

        /// <summary>
        /// Returns null when ExportLogos is null. Otherwise the set is looked up by the filter's
        /// alias from GetFilterAlias.
        /// </summary>
        private ButtonTemplateSet GetStandardExportLogo(string filterName)
        {
            ButtonTemplateSet result = null;
            if (ExportLogos != null)
            {
                ExportLogos.TryGetValue(GetFilterAlias(filterName), out result);
            }

            return result;
        }

        /// <summary>
        /// Maps a lower-case filter name to its ExportLogos key: xlsx to openxmlexcel, excelxml and
        /// excel(xml) to xml, and rtf to word. Any other name, including upper-case ones, passes
        /// through unchanged.
        /// </summary>
        private string GetFilterAlias(string filterName)
        {
            switch (filterName)
            {
                case "xlsx":
                    return "openxmlexcel"; 
                case "excelxml":
                case "excel(xml)":
                    return "xml";
                case "rtf":
                    return "word";
                default:
                    break;
            }

            return filterName;
        }

        private string GetStandardExportFilterName(ExportsEnum export)
        {
            return LocalizationManager.GetStandardExportDisplayName(export);
        }

        private string GetStandardExportFilterName(string exportName)
        {
            return LocalizationManager.GetStandardExportDisplayName(exportName);
        }

        /// <summary>
        /// Gives the filter name used for exporting. Html, OpenXMLExcel and OpenXMLWord have fixed
        /// strings, so OpenXMLWord becomes wordopenxml; every other value keeps its enum name as
        /// written.
        /// </summary>
        private string ConvertExportEnumToString(ExportsEnum f)
        {
            switch(f)
            {
                case ExportsEnum.Html:
                    return "HTML4.0";
                case ExportsEnum.OpenXMLExcel:
                    return "excelopenxml";
                case ExportsEnum.OpenXMLWord:
                    return "wordopenxml";
                default:
                    return f.ToString();
            }
        }

        private byte[] GetStandardExportFilterPicture(ExportsEnum f)
        {
            return null;
        }

        void _reportViewModel_ExportListLoaded(object sender, EventArgs e)
        {
            RaiseExportFormatsListChanged();
        }

        /// <summary>
        /// Makes bound UI query TestCanExport and CanPrint again when the view model asks.
        /// </summary>
        void _reportViewModel_CommandsUpdateRequested(object sender, EventArgs e)
        {
            _exportCommand.RaiseCanExecuteChanged();
            _printCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Gets or sets.
        /// </summary>
        /// <value>Export mode.</value>
        public ExportMode ExportMode
        {
            get
            {
                return (ExportMode)GetValue(ExportModeProperty);
            }
            set
            {
                SetValue(ExportModeProperty, value);
            }
        }

        /// <summary>
        /// ProcessExportParameters subscribers get the first chance to supply options. If none
        /// marks the args handled and the format has an options dialog, the view model opens it and
        /// exports with the options it returns. Otherwise the export runs at once with the options
        /// in args, which may be null. Example: PDF opens the dialog, while csv, or a handled PDF,
        /// exports directly.
        /// </summary>
        internal void InternalExport(string exportFormat, ExportMode mode)
        {
            ProccessExportParametersEventArgs args = new ProccessExportParametersEventArgs(exportFormat);
            OnProcessExportParameters(args);
            if (!args.Handled && DialogIsSupported(exportFormat))
            {
                _reportViewModel.OpenOptionsDialog(options => DoExport(exportFormat, mode, options), exportFormat, args.ExportOptions);
            }
            else
            {
                DoExport(exportFormat, mode, args.ExportOptions);
            }
        }

        /// <summary>
        /// Exports document async
        /// </summary>
        /// <param name="exportFormat">Export format</param>
        public void Export(string exportFormat, ExportMode mode)
        {
            // UserSelected is refused up front. Any mode other than SaveToFile or Share reaches
            // DoExport and is rejected there, after a dialog if one was opened.
            if (mode == ExportMode.UserSelected)
                throw new ArgumentException("UserSelected mode is not supported from code", "mode");

            InternalExport(exportFormat, mode);
        }

        /// <summary>
        /// Exports document async
        /// </summary>
        /// <param name="exportFormat">Export format</param>
        /// <returns>Result of export performing.</returns>
        public async Task<ExportResult> ExportToStream(string exportFormat)
        {
            // Returns the raw export result with no dialog, toast or event. A failure stays in the
            // result and is not passed to HandleError here.
            return await _reportViewModel.DocumentManager.ExportToStream(exportFormat, null);
        }

        /// <summary>
        /// Exports document
        /// </summary>
        /// <param name="exportFormat">Export format</param>
        /// <param name="exportOptions">Export options</param>
        /// <returns>Result of export performing.</returns>
        public async Task<ExportResult> ExportToStream(string exportFormat, ExportOptions exportOptions)
        {       
            // Null options give a null options dictionary, as in the one-argument overload.
            return await _reportViewModel.DocumentManager.ExportToStream(exportFormat, exportOptions != null ? exportOptions.GetOptionsDictionary() : null);
        }

        /// <summary>
        /// The check ignores case: pdf and xlsx open the options dialog by default. Override it to
        /// add formats or to turn the dialog off.
        /// </summary>
        protected virtual bool DialogIsSupported(string exportFormat)
        {
            if (exportFormat.ToLower() == "pdf" || exportFormat.ToLower() == "xlsx")
                return true;

            return false;
        }

        /// <summary>
        /// Routes to the save picker or to the share UI by mode. Any other mode throws
        /// ArgumentException.
        /// </summary>
        private void DoExport(string exportFormat, ExportMode mode, ExportOptions exportOptions)
        {
            switch (mode)
            {
                case ExportMode.SaveToFile:
                    ExportToFile(exportFormat, exportOptions);
                    break;
                case ExportMode.Share:
                    ShareExport(exportFormat, exportOptions);
                    break;
                default:
                    throw new ArgumentException("Mode is not supported", "mode");
            }
        }

        /// <summary>
        /// Format and options stored by ShareExport for ShareContent, which runs later when the
        /// share UI asks for data.
        /// </summary>
        private ExportOptions _shareOptions;
        private string _shareFormat;

        /// <summary>
        /// Only stores what ShareContent needs and opens the share UI; the export itself runs when
        /// ShareContent is called with the data request. HasContentToBeShared becomes true here,
        /// and no member of this class sets it back.
        /// </summary>
        private void ShareExport(string exportFormat, ExportOptions options)
        {
            _shareOptions = options;
            _hasContentToBeShared = true;
            _shareFormat = exportFormat;
            DataTransferManager.ShowShareUI();

        }

        /// <summary>
        /// Subscribers receive the same args object, so a handler can set ExportOptions or Handled,
        /// and InternalExport reads them afterward.
        /// </summary>
        protected virtual void OnProcessExportParameters(ProccessExportParametersEventArgs args)
        {
            var handler = ProcessExportParameters;
            if (handler != null) handler(this, args);
        }


        /// <summary>
        /// As async void, this method is not awaited by its caller, and its failures cannot be
        /// caught there. The order is toast and ExportStarted, then the export, then toast removal
        /// and ExportEnded, so ExportEnded fires whether or not the export succeeded.
        /// </summary>
        private async void ExportToFile(string exportFormat, ExportOptions options)
        {
            object state;
            var toast = NotifyUserExportStarted(exportFormat, ExportMode.SaveToFile, true, out state);
            ExportResult exportData = await _reportViewModel.DocumentManager.ExportToStream(exportFormat, options != null ? options.GetOptionsDictionary() : null);
            NotifyUserExportEnded(toast, exportFormat, ExportMode.SaveToFile, state);

            // A failed export is reported, and the save picker is not shown.
            if (!exportData.IsSucceed)
            {
                _reportViewModel.DocumentManager.HandleError(exportData.Error);
                return;
            }

            FileSavePicker savePicker = new FileSavePicker();
            // The extension comes from the result's file name. A name without one falls back to
            // the format: FileName Report with format pdf gives .pdf, while Sales.xlsx keeps
            // .xlsx.
            var extension = Path.GetExtension(exportData.FileName);

            if (string.IsNullOrEmpty(extension))
            {
                extension = String.Format(".{0}", exportFormat);
            }

            // The format string labels the only file type offered, and the settings identifier
            // gives this picker its own remembered state.
            savePicker.FileTypeChoices.Add(exportFormat, new List<string> { extension });
            savePicker.DefaultFileExtension = extension;
            savePicker.SuggestedFileName = exportData.FileName;
            savePicker.SettingsIdentifier = "reportViewerSaveFilePicker";
            var file = await savePicker.PickSaveFileAsync();

            // A cancelled picker returns null, and nothing is written.
            if (file != null)
            {
                // The whole Data buffer is written and the stream disposed before the file can be
                // launched.
                var stream = await file.OpenStreamForWriteAsync();
                await stream.WriteAsync(exportData.Data, 0, exportData.Data.Length);
                stream.Dispose();

                // OpenAfter launches the saved file, and the launch is not awaited.
                if (options != null && options.OpenAfter)
                    Launcher.LaunchFileAsync(file);
            }
        }

        /// <summary>
        /// ExportStarted handlers may change ShowToastNotification and State. The toast is shown
        /// only if the flag is still true afterward, and the state is handed back for
        /// NotifyUserExportEnded to pass into ExportEnded.
        /// </summary>
        private ToastNotification NotifyUserExportStarted(string format, ExportMode mode, bool showToast, out object state)
        {
            var args = new ExportStartedEventArgs(format, GetExportFilterName(format), showToast, mode);

            OnExportStarted(args);
            state = args.State;
            return args.ShowToastNotification ?
                NotificationUtils.Notify(LocalizationManager.GetLocalizedString("Export.ExportProcessingNotification", "Export started. Please, wait...")) :
                                    null;
        }

        /// <summary>
        /// Returns the format unchanged; it fills the filter-name argument of both export event
        /// args.
        /// </summary>
        private string GetExportFilterName(string format)
        {
            return format;
        }

        private void NotifyUserExportEnded(ToastNotification toast, string format, ExportMode mode, object state)
        {
            // Called even when no toast was shown, in which case toast is null.
            NotificationUtils.Hide(toast);
            OnExportEnded(new ExportEndedEventArgs(format, GetExportFilterName(format), mode, state));
        }

        /// <summary>
        /// Puts rendered report to the DataRequest to be shared. Intended to be called by another platform components.
        /// Do not forget to create DataRequestDeferral to defer data transferring.
        /// </summary>
        /// <param name="request">Data request.</param>
        public async void ShareContent(DataRequest request)
        {
            // The deferral keeps the data request open across the awaits below. The finally block
            // completes it on success, on failure and on early return.
            var deferral = request.GetDeferral();
            try
            {
                request.Data.Properties.Title = LocalizationManager.GetLocalizedString("Export.ExportingReport", "Exporting report");
                request.Data.Properties.Description = LocalizationManager.GetLocalizedString("Export.ShareReportDescription", "Exporting report to the specified format");

                object state;
                // Share passes false, so a toast appears only if an ExportStarted handler turns
                // ShowToastNotification on.
                var toast = NotifyUserExportStarted(_shareFormat, ExportMode.Share, false, out state);

                ExportResult exportData = await _reportViewModel.DocumentManager.ExportToStream(_shareFormat, _shareOptions != null ? _shareOptions.GetOptionsDictionary() : null);

                NotifyUserExportEnded(toast, _shareFormat, ExportMode.Share, state);

                // On failure, the error goes to HandleError and the request is completed with no
                // storage items.
                if (!exportData.IsSucceed)
                {
                    _reportViewModel.DocumentManager.HandleError(exportData.Error);
                    return;
                }

                // A streamed file writes exportData.Data only when a reader opens it, so this
                // closure keeps the byte array referenced until then.
                StorageFile file =
                await StorageFile.CreateStreamedFileAsync(exportData.FileName,
                    async stream =>
                    {
                        await stream.WriteAsync(exportData.Data.AsBuffer());
                        await stream.FlushAsync();
                        stream.Dispose();
                    }, null);

                var list = new List<IStorageItem>();
                list.Add(file);
                request.Data.SetStorageItems(list);

                // As with saving, OpenAfter launches the file without awaiting it.
                if (_shareOptions != null && _shareOptions.OpenAfter)
                    Launcher.LaunchFileAsync(file);

            }
            finally
            {
                deferral.Complete();
            }
        }

        /// <summary>
        /// Gets or sets export logos.
        /// </summary>
        public ExportControlsSet ExportLogos
        {
            // The default ExportControlsSet comes from the property metadata, so one instance is
            // shared by every viewer that has not set its own. A change to that instance affects
            // all of them.
            get
            {
                return (ExportControlsSet)GetValue(ExportLogosProperty);
            }
            set
            {
                SetValue(ExportLogosProperty, value);
            }
        }

        /// <summary>
        /// Renders the report.
        /// </summary>
        public void RenderReport()
        {
            // Both overloads go through RenderReportCommand. This one passes null; the other
            // passes a RenderOptions that carries only the history option.
            Commands.RenderReportCommand.Execute(null);
        }

        /// <summary>
        /// Renders the report with the specified history option.
        /// </summary>
        /// <param name="historyOption">History option.</param>
        public void RenderReport(HistoryOptions historyOption)
        {
            Commands.RenderReportCommand.Execute(new RenderOptions { History = historyOption });
        }

        /// <summary>
        /// Оccurs when the report export is started.
        /// </summary>
        public event EventHandler<ExportStartedEventArgs> ExportStarted;

        /// <summary>
        /// Occurs on export start to process custom export parameters.
        /// </summary>
        public event EventHandler<ProccessExportParametersEventArgs> ProcessExportParameters;

        /// <summary>
        /// As with the other On methods, an override that does not call base stops subscribers from
        /// receiving the event.
        /// </summary>
        protected virtual void OnExportStarted(ExportStartedEventArgs args)
        {
            var handler = ExportStarted;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Occurs when the report export is ended.
        /// </summary>
        public event EventHandler<ExportEndedEventArgs> ExportEnded;

        protected virtual void OnExportEnded(ExportEndedEventArgs args)
        {
            var handler = ExportEnded;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Occurs when a new page is loaded in report.
        /// </summary>
        public event EventHandler<Managing.PageLoadedEventArgs> PageLoaded;

        protected virtual void OnPageLoaded(Managing.PageLoadedEventArgs args)
        {
            var handler = PageLoaded;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Occurs when a document is loaded in report.
        /// </summary>
        public event EventHandler<Managing.DocumentLoadedEventArgs> DocumentLoaded;

        /// <summary>
        /// Raises <see cref="DocumentLoaded"/> event.
        /// </summary>
        protected virtual void OnDocumentLoaded(Managing.DocumentLoadedEventArgs args)
        {
            var handler = DocumentLoaded;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Occurs when an error is subject to command execution failure or rendering error. 
        /// </summary>
        public event EventHandler<ErrorHandledEventArgs> HandlingError;

        /// <summary>
        /// Raises <see cref="HandlingError"/> event.
        /// </summary>
        protected virtual void OnHandlingError(ErrorHandledEventArgs args)
        {
            var handler = HandlingError;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Occurs when a report parameters has received.
        /// </summary>
        public event EventHandler<ParametersListReceivedEventArgs> ParametersListReceived;

        /// <summary>
        /// Occurs when a report parameters has been filled.
        /// </summary>
        public event EventHandler<ParametersFilledEventArgs> ParametersFilled;

        /// <summary>
        /// Raises <see cref="ParametersListReceived"/> event.
        /// </summary>
        protected virtual void OnParametersListReceived(ParametersListReceivedEventArgs args)
        {
            var handler = ParametersListReceived;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Raises <see cref="ParametersFilled"/> event.
        /// </summary>
        protected virtual void OnParametersFilled(ParametersFilledEventArgs args)
        {
            var handler = ParametersFilled;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Set by ShareExport and read through HasContentToBeShared.
        /// </summary>
        bool _hasContentToBeShared;
        /// <summary>
        /// Determins whether ReportViewer or report supports share functionality
        /// </summary>
        public bool HasContentToBeShared
        {
            get
            {
                return _hasContentToBeShared;
            }
        }

        /// <summary>
        /// False when there is no document manager or no document, or while IsWaiting is true.
        /// </summary>
        private bool CanPrint()
        {
            var hasDocument = _reportViewModel.DocumentManager != null && _reportViewModel.DocumentManager.Document != null;
            return hasDocument && !IsWaiting;
        }

        /// <summary>
        /// Print rendered report document to default printer.
        /// </summary>
        public async void Print()
        {

            // OnPrintStarted subscribes to PrintHelper's progress and completion events before
            // printing begins, and OnPrintEnded removes them.
            OnPrintStarted(EventArgs.Empty);
            // The print panel stays disabled and shows its progress bar until the await below
            // returns.
            ShowPrintProgress(true);

            var toastDissmised = false;

            ToastNotification toast = null;
            // A toast is shown only when PrintHelper.IsDocumentCashed is false. The user
            // dismissing it is recorded, so the code does not hide a toast that is already gone.
            if (!PrintHelper.IsDocumentCashed)
            {
            toast =
                NotificationUtils.Notify(
                    LocalizationManager.GetLocalizedString("Print.PrintProcessingNotification",
                                                           "Print started. Please, wait."), 5);
            
            toast.Dismissed += (sender, args) => { toastDissmised = true; };
            }

            // PrintHelper.Print receives the document manager. Because Print is async void,
            // callers do not wait for printing to finish.
            await PrintHelper.Print(_reportViewModel.DocumentManager);

            ShowPrintProgress(false);
            // IsDocumentCashed is read again after printing, so this condition uses its value at
            // the end of the print, not at the start.
            if (!PrintHelper.IsDocumentCashed && !toastDissmised)
            {
                NotificationUtils.Hide(toast);
            }
        }

        /// <summary>
        /// The panel is disabled with the progress bar visible while printing, and re-enabled with
        /// the bar hidden afterward.
        /// </summary>
        private void ShowPrintProgress(bool visibility)
        {
            if (visibility)
            {
                _printPanel.ProgressBarVisibility = true;
                _printPanel.IsEnabled = false;
            }
            else
            {
                _printPanel.IsEnabled = true;
                _printPanel.ProgressBarVisibility = false;
            }
        }

        void PrintHelper_PrintProgressChanged(object sender, PrintStatusEventArgs e)
        {
            // Passes PrintHelper's progress on to the print panel.
            _printPanel.UpdateProgressStatus(e.Progress);
        }

        /// <summary>
        /// Occurs when a print job is started.
        /// </summary>
        public event EventHandler<EventArgs> PrintStarted;
        /// <summary>
        /// Occurs when a print job is ended.
        /// </summary>
        public event EventHandler<PrintTaskCompletedEventArgs> PrintEnded;
        /// <summary>
        /// Raises PrintStarted event.
        /// </summary>
        /// <param name="args">Event args.</param>
        protected virtual void OnPrintStarted(EventArgs args)
        {
            // These subscriptions last until OnPrintEnded removes them. An override here that
            // skips base leaves them unattached, and one of OnPrintEnded that skips base leaves
            // them attached.
            PrintHelper.PrintProgressChanged += PrintHelper_PrintProgressChanged;
            PrintHelper.PrintTaskCompleted += PrintHelper_PrintTaskCompleted;
            var handler = PrintStarted;
            if (handler != null) handler(this, args);
        }

        protected void PrintHelper_PrintTaskCompleted(object sender, PrintTaskCompletedEventArgs e)
        {
            // Completion goes through OnPrintEnded, which unsubscribes before raising PrintEnded.
            OnPrintEnded(e);
        }

        /// <summary>
        /// Raises PrintEnded event.
        /// </summary>
        /// <param name="args">Event args.</param>
        protected virtual void OnPrintEnded(PrintTaskCompletedEventArgs args)
        {
            PrintHelper.PrintProgressChanged -= PrintHelper_PrintProgressChanged;
            PrintHelper.PrintTaskCompleted -= PrintHelper_PrintTaskCompleted;
            var handler = PrintEnded;
            if (handler != null) handler(this, args);
        }


        /// <summary>
        /// Gets or sets "Grid" style
        /// </summary>
        public Style GridStyle
        {
            // Style used when ReportViewerStyleKey is GridStyle. GetStyle returns it, and
            // UpdateView applies it to the items control.
            get { return (Style)GetValue(GridStyleProperty); }
            set { SetValue(GridStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets "Flip" style
        /// </summary>
        public Style FlipStyle
        {
            get { return (Style)GetValue(FlipStyleProperty); }
            set { SetValue(FlipStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets "Excel" export style
        /// </summary>
        public Style XlsxOptionsStyle
        {
            // UpdateViewForExport compares the applied style with this one by reference to detect
            // the export options view.
            get { return (Style)GetValue(XlsxOptionsStyleProperty); }
            set { SetValue(XlsxOptionsStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets "Pdf" export style
        /// </summary>
        public Style PdfOptionsStyle
        {
            // Like XlsxOptionsStyle, this style hides the toolbars when applied, unless
            // HideDefaultToolbars is set.
            get { return (Style)GetValue(PdfOptionsStyleProperty); }
            set { SetValue(PdfOptionsStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets "Static" style
        /// </summary>
        public Style StaticStyle
        {
            get { return (Style)GetValue(StaticStyleProperty); }
            set { SetValue(StaticStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets "Error" style
        /// </summary>
        public Style ErrorStyle
        {
            get { return (Style)GetValue(ErrorStyleProperty); }
            set { SetValue(ErrorStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets "NoReport" style
        /// </summary>
        public Style NoReportStyle
        {
            get { return (Style)GetValue(NoReportStyleProperty); }
            set { SetValue(NoReportStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets "Waiting" style
        /// </summary>
        public Style WaitingStyle
        {
            // The waiting style can be resolved by GetStyle, but under its key the parameter and
            // credentials commands stay disabled.
            get { return (Style)GetValue(WaitingStyleProperty); }
            set { SetValue(WaitingStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets "List" style
        /// </summary>
        public Style ListStyle
        {
            get { return (Style)GetValue(ListStyleProperty); }
            set { SetValue(ListStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets "Bookmark" style
        /// </summary>
        public Style BookmarkStyle
        {
            get { return (Style)GetValue(BookmarkStyleProperty); }
            set { SetValue(BookmarkStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets "SemanticZoom" style
        /// </summary>
        public Style SemanticZoomStyle
        {
            get { return (Style)GetValue(SemanticZoomStyleProperty); }
            set { SetValue(SemanticZoomStyleProperty, value); }
        }

        /// <summary>
        /// Gets style object by style key value
        /// </summary>
        /// <param name="style">Style key value</param>
        /// <returns></returns>
        public Style GetStyle(string style)
        {
            // Maps each of the eleven key names to its Style property. An unknown key throws,
            // while a known key whose style is unset returns null.
            switch (style)
            {
                case GridStyleName:
                    return GridStyle;
                case FlipStyleName:
                    return FlipStyle;
                case XlsxOptionsStyleName:
                    return XlsxOptionsStyle;
                case PdfOptionsStyleName:
                    return PdfOptionsStyle;
                case StaticStyleName:
                    return StaticStyle;
                case ErrorStyleName:
                    return ErrorStyle;
                case NoReportStyleName:
                    return NoReportStyle;
                case WaitingStyleName:
                    return WaitingStyle;
                case ListStyleName:
                    return ListStyle;
                case BookmarkStyleName:
                    return BookmarkStyle;
                case SemanticZoomStyleName:
                    return SemanticZoomStyle;
                default:
                    throw new ArgumentException("Unknown style");
            }
        }

        private object ReadUserParameter(string name)
        {
            return GetUserParameterValue(name);
        }

        private void WriteUserParameter(string name, object value)
        {
            SetUserParameterValue(name, value);
        }
    }
}
