/*
 * Shows a child window where the user picks Excel Open XML export settings for a report viewer:
 * page range, image resolution, picture quality and two layout flags. The constructor connects the
 * page-range control and the dialog style to the viewer, fills the resolution list and binds the
 * localized captions. On OK with a valid page range, the choices are stored on the viewer's
 * ExcelOpenXMLExportOtion object, which is created if absent. The same choices are also formatted
 * into the ExportOptions query string, and the dialog closes with a true result. Cancel closes
 * with false, and closing by either path re-enables the application's main window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GarteTo.Reporting.Silverlight.Client.Export
{
    public partial class ExcelOpenXMLOtionsDialog : ChildWindow
    {
        /// <summary>
        /// Holds the query-style option string, which is filled only when OK is pressed with a
        /// valid page range; until then it stays unset.
        /// </summary>
        public static readonly DependencyProperty ExportOptionsProperty =
            DependencyProperty.Register("ExportOptions", typeof(string), typeof(ExcelOpenXMLOtionsDialog), null);
        public string ExportOptions
        {
            get
            {
                return (string)GetValue(ExportOptionsProperty);
            }
            set
            {
                SetValue(ExportOptionsProperty, value);
            }
        }

        /// <summary>
        /// This and the following string properties hold localized captions. Localize binds each
        /// one to a localization key and then copies its value into a control.
        /// </summary>
        public static readonly DependencyProperty OkProperty =
            DependencyProperty.Register("Ok", typeof(string), typeof(ExcelOpenXMLOtionsDialog), null);
        public string Ok
        {
            get
            {
                return (string)GetValue(OkProperty);
            }
            set
            {
                SetValue(OkProperty, value);
            }
        }

        public static readonly DependencyProperty CancelProperty =
            DependencyProperty.Register("Cancel", typeof(string), typeof(ExcelOpenXMLOtionsDialog), null);
        public string Cancel
        {
            get
            {
                return (string)GetValue(CancelProperty);
            }
            set
            {
                SetValue(CancelProperty, value);
            }
        }

        public static readonly DependencyProperty OnOnePageProperty =
            DependencyProperty.Register("OnOneSheet", typeof(string), typeof(ExcelOpenXMLOtionsDialog), null);
        public string OnOneSheet
        {
            get
            {
                return (string)GetValue(OnOnePageProperty);
            }
            set
            {
                SetValue(OnOnePageProperty, value);
            }
        }

        public static readonly DependencyProperty ExportWithoutPageDelimitersProperty =
            DependencyProperty.Register("ExportWithoutPageDelimiters", typeof(string), typeof(ExcelOpenXMLOtionsDialog), null);
        public string ExportWithoutPageDelimiters
        {
            get
            {
                return (string)GetValue(ExportWithoutPageDelimitersProperty);
            }
            set
            {
                SetValue(ExportWithoutPageDelimitersProperty, value);
            }
        }

        public static readonly DependencyProperty PictureQualityProperty =
            DependencyProperty.Register("PictureQuality", typeof(string), typeof(ExcelOpenXMLOtionsDialog), null);
        public string PictureQuality
        {
            get
            {
                return (string)GetValue(PictureQualityProperty);
            }
            set
            {
                SetValue(PictureQualityProperty, value);
            }
        }

        public static readonly DependencyProperty CustomResolutionProperty =
            DependencyProperty.Register("CustomResolution", typeof(string), typeof(ExcelOpenXMLOtionsDialog), null);
        public string CustomResolution
        {
            get
            {
                return (string)GetValue(CustomResolutionProperty);
            }
            set
            {
                SetValue(CustomResolutionProperty, value);
            }
        }

        public static readonly DependencyProperty ImageSettingsProperty =
            DependencyProperty.Register("ImageSettings", typeof(string), typeof(ExcelOpenXMLOtionsDialog), null);
        public string ImageSettings
        {
            get
            {
                return (string)GetValue(ImageSettingsProperty);
            }
            set
            {
                SetValue(ImageSettingsProperty, value);
            }
        }

        public static readonly DependencyProperty PageRenderProperty =
            DependencyProperty.Register("PageRender", typeof(string), typeof(ExcelOpenXMLOtionsDialog), null);
        
        public string PageRender
        {
            get
            {
                return (string)GetValue(PageRenderProperty);
            }
            set
            {
                SetValue(PageRenderProperty, value);
            }
        }

        /// <summary>
        /// Viewer passed to the constructor. It supplies the localization manager and the style
        /// binding source, and it holds the options object that OK writes into.
        /// </summary>
        private ReportViewer _reportViewer;

        /// <summary>
        /// Builds ExportOptions from the current control values. If the selected resolution parses
        /// as an integer, it also stores that value on the viewer's options object, which must
        /// already exist; OKButton_Click creates it before calling here.
        /// </summary>
        private void SetExportOptions()
        {
            var resolution = 0;
            // If parsing fails, resolution stays 0, the stored Resolution is left as it was, and
            // resolution=0 goes into the string.
            if (Int32.TryParse(_resolutionList.SelectedValue.ToString(), out resolution))
            {
                _reportViewer.ExcelOpenXMLExportOtion.Resolution = resolution;
            }
            // Quality is sent scaled as in the stored PictureQuality. For example, a slider value
            // of 8 is sent and stored as 80.
            ExportOptions = string.Format(
                "pagesRange={0}&resolution={1}&pictureQuality={2}&inOnePage={3}&exportWithoutPageDelimiters={4}",
                _pagesRangeControl.PageRange, resolution, (int)(_qualitySlider.Value * 10),
                (_exportInOnePageCheckBox.IsChecked.HasValue && _exportInOnePageCheckBox.IsChecked.Value) ? 1 : 0,
                (_exportWithoutPageDelimiters.IsChecked.HasValue && _exportWithoutPageDelimiters.IsChecked.Value) ? 1 : 0);
        }

        /// <summary>
        /// The viewer must not be null, since the constructor, Localize and the OK handler all
        /// dereference it.
        /// </summary>
        public ExcelOpenXMLOtionsDialog(ReportViewer reportViewer)
        {
            _reportViewer = reportViewer;
            // Must run before any named control such as _pagesRangeControl or _resolutionList is
            // touched, because it creates them from the XAML.
            this.InitializeComponent();

            _pagesRangeControl.SetReportViewer(_reportViewer);

            // The dialog's Style comes from the viewer's XlsxOptionsDialogStyle property through
            // this binding rather than a one-time copy.
            var binding = new Binding("XlsxOptionsDialogStyle") { Source = reportViewer };
            this.SetBinding(StyleProperty, binding);

            // Offers six fixed resolutions. The order matters because SelectedIndex below picks an
            // entry by its position.
            _resolutionList.Items.Add(new ImageResolutionValue(96));
            _resolutionList.Items.Add(new ImageResolutionValue(120));
            _resolutionList.Items.Add(new ImageResolutionValue(150));
            _resolutionList.Items.Add(new ImageResolutionValue(200));
            _resolutionList.Items.Add(new ImageResolutionValue(300));
            _resolutionList.Items.Add(new ImageResolutionValue(600));
            // Index 1 preselects the second entry, 120.
            _resolutionList.SelectedIndex = 1;

            // Runs last so that the localized captions land on controls that already exist.
            Localize();
        }

        /// <summary>
        /// Binds each caption property to its key, then copies the values into button contents,
        /// checkbox contents and group headers. The copy happens once, so a caption that changes
        /// later updates the property but not the control.
        /// </summary>
        private void Localize()
        {
            _reportViewer.ViewManager.LocalizationManager.SetBinding(this, CancelProperty, "XlsxOptionsDialogCancel");
            _reportViewer.ViewManager.LocalizationManager.SetBinding(this, OkProperty, "XlsxOptionsDialogOK");
            _reportViewer.ViewManager.LocalizationManager.SetBinding(this, OnOnePageProperty, "XlsxOptionsDialogOnOnePage");
            _reportViewer.ViewManager.LocalizationManager.SetBinding(this, ExportWithoutPageDelimitersProperty, "XlsxOptionsDialogExportWithoutPageDelimiters");
            _reportViewer.ViewManager.LocalizationManager.SetBinding(this, PictureQualityProperty, "XlsxOptionsDialogPictureQuality");
            _reportViewer.ViewManager.LocalizationManager.SetBinding(this, CustomResolutionProperty, "XlsxOptionsDialogCustomResolution");
            _reportViewer.ViewManager.LocalizationManager.SetBinding(this, ImageSettingsProperty, "XlsxOptionsDialogImageSettings");
            _reportViewer.ViewManager.LocalizationManager.SetBinding(this, PageRenderProperty, "XlsxOptionsDialogPageRender");
            // Title is bound straight to the ChildWindow's TitleProperty, so it needs no copy step
            // below.
            _reportViewer.ViewManager.LocalizationManager.SetBinding(this, TitleProperty, "XlsxOptionsDialogTitle");

            // These reads must follow the SetBinding calls above; before those calls the
            // properties still hold null.
            OKButton.Content = Ok;
            CancelButton.Content = Cancel;
            _exportInOnePageCheckBox.Content = OnOneSheet;
            _exportWithoutPageDelimiters.Content = ExportWithoutPageDelimiters;
            _pictureQuality.Content = PictureQuality;
            _customResolution.Content = CustomResolution;
            _imageSettings.Header = ImageSettings;
            _pageRender.Header = PageRender;
        }

        /// <summary>
        /// An invalid page range leaves the dialog open with nothing saved, so the user must
        /// correct the range and press OK again.
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (_pagesRangeControl.IsValid)
            {
                // Creates the viewer's options object on the first OK. After that, the same object
                // is overwritten field by field.
                if (_reportViewer.ExcelOpenXMLExportOtion == null)
                {
                    _reportViewer.ExcelOpenXMLExportOtion = new ExcelOpenXMLExportOtions();
                }
                // A null IsChecked (indeterminate state) counts as unchecked, here and in the
                // query string.
                _reportViewer.ExcelOpenXMLExportOtion.ExportInOnePage = _exportInOnePageCheckBox.IsChecked.HasValue && _exportInOnePageCheckBox.IsChecked.Value;
                _reportViewer.ExcelOpenXMLExportOtion.ExportWithoutPageDelimiter = _exportWithoutPageDelimiters.IsChecked.HasValue && _exportWithoutPageDelimiters.IsChecked.Value;
                var value = 0;
                // A resolution that doesn't parse is stored as 0 here, whereas SetExportOptions
                // leaves the stored value alone in that case.
                _reportViewer.ExcelOpenXMLExportOtion.Resolution = Int32.TryParse(_resolutionList.SelectedValue.ToString(), out value) ? value : 0;
                // Uses the same scaling as the query string. For example, a slider at 7.46 gives
                // 74.6, which truncates to 74.
                _reportViewer.ExcelOpenXMLExportOtion.PictureQuality = (int)(_qualitySlider.Value * 10);
                _reportViewer.ExcelOpenXMLExportOtion.PagesRange = _pagesRangeControl.PageRange;
                // Must run after the options object exists, since SetExportOptions writes
                // Resolution into it.
                SetExportOptions();
                // Setting DialogResult closes the ChildWindow and reports true to its Closed
                // handlers.
                DialogResult = true;
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes with false and leaves both the stored options and ExportOptions unchanged.
            DialogResult = false;
        }

        /// <summary>
        /// Runs however the dialog closes, whether by OK, Cancel or any other path.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Sets IsEnabled to true on the application's main window through the dependency
            // property, whatever the dialog result was.
            Application.Current.MainWindow.SetValue(Control.IsEnabledProperty, true);
        }
    }
}
