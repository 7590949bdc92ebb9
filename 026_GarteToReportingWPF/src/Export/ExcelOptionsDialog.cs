/*
 * Collects Excel export settings for a report viewer: whole document on one sheet or one page per
 * sheet, a page range through an embedded PagesRangeControl, an accuracy number and a
 * no-page-breaks flag. When the window content template changes, the dialog finds its parts and
 * wires their events. It then binds localized captions and fills the controls from the viewer's
 * stored ExcelExportOption. OK checks the accuracy and the range, builds the ExportOptions string,
 * writes the choices back to ExcelExportOption, closes, and hands the ParametersAccepted raise to
 * CallActionAfterClose. Cancel only closes, so the stored options stay as they were.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using GarteTo.Reporting.WPF.Controls;
using GarteTo.Reporting.WPF.Utils;

#endregion

namespace GarteTo.Reporting.WPF.Export
{
    ///<summary>
    ///	<para>ExcelOptionsDialog</para>
    ///</summary>
    public class ExcelOptionsDialog : ExtendedWindow
    {
        /// <summary>
        /// The caption properties from here down to Cancel and ExportModeGroup receive their
        /// strings through the LocalizationManager bindings made in WindowContentTemplateChanged.
        /// TemplateApplyed then copies them into the controls.
        /// </summary>
        public static readonly DependencyProperty DocumentOnSheetProperty = DependencyProperty.Register("DocumentOnSheet",
                                                                                                        typeof(string),
                                                                                                        typeof(ExcelOptionsDialog),
                                                                                                        null);

        public static readonly DependencyProperty PagePerSheetProperty = DependencyProperty.Register("PagePerSheet",
                                                                                                     typeof(string),
                                                                                                     typeof(ExcelOptionsDialog),
                                                                                                     null);

        public static readonly DependencyProperty AccuracyProperty = DependencyProperty.Register("Accuracy",
                                                                                                typeof(string),
                                                                                                typeof(ExcelOptionsDialog),
                                                                                                null);

        public static readonly DependencyProperty PageBreaksProperty = DependencyProperty.Register("PageBreaks",
                                                                                                   typeof(string),
                                                                                                   typeof(ExcelOptionsDialog),
                                                                                                   null);

        public static readonly DependencyProperty OkProperty = DependencyProperty.Register("Ok",
                                                                                          typeof(string),
                                                                                          typeof(ExcelOptionsDialog),
                                                                                          null);

        public static readonly DependencyProperty CancelProperty = DependencyProperty.Register("Cancel",
                                                                                               typeof(string),
                                                                                               typeof(ExcelOptionsDialog),
                                                                                               null);

        public static readonly DependencyProperty ExportModeGroupProperty = DependencyProperty.Register("ExportModeGroup",
                                                                                                        typeof(string),
                                                                                                        typeof(ExcelOptionsDialog),
                                                                                                        null);

        /// <summary>
        /// Unlike the caption properties, this one holds the result that OKButton_Click builds. For
        /// example, range "1-3", document on one sheet, accuracy text "1" and the page-breaks box
        /// unchecked give "pr=1-3&amp;em=1&amp;ac=1&amp;pb=False".
        /// </summary>
        public static readonly DependencyProperty ExportOptionsProperty = DependencyProperty.Register("ExportOptions",
                                                                                                      typeof(string),
                                                                                                      typeof(ExcelOptionsDialog),
                                                                                                      null);

        /// <summary>
        /// CollectControls passes each of these fields to LoadElement as an expression, so renaming
        /// a field changes what that call receives.
        /// </summary>
        private PagesRangeControl _pagesRangeControl;

        private RadioButton _documentOnSheetRadioButton;
        private Controls.GroupBox _exportModeGroupBox;
        private RadioButton _pagePerSheetRadioButton;
        private TextBlock _accuracyTextBlock;
        private TextBox _accuracyTextBox;
        private CheckBox _noPageBreaksCheckBox;
        internal Button _oKButton;
        private Button _cancelButton;

        public string DocumentOnSheet
        {
            get { return (string)GetValue(DocumentOnSheetProperty); }
            set { SetValue(DocumentOnSheetProperty, value); }
        }

        public string PagePerSheet
        {
            get { return (string)GetValue(PagePerSheetProperty); }
            set { SetValue(PagePerSheetProperty, value); }
        }

        public string Accuracy
        {
            get { return (string)GetValue(AccuracyProperty); }
            set { SetValue(AccuracyProperty, value); }
        }

        public string PageBreaks
        {
            get { return (string)GetValue(PageBreaksProperty); }
            set { SetValue(PageBreaksProperty, value); }
        }

        public string Ok
        {
            get { return (string)GetValue(OkProperty); }
            set { SetValue(OkProperty, value); }
        }

        public string Cancel
        {
            get { return (string)GetValue(CancelProperty); }
            set { SetValue(CancelProperty, value); }
        }

        public string ExportModeGroup
        {
            get { return (string)GetValue(ExportModeGroupProperty); }
            set { SetValue(ExportModeGroupProperty, value); }
        }

        public string ExportOptions
        {
            get { return (string)GetValue(ExportOptionsProperty); }
            set { SetValue(ExportOptionsProperty, value); }
        }

        /// <summary>
        /// Supplies the style, the localization manager and the stored ExcelExportOption. It is
        /// also handed to the range control, which reads PageCount from it.
        /// </summary>
        private ReportViewer reportViewer;

        /// <summary>
        /// The Style is bound to the viewer's ExcelOptionsDialogStyle, so the dialog's look follows
        /// that viewer property. The viewer must not be null, because every later step dereferences
        /// it.
        /// </summary>
        public ExcelOptionsDialog(ReportViewer reportViewer)
        {
            this.reportViewer = reportViewer;

            Binding styleBinding = new Binding("ExcelOptionsDialogStyle");
            styleBinding.Source = reportViewer;
            SetBinding(StyleProperty, styleBinding);
        }

        protected override void WindowContentTemplateChanged(ControlTemplate oldValue, ControlTemplate newValue)
        {
            base.WindowContentTemplateChanged(oldValue, newValue);


            // Handlers come off the old parts only when an earlier template existed. This must
            // happen before CollectControls overwrites the fields, or the old controls would keep
            // calling into this dialog.
            if (oldValue != null)
                UnsubscribeToEvents();
            CollectControls();
            // Runs after the range control is collected. It binds the range captions and runs the
            // first range check, which sets IsValid before OK can read it.
            _pagesRangeControl.SetReportViewer(reportViewer);
            SubscribeToEvents();


            reportViewer.ViewManager.LocalizationManager.SetBinding(this, DocumentOnSheetProperty, "ExcelOptionsDialogDocumentOnSheet");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, PagePerSheetProperty, "ExcelOptionsDialogPagePerSheet");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, AccuracyProperty, "ExcelOptionsDialogAccuracy");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, OkProperty, "ExcelOptionsDialogOK");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, CancelProperty, "ExcelOptionsDialogCancel");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, ExportModeGroupProperty, "ExcelOptionsDialogExportModeGroup");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, TitleProperty, "ExcelOptionsDialogTitle");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, PageBreaksProperty, "ExcelOptionsDialogPageBreaks");

            // Runs after SubscribeToEvents, so the accuracy text restored by ApplyOption already
            // fires accuracy_TextChanged and colours the box.
            TemplateApplyed();
        }

        /// <summary>
        /// Raised only from a successful OK; Cancel never raises it.
        /// </summary>
        public event EventHandler ParametersAccepted;

        private void OnParametersAccepted()
        {
            var handler = ParametersAccepted;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void CollectControls()
        {
            _pagesRangeControl = this.LoadElement<PagesRangeControl>(() => _pagesRangeControl);
            _documentOnSheetRadioButton = this.LoadElement<RadioButton>(() => _documentOnSheetRadioButton);
            _exportModeGroupBox = this.LoadElement<Controls.GroupBox>(() => _exportModeGroupBox);
            _pagePerSheetRadioButton = this.LoadElement<RadioButton>(() => _pagePerSheetRadioButton);
            _accuracyTextBlock = this.LoadElement<TextBlock>(() => _accuracyTextBlock);
            _accuracyTextBox = this.LoadElement<TextBox>(() => _accuracyTextBox);
            _noPageBreaksCheckBox = this.LoadElement<CheckBox>(() => _noPageBreaksCheckBox);
            _oKButton = this.LoadElement<Button>(() => _oKButton);
            _cancelButton = this.LoadElement<Button>(() => _cancelButton);
        }

        private void SubscribeToEvents()
        {
            _oKButton.Click += OKButton_Click;
            _cancelButton.Click += CancelButton_Click;
            _accuracyTextBox.TextChanged += accuracy_TextChanged;
        }

        private void UnsubscribeToEvents()
        {
            _oKButton.Click -= OKButton_Click;
            _cancelButton.Click -= CancelButton_Click;
            _accuracyTextBox.TextChanged -= accuracy_TextChanged;
        }

        /// <summary>
        /// Written by ValidateValue; it decides the colour of the accuracy text.
        /// </summary>
        private bool _isAccuracyValid;

        /// <summary>
        /// Recolours the accuracy box red or black on each edit. It also refreshes the range mark
        /// from the range control's IsValid, which that control updates on its own text changes.
        /// </summary>
        private void accuracy_TextChanged(object sender, TextChangedEventArgs e)
        {
            ValidateValue();
            if (!_isAccuracyValid)
                _accuracyTextBox.Foreground = new SolidColorBrush(Colors.Red);
            else _accuracyTextBox.Foreground = new SolidColorBrush(Colors.Black);
            if (!_pagesRangeControl.IsValid)
            {
                _pagesRangeControl.SetErrorMark();
                return;
            }
            _pagesRangeControl.UnsetErrorMark();
        }

        /// <summary>
        /// Restores the last saved choices. When nothing has been saved, the template's defaults
        /// stay. Accuracy goes through float.ToString and comes back through float.Parse in
        /// SaveOption, both using the current culture, so the round trip matches.
        /// </summary>
        private void ApplyOption()
        {
            if (reportViewer.ExcelExportOption != null)
            {
                _documentOnSheetRadioButton.IsChecked = reportViewer.ExcelExportOption.DocumentOnSheet;
                _pagePerSheetRadioButton.IsChecked = reportViewer.ExcelExportOption.PagePerSheet;
                // The PageRange setter also writes the range control's text box, which reselects
                // "Pages" for a non-empty range and revalidates it.
                _pagesRangeControl.PageRange = reportViewer.ExcelExportOption.PagesRange;
                _accuracyTextBox.Text = reportViewer.ExcelExportOption.Accuracy.ToString();
                _noPageBreaksCheckBox.IsChecked = reportViewer.ExcelExportOption.WithoutPageBreaks;
            }
        }

        /// <summary>
        /// Creates the option object on the first save. float.Parse is reached only after
        /// OKButton_Click has confirmed with float.TryParse that the same text parses.
        /// </summary>
        private void SaveOption()
        {
            if (reportViewer.ExcelExportOption == null)
                reportViewer.ExcelExportOption = new ExcelExportOptions();
            reportViewer.ExcelExportOption.Accuracy = float.Parse(_accuracyTextBox.Text);
            reportViewer.ExcelExportOption.PagesRange = _pagesRangeControl.PageRange;
            reportViewer.ExcelExportOption.DocumentOnSheet = _documentOnSheetRadioButton.IsChecked.HasValue &&
                                                             _documentOnSheetRadioButton.IsChecked.Value;
            // Derived as the opposite of DocumentOnSheet, so the two flags never agree. An unset
            // radio button (IsChecked null) counts as page per sheet.
            reportViewer.ExcelExportOption.PagePerSheet = !reportViewer.ExcelExportOption.DocumentOnSheet;
            reportViewer.ExcelExportOption.WithoutPageBreaks = _noPageBreaksCheckBox.IsChecked.GetValueOrDefault(false);
        }

        /// <summary>
        /// Loads the saved options first, then copies the current caption values into the controls.
        /// This is a one-time assignment, so later changes to the caption properties do not reach
        /// the controls unless it runs again.
        /// </summary>
        private void TemplateApplyed()
        {
            ApplyOption();
            _documentOnSheetRadioButton.Content = DocumentOnSheet;
            _pagePerSheetRadioButton.Content = PagePerSheet;
            _accuracyTextBlock.Text = Accuracy;
            _oKButton.Content = Ok;
            _cancelButton.Content = Cancel;
            _exportModeGroupBox.Header = ExportModeGroup;
            _noPageBreaksCheckBox.Content = PageBreaks;
        }

        /// <summary>
        /// Both checks must pass. When "All" is chosen, PageRange is empty and the string gets
        /// "pr=" with nothing after it. The order matters: ExportOptions is set and the options
        /// saved before Close, and the event goes out after that.
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (ValidateValue() && _pagesRangeControl.IsValid)
            {
                // em is 1 for one sheet and 0 otherwise; pb is the bool's text, "True" or "False".
                ExportOptions = string.Format("pr={0}&em={1}&ac={2}&pb={3}", _pagesRangeControl.PageRange,
                                              (_documentOnSheetRadioButton.IsChecked != null && _documentOnSheetRadioButton.IsChecked.Value) ? 1 : 0,
                                              _accuracyTextBox.Text,
                                              _noPageBreaksCheckBox.IsChecked.GetValueOrDefault(false));
                SaveOption();
                Close();
                CallActionAfterClose(() => OnParametersAccepted());
            }
            else
            {
                // Only the range mark is handled here; the accuracy colour is already kept current
                // by accuracy_TextChanged.
                if (!_pagesRangeControl.IsValid)
                    _pagesRangeControl.SetErrorMark();
                else _pagesRangeControl.UnsetErrorMark();
            }
        }

        /// <summary>
        /// Checks only that the accuracy text parses as a float and discards the value, so zero and
        /// negative numbers pass. "abc" and an empty box fail. The result is also stored in
        /// _isAccuracyValid for the colouring.
        /// </summary>
        private bool ValidateValue()
        {
            bool valid = true;
            float value;
            if (float.TryParse(_accuracyTextBox.Text, out value))
                _isAccuracyValid = true;
            else
            {
                _isAccuracyValid = false;
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Closes without saving or raising ParametersAccepted; edits made in the dialog are
        /// dropped.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
