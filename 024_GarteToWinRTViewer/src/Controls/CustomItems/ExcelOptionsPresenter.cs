/*
 * Templated panel for Excel export options whose two named template buttons, one to submit and one
 * to cancel, get their localization keys once the template is applied. A button missing from the
 * template is skipped.
 */
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Shapes;
using Windows.Foundation;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Controls.Primitives;
using GarteTo.WinRT.Viewer.Commands;
using GarteTo.WinRT.Viewer.Localization;
using GarteTo.WinRT.Viewer.ViewModel;

namespace GarteTo.WinRT.Viewer.Controls.CustomItems
{
	[TemplatePart(Name = SubmitExcelExportSettingsName, Type = typeof(LocalizableButton))]
	[TemplatePart(Name = CancelExportSettingsName, Type = typeof(LocalizableButton))]
	public sealed class ExcelOptionsPresenter : Control
	{
		private const string SubmitExcelExportSettingsName = "SubmitExcelExportSettings";
		private const string CancelExportSettingsName = "CancelExportSettings";

		private LocalizableButton _exportButton;
		private LocalizableButton _cancelButton;

		public ExcelOptionsPresenter()
			: base()
		{
			this.DefaultStyleKey = typeof(ExcelOptionsPresenter);
		}

		protected override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			_exportButton = GetTemplateChild(SubmitExcelExportSettingsName) as LocalizableButton;
			if (_exportButton != null)
			{
				// The key is assigned in code rather than in the template, so a replacement
				// template only has to supply buttons with these names.
				_exportButton.LocalizationKey = "Buttons.SubmitExportButtonName";
			}
			_cancelButton = GetTemplateChild(CancelExportSettingsName) as LocalizableButton;
			if (_cancelButton != null)
			{
				_cancelButton.LocalizationKey = "Buttons.CancelButtonName";
			}
		}
	}
}
