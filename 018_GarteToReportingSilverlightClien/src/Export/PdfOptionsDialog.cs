/*
 * Shows a modal child window where the user picks PDF export options for a report viewer, and
 * turns them into a query string. The constructor binds localized label texts into string
 * dependency properties and fills the resolution list. On Loaded, the viewer's saved
 * PdfExportOption is pushed into the controls, the texts are copied onto them and the enable
 * states are worked out. After loading, checkbox and radio changes re-run UpdateControls. OK
 * validates, writes the controls back into the viewer's PdfExportOption, stores the encoded
 * settings in ExportOptions and closes with a true result; Cancel closes with false and leaves the
 * stored options untouched.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace GarteTo.Reporting.Silverlight.Client.Export
{
    public partial class PdfOptionsDialog : ChildWindow
    {
        #region Depenency Properties

        /// <summary>
        /// Most of the string properties below hold a localized caption. The constructor binds each
        /// one to a localization key, and PdfOptionsDialog_Loaded copies it into its control. They
        /// are registered without metadata, so each reads null until its binding supplies a value.
        /// </summary>
        public static readonly DependencyProperty ImageSettingsProperty = DependencyProperty.Register("ImageSettings", typeof(string), typeof(PdfOptionsDialog), null);
        public string ImageSettings
        {
            get { return (string)GetValue(ImageSettingsProperty); }
            set { SetValue(ImageSettingsProperty, value); }
        }

        public static readonly DependencyProperty KeepOriginalProperty = DependencyProperty.Register("KeepOriginal", typeof(string), typeof(PdfOptionsDialog), null);
        public string KeepOriginal
        {
            get { return (string)GetValue(KeepOriginalProperty); }
            set { SetValue(KeepOriginalProperty, value); }
        }

        public static readonly DependencyProperty CustomResolutionProperty = DependencyProperty.Register("CustomResolution", typeof(string), typeof(PdfOptionsDialog), null);
        public string CustomResolution
        {
            get { return (string)GetValue(CustomResolutionProperty); }
            set { SetValue(CustomResolutionProperty, value); }
        }

        public static readonly DependencyProperty ImageQualityProperty = DependencyProperty.Register("ImageQuality", typeof(string), typeof(PdfOptionsDialog), null);
        public string ImageQuality
        {
            get { return (string)GetValue(ImageQualityProperty); }
            set { SetValue(ImageQualityProperty, value); }
        }

        public static readonly DependencyProperty SecuritySettingsProperty = DependencyProperty.Register("SecuritySettings", typeof(string), typeof(PdfOptionsDialog), null);
        public string SecuritySettings
        {
            get { return (string)GetValue(SecuritySettingsProperty); }
            set { SetValue(SecuritySettingsProperty, value); }
        }

        public static readonly DependencyProperty EncryptionLevelProperty = DependencyProperty.Register("EncryptionLevel", typeof(string), typeof(PdfOptionsDialog), null);
        public string EncryptionLevel
        {
            get { return (string)GetValue(EncryptionLevelProperty); }
            set { SetValue(EncryptionLevelProperty, value); }
        }

        public static readonly DependencyProperty EncryptionLevelNoneProperty = DependencyProperty.Register("EncryptionLevelNone", typeof(string), typeof(PdfOptionsDialog), null);
        public string EncryptionLevelNone
        {
            get { return (string)GetValue(EncryptionLevelNoneProperty); }
            set { SetValue(EncryptionLevelNoneProperty, value); }
        }

        public static readonly DependencyProperty EncryptionLevelLowProperty = DependencyProperty.Register("EncryptionLevelLow", typeof(string), typeof(PdfOptionsDialog), null);
        public string EncryptionLevelLow
        {
            get { return (string)GetValue(EncryptionLevelLowProperty); }
            set { SetValue(EncryptionLevelLowProperty, value); }
        }

        public static readonly DependencyProperty EncryptionLevelHighProperty = DependencyProperty.Register("EncryptionLevelHigh", typeof(string), typeof(PdfOptionsDialog), null);
        public string EncryptionLevelHigh
        {
            get { return (string)GetValue(EncryptionLevelHighProperty); }
            set { SetValue(EncryptionLevelHighProperty, value); }
        }

        public static readonly DependencyProperty RequiredPasswordProperty = DependencyProperty.Register("RequiredPassword", typeof(string), typeof(PdfOptionsDialog), null);
        public string RequiredPassword
        {
            get { return (string)GetValue(RequiredPasswordProperty); }
            set { SetValue(RequiredPasswordProperty, value); }
        }

        public static readonly DependencyProperty DocumentOPTextProperty = DependencyProperty.Register("DocumentOPText", typeof(string), typeof(PdfOptionsDialog), null);
        public string DocumentOPText
        {
            get { return (string)GetValue(DocumentOPTextProperty); }
            set { SetValue(DocumentOPTextProperty, value); }
        }

        public static readonly DependencyProperty GenerateChangePermissionsProperty = DependencyProperty.Register("GenerateChangePermissions", typeof(string), typeof(PdfOptionsDialog), null);
        public string GenerateChangePermissions
        {
            get { return (string)GetValue(GenerateChangePermissionsProperty); }
            set { SetValue(GenerateChangePermissionsProperty, value); }
        }

        public static readonly DependencyProperty ChangeParmissionsPaswordTextProperty = DependencyProperty.Register("ChangeParmissionsPaswordText", typeof(string), typeof(PdfOptionsDialog), null);
        public string ChangeParmissionsPaswordText
        {
            get { return (string)GetValue(ChangeParmissionsPaswordTextProperty); }
            set { SetValue(ChangeParmissionsPaswordTextProperty, value); }
        }

        public static readonly DependencyProperty AllowPrintingProperty = DependencyProperty.Register("AllowPrinting", typeof(string), typeof(PdfOptionsDialog), null);
        public string AllowPrinting
        {
            get { return (string)GetValue(AllowPrintingProperty); }
            set { SetValue(AllowPrintingProperty, value); }
        }

        public static readonly DependencyProperty AllowCommentingProperty = DependencyProperty.Register("AllowCommenting", typeof(string), typeof(PdfOptionsDialog), null);
        public string AllowCommenting
        {
            get { return (string)GetValue(AllowCommentingProperty); }
            set { SetValue(AllowCommentingProperty, value); }
        }

        public static readonly DependencyProperty AllowChangingProperty = DependencyProperty.Register("AllowChanging", typeof(string), typeof(PdfOptionsDialog), null);
        public string AllowChanging
        {
            get { return (string)GetValue(AllowChangingProperty); }
            set { SetValue(AllowChangingProperty, value); }
        }

        public static readonly DependencyProperty AllowCopyingProperty = DependencyProperty.Register("AllowCopying", typeof(string), typeof(PdfOptionsDialog), null);
        public string AllowCopying
        {
            get { return (string)GetValue(AllowCopyingProperty); }
            set { SetValue(AllowCopyingProperty, value); }
        }

        public static readonly DependencyProperty CompressProperty = DependencyProperty.Register("Compress", typeof(string), typeof(PdfOptionsDialog), null);
        public string Compress
        {
            get { return (string)GetValue(CompressProperty); }
            set { SetValue(CompressProperty, value); }
        }

        public static readonly DependencyProperty EmbedFontsProperty = DependencyProperty.Register("EmbedFonts", typeof(string), typeof(PdfOptionsDialog), null);
        public string EmbedFonts
        {
            get { return (string)GetValue(EmbedFontsProperty); }
            set { SetValue(EmbedFontsProperty, value); }
        }

        public static readonly DependencyProperty OkButtonTextProperty = DependencyProperty.Register("OkButtonText", typeof(string), typeof(PdfOptionsDialog), null);
        public string OkButtonText
        {
            get { return (string)GetValue(OkButtonTextProperty); }
            set { SetValue(OkButtonTextProperty, value); }
        }

        public static readonly DependencyProperty CancelButtonTextProperty = DependencyProperty.Register("CancelButtonText", typeof(string), typeof(PdfOptionsDialog), null);
        public string CancelButtonText
        {
            get { return (string)GetValue(CancelButtonTextProperty); }
            set { SetValue(CancelButtonTextProperty, value); }
        }

        /// <summary>
        /// Not bound to a localization key. OKButton_Click fills it with the encoded option string
        /// just before it sets DialogResult to true, so it is empty or stale until then.
        /// </summary>
        public static readonly DependencyProperty ExportOptionsProperty = DependencyProperty.Register("ExportOptions", typeof(string), typeof(PdfOptionsDialog), null);
        public string ExportOptions
        {
            get { return (string)GetValue(ExportOptionsProperty); }
            set { SetValue(ExportOptionsProperty, value); }
        }
        
        public static readonly DependencyProperty ImageReusingProperty = DependencyProperty.Register("ImageReusing", typeof(string), typeof(PdfOptionsDialog), null);
        public string ImageReusing
        {
            get { return (string)GetValue(ImageReusingProperty); }
            set { SetValue(ImageReusingProperty, value); }
        }
        #endregion

        /// <summary>
        /// The order matters here. Named controls such as pagesRangeControl and
        /// customResolutionCBox exist only after InitializeComponent, so every step that touches
        /// them comes after that call.
        /// </summary>
        public PdfOptionsDialog(ReportViewer reportViewer)
        {
            this.reportViewer = reportViewer;

            // Keeps Checked_change from running UpdateControls until PdfOptionsDialog_Loaded has
            // set up all controls.
            isLoaded = false;
            InitializeComponent();
            Loaded += PdfOptionsDialog_Loaded;
            pagesRangeControl.SetReportViewer(reportViewer);

            // Takes the dialog's Style from the viewer's PDFOptionsDialogStyle property, so a
            // style change on the viewer reaches the dialog through the binding.
            Binding blockStyle = new Binding("PDFOptionsDialogStyle");
            blockStyle.Source = reportViewer;
            SetBinding(StyleProperty, blockStyle);

            // Each call ties a dependency property of this dialog to a localization key. The title
            // is bound directly, while the other captions reach their controls only when
            // PdfOptionsDialog_Loaded copies them.
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, TitleProperty, "PdfOptionsDialogTitle");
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
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, EmbedFontsProperty, "PdfOptionsDialogEmbedFonts");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, OkButtonTextProperty, "PdfOptionsDialogOK");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, CancelButtonTextProperty, "PdfOptionsDialogCancel");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, ImageReusingProperty, "PdfOptionsDialogImageReusing");

            // These seven resolutions are the only values ApplyOption can select. A saved
            // ImageResolution outside this list makes its First call throw.
            customResolutionCBox.Items.Add(new ImageResolutionValue(72));
            customResolutionCBox.Items.Add(new ImageResolutionValue(96));
            customResolutionCBox.Items.Add(new ImageResolutionValue(120));
            customResolutionCBox.Items.Add(new ImageResolutionValue(150));
            customResolutionCBox.Items.Add(new ImageResolutionValue(200));
            customResolutionCBox.Items.Add(new ImageResolutionValue(300));
            customResolutionCBox.Items.Add(new ImageResolutionValue(600));
            // Index 1 selects 96, which stays the default when the viewer has no saved
            // PdfExportOption and ApplyOption returns early.
            customResolutionCBox.SelectedIndex = 1;
        }

        /// <summary>
        /// Saved values go in first, then the captions are copied, and only after that is isLoaded
        /// set. Any Checked events raised while ApplyOption sets IsChecked are ignored, and the
        /// final UpdateControls call computes all enable states once.
        /// </summary>
        private void PdfOptionsDialog_Loaded(object sender, RoutedEventArgs e)
        {
            ApplyOption();

            // These are one-time copies of the bound strings. A later change to the localized text
            // does not reach the controls while the dialog is open.
            imageSettingsGroup.Header = ImageSettings;
            keepOriginal.Content = KeepOriginal;
            customResolution.Content = CustomResolution;
            imageQualityText.Text = ImageQuality;
            compress.Content = Compress;
            embedFonts.Content = EmbedFonts;
            securitySettingsGroup.Header = SecuritySettings;
            encryptionLevel.Text = EncryptionLevel;
            encryptionLevelHigh.Content = EncryptionLevelHigh;
            encryptionLevelLow.Content = EncryptionLevelLow;
            encryptionLevelNone.Content = EncryptionLevelNone;
            requiredPass.Content = RequiredPassword;
            documentOPText.Text = DocumentOPText;
            generateChangePermissions.Content = GenerateChangePermissions;
            changeParmissionsPaswordText.Text = ChangeParmissionsPaswordText;
            allowPrinting.Content = AllowPrinting;
            allowCommenting.Content = AllowCommenting;
            allowChanging.Content = AllowChanging;
            allowCopying.Content = AllowCopying;
            OKButton.Content = OkButtonText;
            CancelButton.Content = CancelButtonText;
            reuseImage.Content = ImageReusing;

            isLoaded = true;
            UpdateControls();
        }

        /// <summary>
        /// Copies the viewer's stored options into the controls. If nothing is stored, it returns
        /// at once and the XAML and constructor defaults remain.
        /// </summary>
        private void ApplyOption()
        {
            if (reportViewer.PdfExportOption == null)
                return;

            pagesRangeControl.PageRange = reportViewer.PdfExportOption.PagesRange;
            keepOriginal.IsChecked = reportViewer.PdfExportOption.KeepOriginalImageResolutionAndQuality;
            // Finds the list item whose ResolutionValue equals the stored resolution and selects
            // it. First throws InvalidOperationException when no item matches, for example for a
            // stored 110.
            customResolutionCBox.SelectedValue = customResolutionCBox.Items.Cast<object>().Select(u => (ImageResolutionValue)u).First(u => u.ResolutionValue == reportViewer.PdfExportOption.ImageResolution);
            imageQualityNUpDown.Value = reportViewer.PdfExportOption.ImageQuality;
            compress.IsChecked = reportViewer.PdfExportOption.Compress;
            embedFonts.IsChecked = reportViewer.PdfExportOption.EmbedFonts;

            // Sets one radio button per security level. A level other than these three leaves all
            // three unchecked, and GetSecurityLevel would then read the group as High128RC4.
            encryptionLevelNone.IsChecked = reportViewer.PdfExportOption.SecurityLevel == SecurityLevel.None;
            encryptionLevelLow.IsChecked = reportViewer.PdfExportOption.SecurityLevel == SecurityLevel.Low40RC4;
            encryptionLevelHigh.IsChecked = reportViewer.PdfExportOption.SecurityLevel == SecurityLevel.High128RC4;
            // Requires a password only when the stored user password is not the empty string, and
            // the password box shows the stored value either way.
            requiredPass.IsChecked = reportViewer.PdfExportOption.UserPassword != "";
            documentOpenPassword.Password = reportViewer.PdfExportOption.UserPassword;
            // The checkbox is checked when no change-permissions password is stored.
            // UpdateControls then disables the password box, and OKButton_Click leaves cpp empty.
            generateChangePermissions.IsChecked = reportViewer.PdfExportOption.ChangePermissionsPassword == "";
            changeParmissionsPasword.Password = reportViewer.PdfExportOption.ChangePermissionsPassword;
            allowPrinting.IsChecked = reportViewer.PdfExportOption.AllowPrinting;
            allowCommenting.IsChecked = reportViewer.PdfExportOption.AllowCommenting;
            allowChanging.IsChecked = reportViewer.PdfExportOption.AllowChangingDocument;
            allowCopying.IsChecked = reportViewer.PdfExportOption.AllowCopyingContent;

            reuseImage.IsChecked = reportViewer.PdfExportOption.ReuseImage;
        }

        /// <summary>
        /// The reverse of ApplyOption, writing every control back into the viewer's
        /// PdfExportOption. It creates that object if it is missing, so after OK the viewer always
        /// holds options that the next opening of the dialog will load.
        /// </summary>
        private void SaveOption()
        {            
            if (reportViewer.PdfExportOption == null)
                reportViewer.PdfExportOption = new PdfExportOptions();

            reportViewer.PdfExportOption.PagesRange = pagesRangeControl.PageRange;

            // Parses the text of the chosen item, so the string form of ImageResolutionValue must
            // be a plain integer. Otherwise int.Parse throws. ValidateValue has already made sure
            // that an item is selected.
            reportViewer.PdfExportOption.ImageResolution = int.Parse(customResolutionCBox.SelectionBoxItem.ToString());
            reportViewer.PdfExportOption.ImageQuality = (int)imageQualityNUpDown.Value;
            // A null IsChecked, the indeterminate state, counts as false here and in every similar
            // line below.
            reportViewer.PdfExportOption.KeepOriginalImageResolutionAndQuality = keepOriginal.IsChecked.HasValue && keepOriginal.IsChecked.Value;

            reportViewer.PdfExportOption.Compress = compress.IsChecked.HasValue && compress.IsChecked.Value;
            reportViewer.PdfExportOption.EmbedFonts = embedFonts.IsChecked.HasValue && embedFonts.IsChecked.Value;
            reportViewer.PdfExportOption.SecurityLevel = GetSecurityLevel();

            // Both passwords are stored as typed, whatever the state of their checkboxes. The
            // checkboxes act only later, when OKButton_Click builds the query string.
            reportViewer.PdfExportOption.UserPassword = documentOpenPassword.Password;
            reportViewer.PdfExportOption.ChangePermissionsPassword = changeParmissionsPasword.Password;
            reportViewer.PdfExportOption.AllowPrinting = allowPrinting.IsChecked.HasValue && allowPrinting.IsChecked.Value;
            reportViewer.PdfExportOption.AllowCommenting = allowCommenting.IsChecked.HasValue && allowCommenting.IsChecked.Value;
            reportViewer.PdfExportOption.AllowChangingDocument = allowChanging.IsChecked.HasValue && allowChanging.IsChecked.Value;
            reportViewer.PdfExportOption.AllowCopyingContent = allowCopying.IsChecked.HasValue && allowCopying.IsChecked.Value;

            reportViewer.PdfExportOption.ReuseImage = reuseImage.IsChecked.HasValue && reuseImage.IsChecked.Value;
        }

        /// <summary>
        /// Saving and closing both depend on two checks: a resolution must be selected, and the
        /// page range control must report a valid range. If either fails, the dialog stays open and
        /// the stored options are not changed.
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (ValidateValue() && pagesRangeControl.IsValid)
            {
                SaveOption();
                // The two password entries depend on their checkboxes. dop carries the open
                // password only while requiredPass is checked, and cpp carries the permissions
                // password only while generateChangePermissions is unchecked. Otherwise each goes
                // out as an empty value.
                var option = reportViewer.PdfExportOption;

                // The keys and their order form the query string the server reads. Flags go as 1
                // or 0, nlh as 0, 1 or 2 from GetEncryptionLevel, and pr, dop and cpp go in as
                // escaped text. For example, pages "1-3", 150 dpi, quality 80, compression only and high
                // encryption give "pr=1-3&ko=0&cr=150&iq=80&co=1&ef=0&nlh=2&...".
                ExportOptions =
                    string.Format(
                        "pr={0}&ko={1}&cr={2}&iq={3}&co={4}&ef={5}&nlh={6}&apri={7}&acom={8}&acha={9}&acop={10}&dop={11}&cpp={12}&ri={13}",
                        EscapeValue(option.PagesRange),
                        OneOrZero(option.KeepOriginalImageResolutionAndQuality),
                        option.ImageResolution,
                        option.ImageQuality,
                        OneOrZero(option.Compress),
                        OneOrZero(option.EmbedFonts),
                        GetEncryptionLevel(option.SecurityLevel),
                        OneOrZero(option.AllowPrinting),
                        OneOrZero(option.AllowCommenting),
                        OneOrZero(option.AllowChangingDocument),
                        OneOrZero(option.AllowCopyingContent),
                        OneOrZero(requiredPass) == 1 ? EscapeValue(option.UserPassword) : string.Empty,
                        OneOrZero(generateChangePermissions) == 0 ? EscapeValue(option.ChangePermissionsPassword) : string.Empty,
                        OneOrZero(option.ReuseImage)
                    );

                // Setting DialogResult closes the ChildWindow with a true result, after
                // ExportOptions has been filled.
                DialogResult = true;
            }
            else
            {
                // Only the page range text gets visual feedback. It turns red when invalid and
                // goes back to black otherwise, even when the failure came from a missing
                // resolution selection.
                if (!pagesRangeControl.IsValid)
                    pagesRangeControl.pageRange.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                else
                    pagesRangeControl.pageRange.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);

            }
        }

        /// <summary>
        /// Turns a flag into the 1 or 0 that the query string uses for booleans.
        /// </summary>
        private int OneOrZero(bool value)
        {
            if (!value) return 0;
            return 1;
        }

        /// <summary>
        /// Percent-encodes a value so it cannot break the query string. For example, a password
        /// "a&amp;b c" becomes "a%26b%20c", so its &amp; is not read as a key separator. A null
        /// value becomes an empty string.
        /// </summary>
        private static string EscapeValue(string value)
        {
            return value == null ? string.Empty : Uri.EscapeDataString(value);
        }

        /// <summary>
        /// Checks only that a resolution is selected; SelectedIndex is -1 when no item is chosen.
        /// </summary>
        private bool ValidateValue()
        {
            bool result = true;
            if (customResolutionCBox.SelectedIndex == -1)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Overload for controls. A ToggleButton that is unchecked or indeterminate (null) gives 0,
        /// and only an explicit true gives 1.
        /// </summary>
        private int OneOrZero(ToggleButton control)
        {
            if ((control.IsChecked == null) || (!control.IsChecked.Value))
                return 0;
            return 1;
        }

        /// <summary>
        /// Maps the security level to the nlh code: High128RC4 to 2, Low40RC4 to 1, and None or any
        /// other value to 0.
        /// </summary>
        private int GetEncryptionLevel(SecurityLevel securityLevel)
        {
            if (securityLevel == SecurityLevel.High128RC4) 
                return 2;
            else if (securityLevel == SecurityLevel.Low40RC4)
                return 1;
            return 0;
        }

        /// <summary>
        /// Reads the encryption radio group in order None, then Low. Any other state, including
        /// none of the three being checked, results in High128RC4.
        /// </summary>
        private SecurityLevel GetSecurityLevel()
        {
            if (OneOrZero(encryptionLevelNone) == 1)
                return SecurityLevel.None;
            else if (OneOrZero(encryptionLevelLow) == 1)
                return SecurityLevel.Low40RC4;
            else
                return SecurityLevel.High128RC4;
        }

        /// <summary>
        /// Closes with a false result without calling SaveOption, so the viewer's stored options
        /// and ExportOptions keep their previous values.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>
        /// Handler shared by the option toggles. Before Loaded finishes it does nothing, so early
        /// events from InitializeComponent or ApplyOption cannot touch controls that are not yet
        /// set up.
        /// </summary>
        private void Checked_change(object sender, RoutedEventArgs e)
        {
            if (isLoaded)
                UpdateControls();
        }

        /// <summary>
        /// Works out enable states from the current checks. Keeping the original images locks the
        /// resolution and quality inputs, and no encryption locks the whole security block.
        /// </summary>
        private void UpdateControls()
        {
            if (keepOriginal.IsChecked == true)
            {
                customResolutionCBox.IsEnabled = false;
                imageQualityNUpDown.IsEnabled = false;
                imageQualitySlider.IsEnabled = false;
            }
            else
            {
                customResolutionCBox.IsEnabled = true;
                imageQualityNUpDown.IsEnabled = true;
                imageQualitySlider.IsEnabled = true;
            }

            if (encryptionLevelNone.IsChecked == true)
            {
                requiredPass.IsEnabled = false;
                documentOpenPassword.IsEnabled = false;
                generateChangePermissions.IsEnabled = false;
                changeParmissionsPasword.IsEnabled = false;
                allowPrinting.IsEnabled = false;
                allowCommenting.IsEnabled = false;
                allowChanging.IsEnabled = false;
                allowCopying.IsEnabled = false;
            }
            else
            {
                requiredPass.IsEnabled = true;
                documentOpenPassword.IsEnabled = true;
                generateChangePermissions.IsEnabled = true;
                changeParmissionsPasword.IsEnabled = true;
                allowPrinting.IsEnabled = true;
                allowCommenting.IsEnabled = true;
                allowChanging.IsEnabled = true;
                allowCopying.IsEnabled = true;
            }

            // These two checks run after the encryption block and have the final say on both
            // password boxes. For example, with None selected and requiredPass checked,
            // documentOpenPassword ends up enabled.
            if (requiredPass.IsChecked == true)
                documentOpenPassword.IsEnabled = true;
            else
                documentOpenPassword.IsEnabled = false;

            // Checked means no explicit permissions password is sent, so the box is disabled.
            // Unchecked lets the user type one, which OKButton_Click then sends as cpp.
            if (generateChangePermissions.IsChecked == true)
                changeParmissionsPasword.IsEnabled = false;
            else
                changeParmissionsPasword.IsEnabled = true;
        }

        /// <summary>
        /// After the base close logic runs, sets IsEnabled to true on the application's main
        /// window, for both OK and Cancel.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            Application.Current.MainWindow.SetValue(IsEnabledProperty, true);
        }
                
        /// <summary>
        /// False until PdfOptionsDialog_Loaded finishes. Checked_change reads it to skip updates
        /// during setup.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// The viewer whose PdfExportOption this dialog reads and writes. It also supplies the
        /// style, localization manager and page range context.
        /// </summary>
        private ReportViewer reportViewer;
    }


}
