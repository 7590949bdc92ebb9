/*
 * Shows the PDF export settings of a ReportViewer in a window and writes the user's choices back
 * to that viewer's PdfExportOption. When the window's content template changes, the dialog looks
 * up its named controls and wires their events. It then binds its string properties to localized
 * text, fills the resolution list, and copies the stored options and labels into the controls. A
 * shared isLoaded flag stops Checked events from re-evaluating enabled states until that setup has
 * finished; after that, UpdateControls enables or disables the image and security controls to
 * match the current choices. Pressing OK checks the resolution and page range, saves the options,
 * closes the window and then raises ParametersAccepted.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using GarteTo.Reporting.WPF.Controls;
using GarteTo.Reporting.WPF;
namespace GarteTo.Reporting.WPF.Export
{
    /// <summary>
    /// Dialog for PDF export settings; it works only with the ReportViewer passed to its
    /// constructor, reading and writing that viewer's PdfExportOption.
    /// </summary>
    public class PdfOptionsDialog : ExtendedWindow
    {
        #region dependencyproperty
        /// <summary>
        /// The string dependency properties in this region hold the text for the dialog's captions
        /// and labels. Each one is bound to a localization key in WindowContentTemplateChanged and
        /// copied into its control in TemplateApplyed.
        /// </summary>
        public static readonly DependencyProperty ImageSettingsProperty = DependencyProperty.Register("ImageSettings", typeof(string), typeof(PdfOptionsDialog));

        public string ImageSettings
        {
            get { return (string)GetValue(ImageSettingsProperty); }
            set { SetValue(ImageSettingsProperty, value); }
        }

        public static readonly DependencyProperty KeepOriginalProperty = DependencyProperty.Register("KeepOriginal", typeof(string), typeof(PdfOptionsDialog));

        public string KeepOriginal
        {
            get { return (string)GetValue(KeepOriginalProperty); }
            set { SetValue(KeepOriginalProperty, value); }
        }

        public static readonly DependencyProperty CustomResolutionProperty = DependencyProperty.Register("CustomResolution", typeof(string), typeof(PdfOptionsDialog));

        public string CustomResolution
        {
            get { return (string)GetValue(CustomResolutionProperty); }
            set { SetValue(CustomResolutionProperty, value); }
        }

        public static readonly DependencyProperty ImageQualityProperty = DependencyProperty.Register("ImageQuality", typeof(string), typeof(PdfOptionsDialog));

        public string ImageQuality
        {
            get { return (string)GetValue(ImageQualityProperty); }
            set { SetValue(ImageQualityProperty, value); }
        }

        public static readonly DependencyProperty SecuritySettingsProperty = DependencyProperty.Register("SecuritySettings", typeof(string), typeof(PdfOptionsDialog));

        public string SecuritySettings
        {
            get { return (string)GetValue(SecuritySettingsProperty); }
            set { SetValue(SecuritySettingsProperty, value); }
        }

        public static readonly DependencyProperty EncryptionLevelProperty = DependencyProperty.Register("EncryptionLevel", typeof(string), typeof(PdfOptionsDialog));

        public string EncryptionLevel
        {
            get { return (string)GetValue(EncryptionLevelProperty); }
            set { SetValue(EncryptionLevelProperty, value); }
        }

        /// <summary>
        /// Captions for the three encryption level radio buttons, in the order None, Low, High.
        /// </summary>
        public static readonly DependencyProperty EncryptionLevelNoneProperty = DependencyProperty.Register("EncryptionLevelNone", typeof(string), typeof(PdfOptionsDialog));

        public string EncryptionLevelNone
        {
            get { return (string)GetValue(EncryptionLevelNoneProperty); }
            set { SetValue(EncryptionLevelNoneProperty, value); }
        }

        public static readonly DependencyProperty EncryptionLevelLowProperty = DependencyProperty.Register("EncryptionLevelLow", typeof(string), typeof(PdfOptionsDialog));

        public string EncryptionLevelLow
        {
            get { return (string)GetValue(EncryptionLevelLowProperty); }
            set { SetValue(EncryptionLevelLowProperty, value); }
        }

        public static readonly DependencyProperty EncryptionLevelHighProperty = DependencyProperty.Register("EncryptionLevelHigh", typeof(string), typeof(PdfOptionsDialog));

        public string EncryptionLevelHigh
        {
            get { return (string)GetValue(EncryptionLevelHighProperty); }
            set { SetValue(EncryptionLevelHighProperty, value); }
        }

        public static readonly DependencyProperty RequiredPasswordProperty = DependencyProperty.Register("RequiredPassword", typeof(string), typeof(PdfOptionsDialog));

        public string RequiredPassword
        {
            get { return (string)GetValue(RequiredPasswordProperty); }
            set { SetValue(RequiredPasswordProperty, value); }
        }

        public static readonly DependencyProperty DocumentOPTextProperty = DependencyProperty.Register("DocumentOPText", typeof(string), typeof(PdfOptionsDialog));

        public string DocumentOPText
        {
            get { return (string)GetValue(DocumentOPTextProperty); }
            set { SetValue(DocumentOPTextProperty, value); }
        }

        public static readonly DependencyProperty GenerateChangePermissionsProperty = DependencyProperty.Register("GenerateChangePermissions", typeof(string), typeof(PdfOptionsDialog));

        public string GenerateChangePermissions
        {
            get { return (string)GetValue(GenerateChangePermissionsProperty); }
            set { SetValue(GenerateChangePermissionsProperty, value); }
        }

        public static readonly DependencyProperty ChangeParmissionsPaswordTextProperty = DependencyProperty.Register("ChangeParmissionsPaswordText", typeof(string), typeof(PdfOptionsDialog));

        public string ChangeParmissionsPaswordText
        {
            get { return (string)GetValue(ChangeParmissionsPaswordTextProperty); }
            set { SetValue(ChangeParmissionsPaswordTextProperty, value); }
        }

        public static readonly DependencyProperty AllowPrintingProperty = DependencyProperty.Register("AllowPrinting", typeof(string), typeof(PdfOptionsDialog));

        public string AllowPrinting
        {
            get { return (string)GetValue(AllowPrintingProperty); }
            set { SetValue(AllowPrintingProperty, value); }
        }

        public static readonly DependencyProperty AllowCommentingProperty = DependencyProperty.Register("AllowCommenting", typeof(string), typeof(PdfOptionsDialog));

        public string AllowCommenting
        {
            get { return (string)GetValue(AllowCommentingProperty); }
            set { SetValue(AllowCommentingProperty, value); }
        }

        public static readonly DependencyProperty AllowChangingProperty = DependencyProperty.Register("AllowChanging", typeof(string), typeof(PdfOptionsDialog));

        public string AllowChanging
        {
            get { return (string)GetValue(AllowChangingProperty); }
            set { SetValue(AllowChangingProperty, value); }
        }

        public static readonly DependencyProperty AllowCopyingProperty = DependencyProperty.Register("AllowCopying", typeof(string), typeof(PdfOptionsDialog));

        public string AllowCopying
        {
            get { return (string)GetValue(AllowCopyingProperty); }
            set { SetValue(AllowCopyingProperty, value); }
        }

        public static readonly DependencyProperty CompressProperty = DependencyProperty.Register("Compress", typeof(string), typeof(PdfOptionsDialog));

        public string Compress
        {
            get { return (string)GetValue(CompressProperty); }
            set { SetValue(CompressProperty, value); }
        }
        /// <summary>
        /// Caption for the open-after-export check box; it is bound to the shared key
        /// CommonDialogOpenAfter rather than to a key starting with PdfOptionsDialog.
        /// </summary>
        public static readonly DependencyProperty OpenaAfterProperty = DependencyProperty.Register("OpenAfter", typeof(string), typeof(PdfOptionsDialog));

        public string OpenaAfter
        {
            get { return (string)GetValue(OpenaAfterProperty); }
            set { SetValue(OpenaAfterProperty, value); }
        }

        public static readonly DependencyProperty EmbedFontsProperty = DependencyProperty.Register("EmbedFonts", typeof(string), typeof(PdfOptionsDialog));

        public string EmbedFonts
        {
            get { return (string)GetValue(EmbedFontsProperty); }
            set { SetValue(EmbedFontsProperty, value); }
        }

        /// <summary>
        /// Captions for the two buttons that close the dialog.
        /// </summary>
        public static readonly DependencyProperty OkButtonTextProperty = DependencyProperty.Register("OkButtonText", typeof(string), typeof(PdfOptionsDialog));

        public string OkButtonText
        {
            get { return (string)GetValue(OkButtonTextProperty); }
            set { SetValue(OkButtonTextProperty, value); }
        }

        public static readonly DependencyProperty CancelButtonTextProperty = DependencyProperty.Register("CancelButtonText", typeof(string), typeof(PdfOptionsDialog));

        public string CancelButtonText
        {
            get { return (string)GetValue(CancelButtonTextProperty); }
            set { SetValue(CancelButtonTextProperty, value); }
        }

        /// <summary>
        /// Caption for the image reuse check box, whose state is saved as ReuseImage.
        /// </summary>
        public static readonly DependencyProperty ImageReusingProperty = DependencyProperty.Register("ImageReusing", typeof(string), typeof(PdfOptionsDialog));

        public string ImageReusing
        {
            get { return (string)GetValue(ImageReusingProperty); }
            set { SetValue(ImageReusingProperty, value); }
        }
        #endregion
        /// <summary>
        /// Raised after valid settings have been saved and the window has been closed. The event
        /// args are always empty, so subscribers read the result from the viewer's PdfExportOption.
        /// </summary>
        public event EventHandler ParametersAccepted;
        /// <summary>
        /// Raises ParametersAccepted only when at least one handler is attached.
        /// </summary>
        private void OnParametersAccepted()
        {
            if (ParametersAccepted != null)
            {
                ParametersAccepted(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// False from the start of a template change until TemplateApplyed has filled every
        /// control. While it is false, Checked and Unchecked events fired during loading do not
        /// call UpdateControls on a half-filled dialog.
        /// </summary>
        bool isLoaded = false;

        /// <summary>
        /// Template parts; CollectControls assigns every one of these fields and assigns them again
        /// whenever the content template changes.
        /// </summary>
        GarteTo.Reporting.WPF.Controls.GroupBox _imageSettingsGroupBox;
        RadioButton _keepOriginalRadioButton;
        RadioButton _customResolutionRadioButton;
        ComboBox _customResolutionComboBox;
        TextBlock _imageQualityTextBlock;
        NumericUpDown _imageQualityNumericUpDown;
        Slider _imageQualitySlider;
        GarteTo.Reporting.WPF.Controls.GroupBox _securitySettingsGroupBox;
        TextBlock _encryptionLevelTextBlock;
        RadioButton _encryptionLevelNoneRadioButton;
        RadioButton _encryptionLevelLowRadioButton;
        RadioButton _encryptionLevelHighRadioButton;
        CheckBox _requiredPassCheckBox;
        TextBlock _documentOpenPasswordTextBlock;
        PasswordBox _documentOpenPasswordPasswordBox;
        CheckBox _generateChangePermissionsCheckBox;
        TextBlock _changeParmissionsPaswordTextBlock;
        PasswordBox _changeParmissionsPaswordPasswordBox;
        CheckBox _allowPrintingCheckBox;
        CheckBox _allowCommentingCheckBox;
        CheckBox _allowChangingCheckBox;
        CheckBox _allowCopyingCheckBox;
        CheckBox _compressCheckBox;
        CheckBox _embedFontsCheckBox;
        CheckBox _reuseImageCheckBox;
        /// <summary>
        /// Internal, so other code in this assembly can reach the OK button.
        /// </summary>
        internal Button _oKButton;
        Button _cancelButton;
        CheckBox _openAfterCheckBox;
        /// <summary>
        /// Edits the page range; it is given the viewer in WindowContentTemplateChanged before
        /// ApplyOption sets its PageRange.
        /// </summary>
        PagesRangeControl _pagesRangeControl;

        /// <summary>
        /// Fills every template-part field through LoadElement, passing a lambda that names the
        /// field. It must run before any handler is attached or any control is read.
        /// </summary>
        private void CollectControls()
        {
            _imageSettingsGroupBox = LoadElement<GarteTo.Reporting.WPF.Controls.GroupBox>(() => _imageSettingsGroupBox);
            _keepOriginalRadioButton = LoadElement<RadioButton>(() => _keepOriginalRadioButton);
            _customResolutionRadioButton = LoadElement<RadioButton>(() => _customResolutionRadioButton);
            _customResolutionComboBox = LoadElement<ComboBox>(() => _customResolutionComboBox);
            _imageQualityTextBlock = LoadElement<TextBlock>(() => _imageQualityTextBlock);
            _imageQualityNumericUpDown = LoadElement<NumericUpDown>(() => _imageQualityNumericUpDown);
            _imageQualitySlider = LoadElement<Slider>(() => _imageQualitySlider);
            _securitySettingsGroupBox = LoadElement<GarteTo.Reporting.WPF.Controls.GroupBox>(() => _securitySettingsGroupBox);
            _encryptionLevelTextBlock = LoadElement<TextBlock>(() => _encryptionLevelTextBlock);
            _encryptionLevelNoneRadioButton = LoadElement<RadioButton>(() => _encryptionLevelNoneRadioButton);
            _encryptionLevelLowRadioButton = LoadElement<RadioButton>(() => _encryptionLevelLowRadioButton);
            _encryptionLevelHighRadioButton = LoadElement<RadioButton>(() => _encryptionLevelHighRadioButton);
            _requiredPassCheckBox = LoadElement<CheckBox>(() => _requiredPassCheckBox);
            _documentOpenPasswordTextBlock = LoadElement<TextBlock>(() => _documentOpenPasswordTextBlock);
            _documentOpenPasswordPasswordBox = LoadElement<PasswordBox>(() => _documentOpenPasswordPasswordBox);
            _generateChangePermissionsCheckBox = LoadElement<CheckBox>(() => _generateChangePermissionsCheckBox);
            _changeParmissionsPaswordTextBlock = LoadElement<TextBlock>(() => _changeParmissionsPaswordTextBlock);
            _changeParmissionsPaswordPasswordBox = LoadElement<PasswordBox>(() => _changeParmissionsPaswordPasswordBox);
            _allowPrintingCheckBox = LoadElement<CheckBox>(() => _allowPrintingCheckBox);
            _allowCommentingCheckBox = LoadElement<CheckBox>(() => _allowCommentingCheckBox);
            _allowChangingCheckBox = LoadElement<CheckBox>(() => _allowChangingCheckBox);
            _allowCopyingCheckBox = LoadElement<CheckBox>(() => _allowCopyingCheckBox);
            _compressCheckBox = LoadElement<CheckBox>(() => _compressCheckBox);
            _embedFontsCheckBox = LoadElement<CheckBox>(() => _embedFontsCheckBox);
            _reuseImageCheckBox = LoadElement<CheckBox>(() => _reuseImageCheckBox);
            _oKButton = LoadElement<Button>(() => _oKButton);
            _cancelButton = LoadElement<Button>(() => _cancelButton);
            _openAfterCheckBox = LoadElement<CheckBox>(() => _openAfterCheckBox);
            _pagesRangeControl = LoadElement<PagesRangeControl>(() => _pagesRangeControl);
        }
        /// <summary>
        /// The viewer whose style, localization manager and PdfExportOption this dialog uses; it is
        /// set once, in the constructor.
        /// </summary>
        private ReportViewer reportViewer;
        /// <summary>
        /// Binds the window's Style to the viewer's PDFOptionsDialogStyle property, so a style
        /// change on the viewer reaches this dialog. The controls are not available until
        /// WindowContentTemplateChanged runs.
        /// </summary>
        public PdfOptionsDialog(ReportViewer reportViewer)
        {
            this.reportViewer = reportViewer;
            this.SetBinding(FrameworkElement.StyleProperty, new System.Windows.Data.Binding("PDFOptionsDialogStyle") { Source = reportViewer });
        }
        /// <summary>
        /// Runs each time the window's content template is replaced and rebuilds the dialog around
        /// the new control tree.
        /// </summary>
        protected override void WindowContentTemplateChanged(ControlTemplate oldValue, ControlTemplate newValue)
        {
            base.WindowContentTemplateChanged(oldValue, newValue);
            // Reset first, so that setting check states while reloading does not trigger
            // UpdateControls.
            isLoaded = false;
            // Handlers are removed from the previous template's controls only when there was one.
            // At this point the fields still point to those old controls, because CollectControls
            // has not run yet.
            if (oldValue != null)
            {
                UnsubscribeToEvents();
            }
            // CollectControls swaps the fields over to the new template's controls before
            // SubscribeToEvents attaches handlers to them.
            CollectControls();
            _pagesRangeControl.SetReportViewer(reportViewer);
            SubscribeToEvents();
            // Each string is bound by key, so the property follows the localization manager.
            // TemplateApplyed later copies the values current at that time into the controls.
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, Window.TitleProperty, "PdfOptionsDialogTitle");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, ImageSettingsProperty, "PdfOptionsDialogImageSettings");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, KeepOriginalProperty, "PdfOptionsDialogKeepOriginal");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, CustomResolutionProperty, "PdfOptionsDialogCustomResolution");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, ImageQualityProperty, "PdfOptionsDialogImageQuality");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, SecuritySettingsProperty, "PdfOptionsDialogSecuritySettings");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, EncryptionLevelProperty, "PdfOptionsDialogEncryptionLevel");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, EncryptionLevelNoneProperty, "PdfOptionsDialogNone");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, EncryptionLevelLowProperty, "PdfOptionsDialogLow");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, EncryptionLevelHighProperty, "PdfOptionsDialogHigh");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, RequiredPasswordProperty, "PdfOptionsDialogRequiredPassword");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, DocumentOPTextProperty, "PdfOptionsDialogDocumentOPText");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, GenerateChangePermissionsProperty, "PdfOptionsDialogGenerateChangePermissions");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, ChangeParmissionsPaswordTextProperty, "PdfOptionsDialogChangeParmissionsPaswordText");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, AllowPrintingProperty, "PdfOptionsDialogAllowPrinting");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, AllowCommentingProperty, "PdfOptionsDialogAllowCommenting");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, AllowChangingProperty, "PdfOptionsDialogAllowChanging");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, AllowCopyingProperty, "PdfOptionsDialogAllowCopying");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, CompressProperty, "PdfOptionsDialogCompress");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, OpenaAfterProperty, "CommonDialogOpenAfter");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, EmbedFontsProperty, "PdfOptionsDialogEmbedFonts");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, OkButtonTextProperty, "PdfOptionsDialogOK");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, CancelButtonTextProperty, "PdfOptionsDialogCancel");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, ImageReusingProperty, "PdfOptionsDialogImageReusing");
            // Seven fixed resolutions. ApplyOption selects the entry whose ResolutionValue equals
            // the stored ImageResolution, so any stored value has to be one of these.
            _customResolutionComboBox.Items.Add(new ImageResolutionValue(72));
            _customResolutionComboBox.Items.Add(new ImageResolutionValue(96));
            _customResolutionComboBox.Items.Add(new ImageResolutionValue(120));
            _customResolutionComboBox.Items.Add(new ImageResolutionValue(150));
            _customResolutionComboBox.Items.Add(new ImageResolutionValue(200));
            _customResolutionComboBox.Items.Add(new ImageResolutionValue(300));
            _customResolutionComboBox.Items.Add(new ImageResolutionValue(600));
            // Selects the second entry, 96, by default; this remains the selection when the viewer
            // has no stored options.
            _customResolutionComboBox.SelectedIndex = 1;
            // Has to come after the list is filled, because ApplyOption searches it.
            TemplateApplyed();
        }

        /// <summary>
        /// Detaches the same handlers that SubscribeToEvents attaches. The two lists must stay in
        /// step, or a replaced template would leave handlers on old controls.
        /// </summary>
        private void UnsubscribeToEvents()
        {

            _keepOriginalRadioButton.Checked -= Checked_change;
            _customResolutionRadioButton.Checked -= Checked_change;
            _encryptionLevelNoneRadioButton.Checked -= Checked_change;
            _encryptionLevelLowRadioButton.Checked -= Checked_change;
            _encryptionLevelHighRadioButton.Checked -= Checked_change;
            _requiredPassCheckBox.Checked -= Checked_change;
            _requiredPassCheckBox.Unchecked -= Checked_change;
            _generateChangePermissionsCheckBox.Checked -= Checked_change;
            _generateChangePermissionsCheckBox.Unchecked -= Checked_change;
            _oKButton.Click -= OKButton_Click;
            _cancelButton.Click -= CancelButton_Click;
        }

        /// <summary>
        /// The radio buttons are hooked only on Checked. The two check boxes also need Unchecked,
        /// because both of their states change what UpdateControls enables.
        /// </summary>
        private void SubscribeToEvents()
        {
            _keepOriginalRadioButton.Checked += Checked_change;
            _customResolutionRadioButton.Checked += Checked_change;
            _encryptionLevelNoneRadioButton.Checked += Checked_change;
            _encryptionLevelLowRadioButton.Checked += Checked_change;
            _encryptionLevelHighRadioButton.Checked += Checked_change;
            _requiredPassCheckBox.Checked += Checked_change;
            _requiredPassCheckBox.Unchecked += Checked_change;
            _generateChangePermissionsCheckBox.Checked += Checked_change;
            _generateChangePermissionsCheckBox.Unchecked += Checked_change;
            _oKButton.Click += OKButton_Click;
            _cancelButton.Click += CancelButton_Click;

        }
        /// <summary>
        /// Loads the stored options while isLoaded is still false, then copies the localized
        /// captions, sets isLoaded and evaluates enabled states once for the final values.
        /// </summary>
        private void TemplateApplyed()
        {
            ApplyOption();
            // These plain assignments copy the text current at this moment. A later change to
            // ImageSettings or the other caption properties reaches the controls only when the
            // template is applied again.
            _imageSettingsGroupBox.Header = ImageSettings;
            _keepOriginalRadioButton.Content = KeepOriginal;
            _customResolutionRadioButton.Content = CustomResolution;
            _imageQualityTextBlock.Text = ImageQuality;
            _compressCheckBox.Content = Compress;
            _openAfterCheckBox.Content = OpenaAfter;
            _embedFontsCheckBox.Content = EmbedFonts;
            _securitySettingsGroupBox.Header = SecuritySettings;
            _encryptionLevelTextBlock.Text = EncryptionLevel;
            _encryptionLevelHighRadioButton.Content = EncryptionLevelHigh;
            _encryptionLevelLowRadioButton.Content = EncryptionLevelLow;
            _encryptionLevelNoneRadioButton.Content = EncryptionLevelNone;
            _requiredPassCheckBox.Content = RequiredPassword;
            _documentOpenPasswordTextBlock.Text = DocumentOPText;
            _generateChangePermissionsCheckBox.Content = GenerateChangePermissions;
            _changeParmissionsPaswordTextBlock.Text = ChangeParmissionsPaswordText;
            _allowPrintingCheckBox.Content = AllowPrinting;
            _allowCommentingCheckBox.Content = AllowCommenting;
            _allowChangingCheckBox.Content = AllowChanging;
            _allowCopyingCheckBox.Content = AllowCopying;
            _oKButton.Content = OkButtonText;
            _cancelButton.Content = CancelButtonText;
            _reuseImageCheckBox.Content = ImageReusing;
            // Set only after every control holds its final value; from here on, Checked_change
            // reacts to the user's clicks.
            isLoaded = true;
            UpdateControls();
        }
        /// <summary>
        /// Copies the viewer's stored options into the controls. When PdfExportOption is null, the
        /// controls keep their template defaults and the resolution stays at 96.
        /// </summary>
        private void ApplyOption()
        {
            if (reportViewer.PdfExportOption != null)
            {
                // The page range is restored together with the other options, so reopening the
                // dialog shows the last accepted range.
                _pagesRangeControl.PageRange = reportViewer.PdfExportOption.PagesRange;
                _keepOriginalRadioButton.IsChecked = reportViewer.PdfExportOption.KeepOriginalImageResolutionAndQuality;
                // First throws InvalidOperationException when no listed resolution matches, for
                // example a stored 100. A stored 150 selects the fourth entry: 72, 96, 120, then
                // 150.
                _customResolutionComboBox.SelectedValue =
                    _customResolutionComboBox.Items.Cast<object>().Select(u => (ImageResolutionValue)u).
                        First(u => u.ResolutionValue == reportViewer.PdfExportOption.ImageResolution);
                _imageQualityNumericUpDown.Value = reportViewer.PdfExportOption.ImageQuality;
                _compressCheckBox.IsChecked = reportViewer.PdfExportOption.Compress;
                _openAfterCheckBox.IsChecked = reportViewer.PdfExportOption.OpenAfter;
                _embedFontsCheckBox.IsChecked = reportViewer.PdfExportOption.EmbedFonts;
                // Each radio button is set from its own comparison, so a button is checked only
                // when the stored level equals its value.
                _encryptionLevelNoneRadioButton.IsChecked = reportViewer.PdfExportOption.SecurityLevel == SecurityLevel.None;
                _encryptionLevelLowRadioButton.IsChecked = reportViewer.PdfExportOption.SecurityLevel == SecurityLevel.Low40RC4;
                _encryptionLevelHighRadioButton.IsChecked = reportViewer.PdfExportOption.SecurityLevel == SecurityLevel.High128RC4;
                // Checked whenever the stored user password is not the empty string; a null
                // password also passes this comparison.
                _requiredPassCheckBox.IsChecked = reportViewer.PdfExportOption.UserPassword != "";
                _documentOpenPasswordPasswordBox.Password = reportViewer.PdfExportOption.UserPassword;
                // Checked only when the stored change-permissions password is empty. Through
                // UpdateControls, a checked box leaves that password box disabled.
                _generateChangePermissionsCheckBox.IsChecked = reportViewer.PdfExportOption.ChangePermissionsPassword == "";
                _changeParmissionsPaswordPasswordBox.Password = reportViewer.PdfExportOption.ChangePermissionsPassword;
                _allowPrintingCheckBox.IsChecked = reportViewer.PdfExportOption.AllowPrinting;
                _allowCommentingCheckBox.IsChecked = reportViewer.PdfExportOption.AllowCommenting;
                _allowChangingCheckBox.IsChecked = reportViewer.PdfExportOption.AllowChangingDocument;
                _allowCopyingCheckBox.IsChecked = reportViewer.PdfExportOption.AllowCopyingContent;
                _reuseImageCheckBox.IsChecked = reportViewer.PdfExportOption.ReuseImage;
            }
        }
        /// <summary>
        /// Writes the controls back into the viewer's PdfExportOption. It creates the object first
        /// when it is absent, so after acceptance the viewer always holds one.
        /// </summary>
        private void SaveOption()
        {
            if (reportViewer.PdfExportOption == null)
            {
                reportViewer.PdfExportOption = new PdfExportOptions();
            }
            // OKButton_Click calls SaveOption only after _pagesRangeControl.IsValid is true, so
            // the range stored here has passed that check.
            reportViewer.PdfExportOption.PagesRange = _pagesRangeControl.PageRange;
            // A null IsChecked, the indeterminate state, is saved as false, and the same holds for
            // every check box below.
            reportViewer.PdfExportOption.KeepOriginalImageResolutionAndQuality = _keepOriginalRadioButton.IsChecked.HasValue && _keepOriginalRadioButton.IsChecked.Value;
            // Parses the text of the item shown in the combo box, so the selected entry's text
            // must read as an integer or int.Parse throws FormatException. Resolution and quality
            // are saved even when Keep original is chosen and their controls are disabled.
            reportViewer.PdfExportOption.ImageResolution = int.Parse(_customResolutionComboBox.SelectionBoxItem.ToString());
            reportViewer.PdfExportOption.ImageQuality = _imageQualityNumericUpDown.Value;
            reportViewer.PdfExportOption.Compress = _compressCheckBox.IsChecked.HasValue && _compressCheckBox.IsChecked.Value;
            reportViewer.PdfExportOption.OpenAfter = _openAfterCheckBox.IsChecked.HasValue && _openAfterCheckBox.IsChecked.Value;
            reportViewer.PdfExportOption.EmbedFonts = _embedFontsCheckBox.IsChecked.HasValue && _embedFontsCheckBox.IsChecked.Value;
            // Turns the three radio buttons into a SecurityLevel through GetEncryptionLevel2.
            reportViewer.PdfExportOption.SecurityLevel = GetEncryptionLevel2();
            // Both passwords are saved as typed, even when their boxes are disabled by the current
            // choices.
            reportViewer.PdfExportOption.UserPassword = _documentOpenPasswordPasswordBox.Password;
            reportViewer.PdfExportOption.ChangePermissionsPassword = _changeParmissionsPaswordPasswordBox.Password;
            reportViewer.PdfExportOption.AllowPrinting = _allowPrintingCheckBox.IsChecked.HasValue && _allowPrintingCheckBox.IsChecked.Value;
            reportViewer.PdfExportOption.AllowCommenting = _allowCommentingCheckBox.IsChecked.HasValue && _allowCommentingCheckBox.IsChecked.Value;
            reportViewer.PdfExportOption.AllowChangingDocument = _allowChangingCheckBox.IsChecked.HasValue && _allowChangingCheckBox.IsChecked.Value;
            reportViewer.PdfExportOption.AllowCopyingContent = _allowCopyingCheckBox.IsChecked.HasValue && _allowCopyingCheckBox.IsChecked.Value;
            reportViewer.PdfExportOption.ReuseImage = _reuseImageCheckBox.IsChecked.HasValue && _reuseImageCheckBox.IsChecked.Value;
        }
        /// <summary>
        /// Accepts only when a resolution is selected and the page range is valid. Otherwise the
        /// dialog stays open and only the page range control's error mark is updated.
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (ValidateValue() && _pagesRangeControl.IsValid)
            {
                SaveOption();
                Close();
                // The event goes through CallActionAfterClose after Close, so handlers run once
                // the options are saved and the window has been asked to close.
                CallActionAfterClose(() => OnParametersAccepted());
            }
            else
            {
                // The error mark reflects only the page range. When the range is valid and the
                // failure came from an empty resolution selection, any earlier mark is cleared and
                // no other control is marked.
                if (!_pagesRangeControl.IsValid)
                {
                    _pagesRangeControl.SetErrorMark();
                }
                else
                {
                    _pagesRangeControl.UnsetErrorMark();
                }
            }
        }
        /// <summary>
        /// hasError starts true and becomes false only when SelectedIndex is -1, so true means a
        /// resolution is selected.
        /// </summary>
        private bool ValidateValue()
        {
            var hasError = true;
            if (_customResolutionComboBox.SelectedIndex == -1)
            {
                hasError = false;
            }
            return hasError;
        }

        /// <summary>
        /// Turns a toggle's state into an int: true gives 1, while false and the indeterminate null
        /// both give 0.
        /// </summary>
        private int OneOrZero(System.Windows.Controls.Primitives.ToggleButton control)
        {
            return !control.IsChecked.HasValue || !control.IsChecked.Value ? 0 : 1;
        }
        /// <summary>
        /// Numeric form of the encryption choice: 0 when None is checked, otherwise 1 when Low is
        /// checked, otherwise 2.
        /// </summary>
        private int GetEncryptionLevel()
        {
            if (OneOrZero(_encryptionLevelNoneRadioButton) == 1)
            {
                return 0;
            }
            else if (OneOrZero(_encryptionLevelLowRadioButton) == 1)
            {
                return 1;
            }
            return 2;
        }
        /// <summary>
        /// The same choice as a SecurityLevel. When neither None nor Low is checked, including when
        /// no button is checked at all, the result is High128RC4.
        /// </summary>
        private SecurityLevel GetEncryptionLevel2()
        {
            if (OneOrZero(_encryptionLevelNoneRadioButton) == 1)
            {
                return SecurityLevel.None;
            }
            else if (OneOrZero(_encryptionLevelLowRadioButton) == 1)
            {
                return SecurityLevel.Low40RC4;
            }
            return SecurityLevel.High128RC4;
        }
        /// <summary>
        /// Closes without saving, so PdfExportOption keeps its previous values and
        /// ParametersAccepted is not raised.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shared handler for the five radio buttons and the two check boxes; it does nothing until
        /// TemplateApplyed has set isLoaded.
        /// </summary>
        private void Checked_change(object sender, RoutedEventArgs e)
        {
            if (isLoaded)
            {
                UpdateControls();
            }
        }

        /// <summary>
        /// Sets enabled states from the current choices in three stages whose order matters: first
        /// the image settings, then the whole security group, then the two password boxes.
        /// </summary>
        private void UpdateControls()
        {
            // Keep original disables the resolution combo box, the quality box and the quality
            // slider; a null IsChecked counts as unchecked.
            if (_keepOriginalRadioButton.IsChecked != null && (bool)_keepOriginalRadioButton.IsChecked)
            {
                _customResolutionComboBox.IsEnabled = false;
                _imageQualityNumericUpDown.IsEnabled = false;
                _imageQualitySlider.IsEnabled = false;
            }
            else
            {
                _customResolutionComboBox.IsEnabled = true;
                _imageQualityNumericUpDown.IsEnabled = true;
                _imageQualitySlider.IsEnabled = true;

            }
            // Encryption level None disables every security control; any other state of that
            // button enables them all.
            if (_encryptionLevelNoneRadioButton.IsChecked != null && (bool)_encryptionLevelNoneRadioButton.IsChecked)
            {
                _requiredPassCheckBox.IsEnabled = false;
                _documentOpenPasswordPasswordBox.IsEnabled = false;
                _generateChangePermissionsCheckBox.IsEnabled = false;
                _changeParmissionsPaswordPasswordBox.IsEnabled = false;
                _allowPrintingCheckBox.IsEnabled = false;
                _allowCommentingCheckBox.IsEnabled = false;
                _allowChangingCheckBox.IsEnabled = false;
                _allowCopyingCheckBox.IsEnabled = false;
            }
            else
            {
                _requiredPassCheckBox.IsEnabled = true;
                _documentOpenPasswordPasswordBox.IsEnabled = true;
                _generateChangePermissionsCheckBox.IsEnabled = true;
                _changeParmissionsPaswordPasswordBox.IsEnabled = true;
                _allowPrintingCheckBox.IsEnabled = true;
                _allowCommentingCheckBox.IsEnabled = true;
                _allowChangingCheckBox.IsEnabled = true;
                _allowCopyingCheckBox.IsEnabled = true;
            }
            // These two checks run after the encryption block and set the password boxes on their
            // own terms. For example, with None chosen and the required-password box checked, the
            // open-password box ends up enabled.
            if (_requiredPassCheckBox.IsChecked != null && (bool)_requiredPassCheckBox.IsChecked)
            {
                _documentOpenPasswordPasswordBox.IsEnabled = true;
            }
            else
            {
                _documentOpenPasswordPasswordBox.IsEnabled = false;
            }
            // Checking the generate-change-permissions box disables the change-permissions
            // password box, and clearing it enables the box.
            if (_generateChangePermissionsCheckBox.IsChecked != null && (bool)_generateChangePermissionsCheckBox.IsChecked)
            {
                _changeParmissionsPaswordPasswordBox.IsEnabled = false;
            }
            else
            {
                _changeParmissionsPaswordPasswordBox.IsEnabled = true;
            }
        }
    }

}
