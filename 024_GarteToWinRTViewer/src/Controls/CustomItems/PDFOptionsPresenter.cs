/*
 * Templated control whose default style is keyed to its own type; each time a template is applied
 * it looks up two named parts and gives each button found a localization key for its submit or
 * cancel text.
 */
namespace GarteTo.WinRT.Viewer.Controls.CustomItems
{
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;

    /// <summary>
    /// Represents presenter for options of PDF exporting.
    /// </summary>
	[TemplatePart(Name=SubmitPDFExportSettingsName, Type=typeof(LocalizableButton))]
	[TemplatePart(Name=CancelExportSettingsName, Type=typeof(LocalizableButton))]
    public sealed class PDFOptionsPresenter : Control
    {
		private const string SubmitPDFExportSettingsName = "SubmitPDFExportSettings";
		private const string CancelExportSettingsName = "CancelExportSettings";

		/// <summary>
		/// Set only in OnApplyTemplate; null before that, or when the template lacks the part.
		/// </summary>
		private LocalizableButton _exportButton;
	    private LocalizableButton _cancelButton;

		public PDFOptionsPresenter()
		{
			this.DefaultStyleKey = typeof(PDFOptionsPresenter);
		}

		protected override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// The as cast yields null for a missing or differently typed part, so the key
			// assignment is skipped.
			this._exportButton = this.GetTemplateChild(SubmitPDFExportSettingsName) as LocalizableButton;

			if (this._exportButton != null)
			{
				this._exportButton.LocalizationKey = "Buttons.SubmitExportButtonName";
			}

			this._cancelButton = this.GetTemplateChild(CancelExportSettingsName) as LocalizableButton;

			if (this._cancelButton != null)
			{
				this._cancelButton.LocalizationKey = "Buttons.CancelButtonName";
			}
		}
	}
}
