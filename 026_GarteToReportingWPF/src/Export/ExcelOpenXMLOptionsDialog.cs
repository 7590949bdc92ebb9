/*
 * Shows the options for an Excel OpenXML export of a report and hands the user's choices back to
 * the report viewer. The constructor only binds the window style. Applying the content template
 * looks up the controls, wires the buttons, fills the resolution list and sets the localized
 * texts. OK with a valid page range first writes the choices into the viewer's
 * ExcelOpenXMLExportOptions, then builds a separate ExportOptions object from the same controls.
 * It then hands the raising of ParametersAccepted to CallActionAfterClose and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GarteTo.Reporting.Export.Tracing;

namespace GarteTo.Reporting.WPF.Export
{
    public class ExcelOpenXMLOptionsDialog : Controls.ExtendedWindow
    { 
        /// <summary>
        /// Supplies the dialog's style, its localization manager, the page-range control's viewer
        /// and the export options object that OK writes into.
        /// </summary>
        private ReportViewer _reportViewer;
        /// <summary>
        /// This and every control field below start out null and are filled by CollectControls from
        /// the applied template, so no handler here can run before WindowContentTemplateChanged.
        /// </summary>
        private Controls.GroupBox _imageSettingsGroupBox;
        private Slider _qualitySlider;
        private TextBlock _pictureQualityLabel;
        private Label _customResolutionLabel;
        private ComboBox _resolutionComboBox;
        private Controls.GroupBox _otherSettingsGroupBox;
        private CheckBox _openAfterCheckBox;
        private Controls.GroupBox _sheetSplittingGroupBox;
        private RadioButton _splitByPagesRadioButton;
        private RadioButton _splitByGroupsRadioButton;
        private RadioButton _splitNoneRadioButton;
        private Controls.GroupBox _pageRenderGroupBox;
        private CheckBox _exportWithoutPageDelimitersCheckBox;
        private CheckBox _exportAsDataCheckBox;
        private PagesRangeControl _pagesRangeControl;
        private Button _oKButton;
        private Button _cancelButton;

        public ExcelOpenXMLOptionsDialog(ReportViewer reportViewer)
        {
            _reportViewer = reportViewer;
            // Binds Style to the viewer's XlsxOptionsDialogStyle property, so the window takes its
            // look from the viewer it was created for.
            Binding styleBinding = new Binding("XlsxOptionsDialogStyle");
            styleBinding.Source = reportViewer;
            SetBinding(StyleProperty, styleBinding);
        }

        /// <summary>
        /// Raised only on an accepted OK, after ExportOptions and the viewer's options have both
        /// been filled; Cancel never raises it.
        /// </summary>
        public event EventHandler ParametersAccepted;

        /// <summary>
        /// Holds the result of the dialog; it stays unset until OK succeeds, and each accepted OK
        /// replaces it with a new object.
        /// </summary>
        public static readonly DependencyProperty ExportOptionsProperty = DependencyProperty.Register(
            "ExportOptions", typeof(ExcelOpenXMLExportOptions), typeof(ExcelOpenXMLOptionsDialog));

        public ExcelOpenXMLExportOptions ExportOptions
        {
            get { return (ExcelOpenXMLExportOptions)GetValue(ExportOptionsProperty); }
            set { SetValue(ExportOptionsProperty, value); }
        }

        /// <summary>
        /// This property and the string properties after it hold localized texts bound in Localize;
        /// their values are copied into the controls there.
        /// </summary>
        public static readonly DependencyProperty OkProperty = DependencyProperty.Register(
            "Ok", typeof(string), typeof(ExcelOpenXMLOptionsDialog));

        public string Ok
        {
            get { return (string)GetValue(OkProperty); }
            set { SetValue(OkProperty, value); }
        }

        public static readonly DependencyProperty CancelProperty = DependencyProperty.Register(
            "Cancel", typeof(string), typeof(ExcelOpenXMLOptionsDialog));

        public string Cancel
        {
            get { return (string)GetValue(CancelProperty); }
            set { SetValue(CancelProperty, value); }
        }

        /// <summary>
        /// Registered under the name "OnOneSheet" but bound to the "XlsxOptionsDialogOnOnePage"
        /// resource; its text labels the radio button for not splitting sheets.
        /// </summary>
        public static readonly DependencyProperty OnOnePageProperty = DependencyProperty.Register(
            "OnOneSheet", typeof(string), typeof(ExcelOpenXMLOptionsDialog));

        public string OnOneSheet
        {
            get { return (string)GetValue(OnOnePageProperty); }
            set { SetValue(OnOnePageProperty, value); }
        }

        public static readonly DependencyProperty WithoutPageDelemitersProperty = DependencyProperty.Register(
            "WithoutPageDelimiters", typeof(string), typeof(ExcelOpenXMLOptionsDialog));

        public string WithoutPageDelimiters
        {
            get { return (string)GetValue(WithoutPageDelemitersProperty); }
            set { SetValue(WithoutPageDelemitersProperty, value); }
        }

        public static readonly DependencyProperty ExportAsDataProperty = DependencyProperty.Register(
            "ExportAsData", typeof(string), typeof(ExcelOpenXMLOptionsDialog));

        public string ExportAsData
        {
            get { return (string)GetValue(ExportAsDataProperty); }
            set { SetValue(ExportAsDataProperty, value); }
        }

        public static readonly DependencyProperty OpenAfterProperty = DependencyProperty.Register(
            "OpenAfter", typeof(string), typeof(ExcelOpenXMLOptionsDialog));

        public string OpenAfter
        {
            get { return (string)GetValue(OpenAfterProperty); }
            set { SetValue(OpenAfterProperty, value); }
        }

        public static readonly DependencyProperty PictureQualityProperty = DependencyProperty.Register(
            "PictureQuality", typeof(string), typeof(ExcelOpenXMLOptionsDialog));

        public string PictureQuality
        {
            get { return (string)GetValue(PictureQualityProperty); }
            set { SetValue(PictureQualityProperty, value); }
        }

        public static readonly DependencyProperty CustomResolutionProperty = DependencyProperty.Register(
            "CustomResolution", typeof(string), typeof(ExcelOpenXMLOptionsDialog));

        public string CustomResolution
        {
            get { return (string)GetValue(CustomResolutionProperty); }
            set { SetValue(CustomResolutionProperty, value); }
        }

        public static readonly DependencyProperty ImageSettingsProperty = DependencyProperty.Register(
            "ImageSettings", typeof(string), typeof(ExcelOpenXMLOptionsDialog));

        public string ImageSettings
        {
            get { return (string)GetValue(ImageSettingsProperty); }
            set { SetValue(ImageSettingsProperty, value); }
        }
        public static readonly DependencyProperty PageRenderProperty = DependencyProperty.Register(
            "PageRender", typeof(string), typeof(ExcelOpenXMLOptionsDialog));

        public string PageRender
        {
            get { return (string)GetValue(PageRenderProperty); }
            set { SetValue(PageRenderProperty, value); }
        }

        public static readonly DependencyProperty SheetSettingsProperty = DependencyProperty.Register(
     "SheetSettings", typeof(string), typeof(ExcelOpenXMLOptionsDialog));

        public string SheetSettings
        {
            get { return (string)GetValue(SheetSettingsProperty); }
            set { SetValue(SheetSettingsProperty, value); }
        }

        public static readonly DependencyProperty SplitSheetsByGroupProperty = DependencyProperty.Register(
     "SplitSheetsByGroup", typeof(string), typeof(ExcelOpenXMLOptionsDialog));

        public string SplitSheetsByGroup
        {
            get { return (string)GetValue(SplitSheetsByGroupProperty); }
            set { SetValue(SplitSheetsByGroupProperty, value); }
        }

        public static readonly DependencyProperty SplitSheetsByPagesProperty = DependencyProperty.Register(
     "SplitSheetsByPages", typeof(string), typeof(ExcelOpenXMLOptionsDialog));

        public string SplitSheetsByPages
        {
            get { return (string)GetValue(SplitSheetsByPagesProperty); }
            set { SetValue(SplitSheetsByPagesProperty, value); }
        }

        /// <summary>
        /// Runs each time a content template is applied; every step after the base call reads
        /// control fields, so CollectControls must come first.
        /// </summary>
        protected override void WindowContentTemplateChanged(ControlTemplate oldValue, ControlTemplate newValue)
        {
            base.WindowContentTemplateChanged(oldValue, newValue);
            // Detaches the handlers while the fields still point to the old template's buttons,
            // before CollectControls replaces them.
            if (oldValue != null)
            {
                UnsubscribeToEvents();
            }
            CollectControls();
            _pagesRangeControl.SetReportViewer(_reportViewer);
            SubscribeToEvents();
            // Lists six fixed resolutions and preselects 120 at index 1, so SelectedValue is never
            // null when OK is pressed unless the selection is cleared.
            _resolutionComboBox.Items.Add(new ImageResolutionValue(96));
            _resolutionComboBox.Items.Add(new ImageResolutionValue(120));
            _resolutionComboBox.Items.Add(new ImageResolutionValue(150));
            _resolutionComboBox.Items.Add(new ImageResolutionValue(200));
            _resolutionComboBox.Items.Add(new ImageResolutionValue(300));
            _resolutionComboBox.Items.Add(new ImageResolutionValue(600));
            _resolutionComboBox.SelectedIndex = 1;
            // Runs last because it writes into the controls that CollectControls just found.
            Localize();
        }

        private void UnsubscribeToEvents()
        {
            _oKButton.Click -= OKButton_Click;
            _cancelButton.Click -= CancelButton_Click;
        }

        private void SubscribeToEvents()
        {
            _oKButton.Click += OKButton_Click;
            _cancelButton.Click += CancelButton_Click;
        }

        private void CollectControls()
        {
            // Each call passes a lambda naming the field, and its result is stored back into that
            // same field.
            _imageSettingsGroupBox = this.LoadElement(() => _imageSettingsGroupBox);
            _qualitySlider = this.LoadElement(() => _qualitySlider);
            _pictureQualityLabel = this.LoadElement(() => _pictureQualityLabel);
            _customResolutionLabel = this.LoadElement(() => _customResolutionLabel);
            _resolutionComboBox = this.LoadElement(() => _resolutionComboBox);
            _openAfterCheckBox = this.LoadElement(() => _openAfterCheckBox);
            _sheetSplittingGroupBox = this.LoadElement(() => _sheetSplittingGroupBox);
            _splitByPagesRadioButton = this.LoadElement(() => _splitByPagesRadioButton);
            _splitByGroupsRadioButton = this.LoadElement(() => _splitByGroupsRadioButton);
            _splitNoneRadioButton = this.LoadElement(() => _splitNoneRadioButton);
            _pageRenderGroupBox = this.LoadElement(() => _pageRenderGroupBox);
            _exportWithoutPageDelimitersCheckBox = this.LoadElement(() => _exportWithoutPageDelimitersCheckBox);
            _exportAsDataCheckBox = this.LoadElement(() => _exportAsDataCheckBox);
            _pagesRangeControl = this.LoadElement(() => _pagesRangeControl);
            _oKButton = this.LoadElement(() => _oKButton);
            _cancelButton = this.LoadElement(() => _cancelButton);
        }

        /// <summary>
        /// Builds ExportOptions from the controls; it also writes the parsed resolution back to the
        /// viewer's options and relies on PrepareReportViewer having created them.
        /// </summary>
        private void SetExportOptions()
        {
            int resolution = 0;
            // SelectedValue is the item itself, since no value path is set here, so this parses
            // the item's text; if that text is not a plain integer, resolution stays 0 and the
            // viewer's value is left untouched.
            if (int.TryParse(_resolutionComboBox.SelectedValue.ToString(), out resolution))
            {
                _reportViewer.ExcelOpenXMLExportOptions.Resolution = resolution;
            }
            ExportOptions = new ExcelOpenXMLExportOptions
            {
                PagesRange = _pagesRangeControl.PageRange,
                PictureQuality = (int)(_qualitySlider.Value * 10d),
                Resolution = resolution,
                WithoutPageDelimiters = _exportWithoutPageDelimitersCheckBox.IsChecked == true,
                ExportAsData = _exportAsDataCheckBox.IsChecked == true,
                OpenAfter = _openAfterCheckBox.IsChecked == true
            };
            // Set after the initializer, from the same radio buttons PrepareReportViewer reads.
            ExportOptions.SheetSplittingOptions = GetSheetSplittingOptions();
        }

        /// <summary>
        /// Checks groups before pages, so groups wins if both radio buttons report checked; None is
        /// the result when neither is checked, including when IsChecked is null.
        /// </summary>
        private SheetSplittingOptions GetSheetSplittingOptions()
        {
            if (_splitByGroupsRadioButton.IsChecked == true)
            {
                return SheetSplittingOptions.ByGroups;
            }
            if (_splitByPagesRadioButton.IsChecked == true)
            {
                return SheetSplittingOptions.ByPages;
            }
            return SheetSplittingOptions.None;
        }

        /// <summary>
        /// Each binding ties a dependency property to a resource key of the viewer's localization
        /// manager. The assignments after the bindings copy the current values into the controls
        /// once, so later changes to these properties do not reach the controls through this code.
        /// </summary>
        private void Localize()
        {
            var localizationManager = _reportViewer.ViewManager.LocalizationManager;
            localizationManager.SetBinding(this, CancelProperty, "XlsxOptionsDialogCancel");
            localizationManager.SetBinding(this, OkProperty, "XlsxOptionsDialogOK");
            localizationManager.SetBinding(this, OnOnePageProperty, "XlsxOptionsDialogOnOnePage");
            localizationManager.SetBinding(this, WithoutPageDelemitersProperty, "XlsxOptionsDialogWithoutPageDelemiters");
            localizationManager.SetBinding(this, ExportAsDataProperty, "XlsxOptionsDialogExportAsData");
            localizationManager.SetBinding(this, OpenAfterProperty, "CommonDialogOpenAfter");
            localizationManager.SetBinding(this, PictureQualityProperty, "XlsxOptionsDialogPictureQuality");
            localizationManager.SetBinding(this, CustomResolutionProperty, "XlsxOptionsDialogCustomResolution");
            localizationManager.SetBinding(this, ImageSettingsProperty, "XlsxOptionsDialogImageSettings");
            localizationManager.SetBinding(this, PageRenderProperty, "XlsxOptionsDialogPageRender");
            // Binds the window's own Title directly, so the title needs no copying step below.
            localizationManager.SetBinding(this, TitleProperty, "XlsxOptionsDialogTitle");
            localizationManager.SetBinding(this, SheetSettingsProperty, "XlsxOptionsDialogSheetSettings");
            localizationManager.SetBinding(this, SplitSheetsByGroupProperty, "XlsxOptionsDialogSplitSheetsByGroup");
            localizationManager.SetBinding(this, SplitSheetsByPagesProperty, "XlsxOptionsDialogSplitSheetsByPages");
            // Copies the bound texts into the controls; this works only if the bindings above have
            // already produced a value.
            _oKButton.Content = Ok;
            _cancelButton.Content = Cancel;
            _exportWithoutPageDelimitersCheckBox.Content = WithoutPageDelimiters;
            _exportAsDataCheckBox.Content = ExportAsData;
            _openAfterCheckBox.Content = OpenAfter;
            _pictureQualityLabel.Text = PictureQuality;
            _customResolutionLabel.Content = CustomResolution;
            _imageSettingsGroupBox.Header = ImageSettings;
            _pageRenderGroupBox.Header = PageRender;
            _splitByGroupsRadioButton.Content = SplitSheetsByGroup;
            _splitByPagesRadioButton.Content = SplitSheetsByPages;
            _splitNoneRadioButton.Content = OnOneSheet;
            _sheetSplittingGroupBox.Header = SheetSettings;
        }

        /// <summary>
        /// If the page range is invalid nothing happens and the dialog stays open. Otherwise the
        /// order matters: PrepareReportViewer creates the viewer's options, which SetExportOptions
        /// then writes Resolution into.
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (_pagesRangeControl.IsValid)
            {
                PrepareReportViewer();
                SetExportOptions();
                // The event is passed to CallActionAfterClose instead of being raised here, and
                // Close follows.
                CallActionAfterClose(() => OnParametersAccepted());
                Close();
            }
        }

        private void OnParametersAccepted()
        {
            // Copies the delegate to a local so that a handler removed between the null check and
            // the call cannot cause a null invocation.
            EventHandler handler = ParametersAccepted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Creates the viewer's ExcelOpenXMLExportOptions only when it is null, so settings on an
        /// existing object that the dialog does not show are kept. The fields set below are
        /// overwritten from the controls each time.
        /// </summary>
        private void PrepareReportViewer()
        {
            if (_reportViewer.ExcelOpenXMLExportOptions == null)
            {
                _reportViewer.ExcelOpenXMLExportOptions = new ExcelOpenXMLExportOptions();
            }
            ExcelOpenXMLExportOptions options = _reportViewer.ExcelOpenXMLExportOptions;
            options.SheetSplittingOptions = GetSheetSplittingOptions();
            options.WithoutPageDelimiters = _exportWithoutPageDelimitersCheckBox.IsChecked == true;
            options.ExportAsData = _exportAsDataCheckBox.IsChecked == true;
            options.OpenAfter = _openAfterCheckBox.IsChecked == true;
            int resolution;
            // Falls back to 0 when the selected item's text is not an integer, while
            // SetExportOptions leaves the viewer's value alone in that case; as OK calls
            // PrepareReportViewer first, the viewer still ends up with 0.
            options.Resolution = int.TryParse(_resolutionComboBox.SelectedValue.ToString(), out resolution) ? resolution : 0;
            // The viewer keeps the slider value multiplied by ten and truncated, so a slider at
            // 7.5 is stored as 75. ExportOptions takes the same scaled value.
            options.PictureQuality = (int)(_qualitySlider.Value * 10d);
            // Read after the OK handler checked IsValid, so only a validated range reaches the
            // viewer.
            options.PagesRange = _pagesRangeControl.PageRange;
        }

        /// <summary>
        /// Leaves ExportOptions and the viewer's options unchanged and raises no event.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // For a window shown with ShowDialog, setting DialogResult also closes it.
            DialogResult = false;
        }
    }
}
