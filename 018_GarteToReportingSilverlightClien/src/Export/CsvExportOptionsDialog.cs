/*
 * Shows a dialog for CSV export settings: page range, field separator and text encoding. The
 * settings are kept on the ReportViewer passed to the constructor. When the dialog loads,
 * ApplyOptions copies the viewer's CsvExportOption into the controls. On OK, SaveOptions writes
 * the controls back into that same object and ExportOptions is built from it as a query-style
 * string. Captions come from the viewer's localization manager. The dialog's style is bound to the
 * viewer, and closing the dialog sets the main window's IsEnabled to true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using GarteTo.Reporting.Silverlight.Client.Utils;

namespace GarteTo.Reporting.Silverlight.Client.Export
{
    /// <summary>
    /// Диалог в котором пользователь может задать параметры csv-экспорта
    /// </summary>
    public partial class CsvExportOptionsDialog : ChildWindow
    {
        #region Properties

        /// <summary>
        /// Backing dependency properties for the caption texts, which Localize fills through
        /// localization bindings, plus ExportOptions, which holds the result string after a
        /// successful OK.
        /// </summary>
        public static readonly DependencyProperty OkProperty = DependencyProperty.Register("OkText", typeof(string), typeof(CsvExportOptionsDialog), null);
        public static readonly DependencyProperty CancelProperty = DependencyProperty.Register("Cancel", typeof(string), typeof(CsvExportOptionsDialog), null);
        public static readonly DependencyProperty SeparatorProperty = DependencyProperty.Register("Separator", typeof(string), typeof(CsvExportOptionsDialog), null);
        public static readonly DependencyProperty EncodingProperty = DependencyProperty.Register("Encoding", typeof(string), typeof(CsvExportOptionsDialog), null);
        /// <summary>
        /// Строка, в которую поместятся выбранные опции
        /// </summary>
        public static readonly DependencyProperty ExportOptionsProperty = DependencyProperty.Register("ExportOptions", typeof(string), typeof(CsvExportOptionsDialog), null);
        public static readonly DependencyProperty CSVOptionsHeaderProperty = DependencyProperty.Register("CSVOptionsHeader", typeof(string), typeof(CsvExportOptionsDialog), null);

        /// <summary>
        /// Текст кнопки "ОК"
        /// </summary>
        public string Ok { get { return (string)GetValue( OkProperty ); } set { SetValue( OkProperty, value ); } }
        /// <summary>
        /// Текст кнопки "Отмена"
        /// </summary>
        public string Cancel { get { return (string)GetValue( CancelProperty ); } set { SetValue( CancelProperty, value ); } }
        /// <summary>
        /// Разделитель
        /// </summary>
        public string Separator { get { return (string)GetValue( SeparatorProperty ); } set { SetValue( SeparatorProperty, value ); } }
        public string Encoding { get { return (string)GetValue( EncodingProperty ); } set { SetValue( EncodingProperty, value ); } }
        /// <summary>
        /// Строка опций экспорта
        /// </summary>
        public string ExportOptions { get { return (string)GetValue( ExportOptionsProperty ); } set { SetValue( ExportOptionsProperty, value ); } }
        /// <summary>
        /// Текст головы группы опций csv-экспорта
        /// </summary>
        public string CSVOptionsHeader { get { return (string)GetValue( CSVOptionsHeaderProperty ); } set { SetValue( CSVOptionsHeaderProperty, value ); } }
        #endregion

        #region Fields

        /// <summary>
        /// The viewer whose CsvExportOption this dialog reads and writes, so options entered here
        /// are shown again the next time a dialog opens on the same viewer. It also supplies the
        /// style, the encodings and the localization manager.
        /// </summary>
        ReportViewer _reportViewer;
        private Brush _pagesForeground;
        private Brush _separatorForeground;

        #endregion

        #region Methods

        /// <summary>
        /// Creates the options object on the viewer when it is missing, then overwrites all three
        /// settings from the controls.
        /// </summary>
        private void SaveOptions()
        {
            if( _reportViewer.CsvExportOption == null )
                _reportViewer.CsvExportOption = new CsvExportOptions();
            _reportViewer.CsvExportOption.PagesRange = _pagesRangeControl.PageRange;
            _reportViewer.CsvExportOption.Separator = _separatorTextBox.Text;
            // SelectedValue is the item's CodePage because of SelectedValuePath set in the
            // constructor. With no selection, or with the combo box hidden, it is null and
            // CodePage becomes null.
            _reportViewer.CsvExportOption.CodePage = (Int32?)_encodingComboBox.SelectedValue;
        }

        /// <summary>
        /// Restores the controls from the viewer's saved options. With no saved options, the
        /// separator defaults to ";", no encoding is selected and the page range control keeps its
        /// own state.
        /// </summary>
        private void ApplyOptions()
        {
            if( _reportViewer.CsvExportOption != null )
            {
                _pagesRangeControl.PageRange = _reportViewer.CsvExportOption.PagesRange;
                _separatorTextBox.Text = _reportViewer.CsvExportOption.Separator;
                // CodePage is nullable, so a missing code page clears the selection instead of
                // selecting a value.
                if( _reportViewer.CsvExportOption.CodePage != null )
                    _encodingComboBox.SelectedValue = _reportViewer.CsvExportOption.CodePage.Value;
                else
                    _encodingComboBox.SelectedValue = null;
            }
            else
            {
                _separatorTextBox.Text = ";";
                _encodingComboBox.SelectedValue = null;
            }
        }
        #endregion

        #region ctor

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="reportViewer">Контрол,в котором показывается отчет</param>
        public CsvExportOptionsDialog( ReportViewer reportViewer )
        {
            _reportViewer = reportViewer;
            // Must run before any named control such as _pagesRangeControl is touched, because the
            // fields are assigned here.
            InitializeComponent();
            _pagesRangeControl.SetReportViewer( reportViewer );
            _pagesForeground = _pagesRangeControl.Foreground;
            _separatorForeground = _encodingComboBox.Foreground;

            // Options are applied on Loaded rather than here, so the controls show the viewer's
            // options as they are when the dialog appears, not when it was constructed.
            Loaded += new RoutedEventHandler(CsvExportOptionsDialog_Loaded);
            // Binds the dialog's Style to the viewer's CsvOptionsDialogStyle property, so the
            // viewer decides how the dialog looks.
            var binding = new Binding( "CsvOptionsDialogStyle" );
            binding.Source = reportViewer;

            SetBinding( StyleProperty, binding );

            // The decision to show the encoding choice uses EncodingProvider's count, while the
            // items come from the viewer's ServerEncodings. When the count is zero, the label and
            // combo box are both collapsed, and the saved code page stays null.
            if( Utils.EncodingProvider.AvailableEncodings.Count == 0 )
            {
                _encodingComboBox.Visibility = Visibility.Collapsed;
                _encodingTextBlock.Visibility = Visibility.Collapsed;
            }
            else
            {
                _encodingComboBox.DisplayMemberPath = "DisplayName";
                _encodingComboBox.SelectedValuePath = "CodePage";
                _encodingComboBox.ItemsSource = _reportViewer.ServerEncodings;
            }
            Localize();
        }
        #endregion

        void CsvExportOptionsDialog_Loaded( object sender, RoutedEventArgs e )
        {
            ApplyOptions();
        }

        /// <summary>
        /// Sets up a localization binding for each caption property, then copies the current values
        /// into the buttons, labels and group header once. Later changes to the properties do not
        /// reach those controls.
        /// </summary>
        private void Localize()
        {
            _reportViewer.ViewManager.LocalizationManager.SetBinding( this, CancelProperty, "CsvOptionsDialogCancel" );
            _reportViewer.ViewManager.LocalizationManager.SetBinding( this, OkProperty, "CsvOptionsDialogOK" );
            _reportViewer.ViewManager.LocalizationManager.SetBinding( this, EncodingProperty, "CsvOptionsDialogEncoding" );
            _reportViewer.ViewManager.LocalizationManager.SetBinding(this, TitleProperty, "CsvOptionsDialogTitle");
            _reportViewer.ViewManager.LocalizationManager.SetBinding(this, SeparatorProperty, "CsvOptionsDialogSeparator");
            _reportViewer.ViewManager.LocalizationManager.SetBinding(this, CSVOptionsHeaderProperty, "CsvOptionsDialogCsvOptions");

            OKButton.Content = Ok;
            CancelButton.Content = Cancel;
            _separatorTextBlock.Text = Separator;
            _encodingTextBlock.Text = Encoding;
            _csvOptions.Header = CSVOptionsHeader;
        }

        #region Events

        private void OKButton_Click( object sender, RoutedEventArgs e )
        {
            // Nothing happens and the dialog stays open unless the page range is valid and the
            // separator is non-empty.
            if( _pagesRangeControl.IsValid && !string.IsNullOrEmpty( _separatorTextBox.Text ) )
            {
                SaveOptions();
                var options = _reportViewer.CsvExportOption;
                // Example: pages "1-3", separator ";" and code page 1251 give
                // "pr=1-3&sep=%3B&enc=1251". The separator is URL-encoded, so one such as "&" does
                // not split the parameters.
                ExportOptions = string.Format( "pr={0}&sep={1}&enc={2}", options.PagesRange, Uri.EscapeDataString( options.Separator ), options.CodePage.HasValue ? options.CodePage.ToString() : string.Empty );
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
