/*
 * Shows a dialog for xlsx export settings: page range, image resolution and quality, how the
 * output is split into sheets, page delimiters and data-only export. The constructor fills the
 * resolution list and binds the dialog's style and captions to the ReportViewer. On OK with a
 * valid page range, OKButton_Click writes every setting into the viewer's
 * ExcelOpenXMLExportOptions, creating that object if it is missing. SetExportOptions then builds
 * the ExportOptions query string from that object and the check boxes, so it depends on the object
 * already being filled. Unlike the CSV dialog, nothing is read back from the saved options when
 * the dialog opens. Closing the dialog sets the main window's IsEnabled to true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using GarteTo.Reporting.Silverlight.Client.Utils;
using System.Windows.Data;

namespace GarteTo.Reporting.Silverlight.Client.Export
{
    /// <summary>
    /// Диалог, в котором пользователь может задать параметры Excel-экспорта
    /// </summary>
    public partial class ExcelOpenXMLOptionsDialog : ChildWindow
    {
        #region Properties

        /// <summary>
        /// ExportOptions holds the result string after a successful OK. The other properties hold
        /// caption texts that Localize fills through localization bindings.
        /// </summary>
        public static readonly DependencyProperty ExportOptionsProperty = DependencyProperty.Register("ExportOptions", typeof(string), typeof(ExcelOpenXMLOptionsDialog), null);
        public static readonly DependencyProperty OkProperty = DependencyProperty.Register("Ok", typeof(string), typeof(ExcelOpenXMLOptionsDialog), null);
        public static readonly DependencyProperty CancelProperty = DependencyProperty.Register("Cancel", typeof(string), typeof(ExcelOpenXMLOptionsDialog), null);
        public static readonly DependencyProperty OnOnePageProperty = DependencyProperty.Register("OnOneSheet", typeof(string), typeof(ExcelOpenXMLOptionsDialog), null);
        public static readonly DependencyProperty ExportWithoutPageDelimitersProperty = DependencyProperty.Register("ExportWithoutPageDelimiters", typeof(string), typeof(ExcelOpenXMLOptionsDialog), null);
        public static readonly DependencyProperty ExportAsDataProperty = DependencyProperty.Register("ExportAsData", typeof(string), typeof(ExcelOpenXMLOptionsDialog), null);
        public static readonly DependencyProperty PictureQualityProperty = DependencyProperty.Register("PictureQuality", typeof(string), typeof(ExcelOpenXMLOptionsDialog), null);
        public static readonly DependencyProperty CustomResolutionProperty = DependencyProperty.Register("CustomResolution", typeof(string), typeof(ExcelOpenXMLOptionsDialog), null);
        public static readonly DependencyProperty ImageSettingsProperty = DependencyProperty.Register("ImageSettings", typeof(string), typeof(ExcelOpenXMLOptionsDialog), null);
        public static readonly DependencyProperty PageRenderProperty = DependencyProperty.Register("PageRender", typeof(string), typeof(ExcelOpenXMLOptionsDialog), null);

        public static readonly DependencyProperty SheetSettingsProperty = DependencyProperty.Register("SheetSettings", typeof(string), typeof(ExcelOpenXMLOptionsDialog), null);
        public static readonly DependencyProperty SplitSheetsByGroupProperty = DependencyProperty.Register("SplitSheetsByGroup", typeof(string), typeof(ExcelOpenXMLOptionsDialog), null);
        public static readonly DependencyProperty SplitSheetsByPagesProperty = DependencyProperty.Register("SplitSheetsByPages", typeof(string), typeof(ExcelOpenXMLOptionsDialog), null);

        public string ExportOptions { get { return (string)GetValue( ExportOptionsProperty ); } set { SetValue( ExportOptionsProperty, value ); } }
        /// <summary>
        /// Текст кнопки "OK"
        /// </summary>
        public string Ok { get { return (string)GetValue( OkProperty ); } set { SetValue( OkProperty, value ); } }
        /// <summary>
        /// Текст кнопки "Отмена"
        /// </summary>
        public string Cancel { get { return (string)GetValue( CancelProperty ); } set { SetValue( CancelProperty, value ); } }
        /// <summary>
        /// Текст радиокнопки "На одном листе"
        /// </summary>
        public string OnOneSheet { get { return (string)GetValue( OnOnePageProperty ); } set { SetValue( OnOnePageProperty, value ); } }
        /// <summary>
        /// Текст чекбокса "Экспортировать без разделителей страниц"
        /// </summary>
        public string ExportWithoutPageDelimiters { get { return (string)GetValue( ExportWithoutPageDelimitersProperty ); } set { SetValue( ExportWithoutPageDelimitersProperty, value ); } }
        /// <summary>
        /// Текст чекбокса "Экспортировать как данные"
        /// </summary>
        public string ExportAsData { get { return (string)GetValue( ExportAsDataProperty ); } set { SetValue( ExportAsDataProperty, value ); } }
        /// <summary>
        /// Текст метки "Качество изображений"
        /// </summary>
        public string PictureQuality { get { return (string)GetValue( PictureQualityProperty ); } set { SetValue( PictureQualityProperty, value ); } }
        /// <summary>
        /// Текст метки "Пользовательское разрешение"
        /// </summary>
        public string CustomResolution { get { return (string)GetValue( CustomResolutionProperty ); } set { SetValue( CustomResolutionProperty, value ); } }
        /// <summary>
        /// Текст заголовка группы опций "Настройки изображений"
        /// </summary>
        public string ImageSettings { get { return (string)GetValue( ImageSettingsProperty ); } set { SetValue( ImageSettingsProperty, value ); } }
        /// <summary>
        /// Текст заголовка группы опций "Рендеринг страницы"
        /// </summary>
        public string PageRender { get { return (string)GetValue( PageRenderProperty ); } set { SetValue( PageRenderProperty, value ); } }

        public string SheetSettings { get { return (string)GetValue( SheetSettingsProperty ); } set { SetValue( SheetSettingsProperty, value ); } }
        public string SplitSheetsByGroup { get { return (string)GetValue( SplitSheetsByGroupProperty ); } set { SetValue( SplitSheetsByGroupProperty, value ); } }
        public string SplitSheetsByPages { get { return (string)GetValue( SplitSheetsByPagesProperty ); } set { SetValue( SplitSheetsByPagesProperty, value ); } }
        #endregion

        #region Fields

        /// <summary>
        /// The viewer that supplies the style and localization, and that owns the
        /// ExcelOpenXMLExportOptions object this dialog fills.
        /// </summary>
        ReportViewer _reportViewer;
        #endregion

        #region Methods

        /// <summary>
        /// Maps the sheet-split controls to the splitSettings number: groups checked gives 2,
        /// otherwise pages checked gives 1, otherwise 0. Groups are tested first, so they win if
        /// both are checked. The number is computed from the controls directly, not from the
        /// SheetSplittingOptions value that OKButton_Click stores.
        /// </summary>
        private int GetExportOptionsFlagValue()
        {
            if( _splitByGroups.IsChecked == true && _splitByGroups.IsChecked == true )
                return 2;
            if( _splitByPages.IsChecked == true )
                return 1;

            return 0;
        }


        /// <summary>
        /// Expects ExcelOpenXMLExportOptions to be non-null and already filled, so it is called
        /// only from OKButton_Click after the assignments. Resolution is parsed again and
        /// overwritten only when parsing succeeds.
        /// </summary>
        private void SetExportOptions()
        {
            int resolution = 0;
            if( int.TryParse( _resolutionList.SelectedValue.ToString(), out resolution ) )
                _reportViewer.ExcelOpenXMLExportOptions.Resolution = resolution;

            // Example: pages 1-3, 120 dpi, slider at 7.5, split by pages and only the delimiter
            // box checked give
            // "pagesRange=1-3&resolution=120&pictureQuality=75&splitSettings=1&exportWithoutPageDelimiters=1&exportAsData=0".
            // Both check boxes become 1 only when IsChecked is true, and 0 when it is false or
            // null.
            this.ExportOptions = String.Format( "pagesRange={0}&resolution={1}&pictureQuality={2}&splitSettings={3}&exportWithoutPageDelimiters={4}&exportAsData={5}", 
                _reportViewer.ExcelOpenXMLExportOptions.PagesRange,
                _reportViewer.ExcelOpenXMLExportOptions.Resolution,
                _reportViewer.ExcelOpenXMLExportOptions.PictureQuality,
                GetExportOptionsFlagValue(),
                _exportWithoutPageDelimiters.IsChecked == true ? 1 : 0,
                _exportAsData.IsChecked == true ? 1 : 0 );
        }
        #endregion

        #region ctor

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="reportViewer">Контрол, в котором показывается отчет</param>
        public ExcelOpenXMLOptionsDialog( ReportViewer reportViewer )
        {
            _reportViewer = reportViewer;
            // Must run before _pagesRangeControl and the other named controls are used, because
            // the fields are assigned here.
            InitializeComponent();
            _pagesRangeControl.SetReportViewer( _reportViewer );

            // Binds the dialog's Style to the viewer's XlsxOptionsDialogStyle property, so the
            // viewer decides how the dialog looks.
            var binding = new Binding( "XlsxOptionsDialogStyle" );
            binding.Source = reportViewer;
            SetBinding( StyleProperty, binding );


            // Resolution choices in ascending order. OKButton_Click and SetExportOptions read the
            // chosen item back by parsing SelectedValue.ToString() as an int.
            _resolutionList.Items.Add( new ImageResolutionValue( 96 ) );
            _resolutionList.Items.Add( new ImageResolutionValue( 120 ) );
            _resolutionList.Items.Add( new ImageResolutionValue( 150 ) );
            _resolutionList.Items.Add( new ImageResolutionValue( 200 ) );
            _resolutionList.Items.Add( new ImageResolutionValue( 300 ) );
            _resolutionList.Items.Add( new ImageResolutionValue( 600 ) );

            // Index 1 preselects the second item, 120, as the default resolution.
            _resolutionList.SelectedIndex = 1;
            
            // Runs last, because it sets the contents of controls created by InitializeComponent.
            Localize();
        }
        #endregion

        /// <summary>
        /// Sets up a localization binding for each caption property and the window title. It then
        /// copies the current values into the check boxes, radio buttons and group headers once, so
        /// later changes to the properties do not reach those controls.
        /// </summary>
        private void Localize()
        {
            _reportViewer.ViewManager.LocalizationManager.SetBinding( this, CancelProperty, "XlsxOptionsDialogCancel" );
            _reportViewer.ViewManager.LocalizationManager.SetBinding( this, OkProperty, "XlsxOptionsDialogOK" );
            _reportViewer.ViewManager.LocalizationManager.SetBinding( this, OnOnePageProperty, "XlsxOptionsDialogOnOnePage" );
            _reportViewer.ViewManager.LocalizationManager.SetBinding( this, ExportWithoutPageDelimitersProperty, "XlsxOptionsDialogExportWithoutPageDelimiters" );
            _reportViewer.ViewManager.LocalizationManager.SetBinding(this, ExportAsDataProperty, "XlsxOptionsDialogExportAsData");
            _reportViewer.ViewManager.LocalizationManager.SetBinding( this, PictureQualityProperty, "XlsxOptionsDialogPictureQuality" );
            _reportViewer.ViewManager.LocalizationManager.SetBinding( this, CustomResolutionProperty, "XlsxOptionsDialogCustomResolution" );
            _reportViewer.ViewManager.LocalizationManager.SetBinding( this, ImageSettingsProperty, "XlsxOptionsDialogImageSettings" );
            _reportViewer.ViewManager.LocalizationManager.SetBinding( this, PageRenderProperty, "XlsxOptionsDialogPageRender" );
            _reportViewer.ViewManager.LocalizationManager.SetBinding(this, TitleProperty, "XlsxOptionsDialogTitle");

            _reportViewer.ViewManager.LocalizationManager.SetBinding( this, SheetSettingsProperty, "XlsxOptionsDialogSheetSettings" );
            _reportViewer.ViewManager.LocalizationManager.SetBinding( this, SplitSheetsByGroupProperty, "XlsxOptionsDialogSplitSheetsByGroup" );
            _reportViewer.ViewManager.LocalizationManager.SetBinding( this, SplitSheetsByPagesProperty, "XlsxOptionsDialogSplitSheetsByPages" );

            OKButton.Content = Ok;
            CancelButton.Content = Cancel;
            _exportWithoutPageDelimiters.Content = ExportWithoutPageDelimiters;
            _exportAsData.Content = ExportAsData;
            _pictureQuality.Content = PictureQuality;
            _customResolution.Content = CustomResolution;
            _imageSettings.Header = ImageSettings;
            _pageRender.Header = PageRender;

            _splitByGroups.Content = SplitSheetsByGroup;
            _splitByPages.Content = SplitSheetsByPages;
            _splitNone.Content = OnOneSheet;

            _sheetSplitting.Header = SheetSettings;
        }
        #region Events

        private void OKButton_Click( object sender, RoutedEventArgs e )
        {
            // Does nothing and leaves the dialog open when the page range is invalid. Otherwise it
            // stores the options on the viewer, so they persist beyond this dialog instance.
            if( _pagesRangeControl.IsValid )
            {
                // Created on demand, so SetExportOptions below can dereference the object.
                if( _reportViewer.ExcelOpenXMLExportOptions == null )
                    _reportViewer.ExcelOpenXMLExportOptions = new ExcelOpenXMLExportOptions();

                // Same precedence as GetExportOptionsFlagValue: groups, then pages, then no
                // splitting.
                if( _splitByGroups.IsChecked == true )
                    _reportViewer.ExcelOpenXMLExportOptions.SheetSplittingOptions = SheetSplittingOptions.PerGroups;
                else
                    if( _splitByPages.IsChecked == true )
                        _reportViewer.ExcelOpenXMLExportOptions.SheetSplittingOptions = SheetSplittingOptions.PerPages;
                    else
                        _reportViewer.ExcelOpenXMLExportOptions.SheetSplittingOptions = SheetSplittingOptions.None;

                // IsChecked is a nullable bool, so the null state counts as false.
                _reportViewer.ExcelOpenXMLExportOptions.ExportWithoutPageDelimiter = _exportWithoutPageDelimiters.IsChecked.HasValue && _exportWithoutPageDelimiters.IsChecked.Value;
                _reportViewer.ExcelOpenXMLExportOptions.ExportAsData = _exportAsData.IsChecked.HasValue && _exportAsData.IsChecked.Value;
                int value = 0;
                // A value that cannot be parsed stores 0 as the resolution.
                _reportViewer.ExcelOpenXMLExportOptions.Resolution = int.TryParse( _resolutionList.SelectedValue.ToString(), out value ) ? value : 0;
                // The slider value is scaled by 10 and truncated. For example, 7.5 becomes 75 and
                // 7.59 also becomes 75.
                _reportViewer.ExcelOpenXMLExportOptions.PictureQuality = (int)( _qualitySlider.Value * 10 );
                _reportViewer.ExcelOpenXMLExportOptions.PagesRange = _pagesRangeControl.PageRange;
                // Must follow the assignments above, because it reads PagesRange, Resolution and
                // PictureQuality from the options object.
                SetExportOptions();
                // Setting DialogResult closes the ChildWindow. The caller reads ExportOptions
                // afterwards.
                DialogResult = true;

            }
        }

        private void CancelButton_Click( object sender, RoutedEventArgs e )
        {
            DialogResult = false;
        }

        /// <summary>
        /// Runs on every close, whether by OK, Cancel or otherwise, and sets the main window's
        /// IsEnabled to true.
        /// </summary>
        protected override void OnClosed( EventArgs e )
        {
            base.OnClosed( e );
            Application.Current.MainWindow.SetValue( Control.IsEnabledProperty, true );
        }
        #endregion
    }
}
