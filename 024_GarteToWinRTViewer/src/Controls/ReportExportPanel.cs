using System;
using Windows.Foundation;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using GarteTo.WinRT.Viewer.Localization;
using GarteTo.WinRT.Viewer.Model;
using GarteTo.WinRT.Viewer.Utils;

namespace GarteTo.WinRT.Viewer.Controls
{
	/// <summary>
	/// Lists the export formats of the attached viewer as export buttons and exports in the one
	/// clicked, in the viewer's export mode; in UserSelected mode a menu asks whether to save the
	/// file or share it.
	/// </summary>
	[TemplatePart(Name = ItemsControlName, Type = typeof(ItemsControl))]
	public class ReportExportPanel : ReportViewerPanel, IExportProcessor
	{
		private const string ItemsControlName = "ExportItems";

		public static readonly DependencyProperty ItemsControlStyleProperty =
			DependencyProperty.Register("ItemsControlStyle", typeof(Style), typeof(ReportExportPanel), new PropertyMetadata(null));

		private ItemsControl _itemsControl;

		public ReportExportPanel()
		{
			DefaultStyleKey = typeof(ReportExportPanel);
		}

		/// <summary>
		/// Gets or sets the style of the list of buttons.
		/// </summary>
		public Style ItemsControlStyle
		{
			get { return (Style)GetValue(ItemsControlStyleProperty); }
			set { SetValue(ItemsControlStyleProperty, value); }
		}

		protected override void OnApplyPanelTemplate()
		{
			_itemsControl = GetTemplateChild(ItemsControlName) as ItemsControl;
		}

		protected override void AttachReportViewer(ReportViewerBase reportViewer)
		{
			// Removing before adding keeps one subscription when the same viewer is attached
			// again.
			reportViewer.ExportFormatsListChanged -= OnExportFormatsListChanged;
			reportViewer.ExportFormatsListChanged += OnExportFormatsListChanged;
			UpdateButtons();
		}

		protected override void DetachReportViewer(ReportViewerBase reportViewer)
		{
			reportViewer.ExportFormatsListChanged -= OnExportFormatsListChanged;
			// Buttons of the detached viewer go; the list stays empty until another viewer
			// attaches.
			if (_itemsControl != null)
				_itemsControl.Items.Clear();
		}

		private void OnExportFormatsListChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		/// <summary>
		/// Does nothing until both the template part and a viewer are present.
		/// </summary>
		private async void UpdateButtons()
		{
			if (_itemsControl == null || AttachedReportViewer == null)
				return;
			_itemsControl.Items.Clear();
			foreach (var filter in AttachedReportViewer.GetExportFormatsList())
			{
				var button = new ExportButton
				{
					Text = filter.DisplayName,
					ExportDefinition = new ExportDefinition(filter.LogoTemplate, filter.DisplayName, this) { ExportFilter = filter.FilterName }
				};
				// The button is added before its logo loads, so the buttons keep the order of the
				// list.
				_itemsControl.Items.Add(button);
				if (filter.LogoBitmap != null)
					button.Image = await BytesToImageConverter.ConvertBytes(filter.LogoBitmap);
			}
		}

		/// <summary>
		/// Exports in the definition's format, as the viewer's export command does.
		/// </summary>
		public async void ProcessExport(FrameworkElement sender, ExportDefinition exportDefinition)
		{
			var viewer = AttachedReportViewer;
			if (viewer == null || viewer.Commands == null || viewer.Commands.ExportCommand == null)
				return;
			// The app bar is hidden before any menu appears.
			HideAppBar();
			var mode = viewer.ExportMode;
			if (mode == ExportMode.UserSelected)
			{
				var menu = new PopupMenu();
				menu.Commands.Add(new UICommand(LocalizationManager.GetLocalizedString(LocalizationManager.SaveToFileMenuItemLabel, "Save to file"), null, ExportMode.SaveToFile));
				menu.Commands.Add(new UICommand(LocalizationManager.GetLocalizedString(LocalizationManager.ShareMenuItemLabel, "Share"), null, ExportMode.Share));
				// The menu is placed over the clicked element, in window coordinates.
				var origin = sender.TransformToVisual(null).TransformPoint(new Point(0, 0));
				var chosen = await menu.ShowForSelectionAsync(new Rect(origin, new Size(sender.ActualWidth, sender.ActualHeight)));
				// A dismissed menu cancels the export.
				if (chosen == null)
					return;
				// Each menu command carries its ExportMode as its Id.
				mode = (ExportMode)chosen.Id;
			}
			var parameters = new ExportParameters { ExportFormat = exportDefinition.ExportFilter, ExportMode = mode };
			// The format travels by filter name; the command decides whether it can run.
			if (viewer.Commands.ExportCommand.CanExecute(parameters))
				viewer.Commands.ExportCommand.Execute(parameters);
		}
	}
}
