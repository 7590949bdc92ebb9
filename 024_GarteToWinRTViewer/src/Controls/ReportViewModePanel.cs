using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using GarteTo.WinRT.Viewer.Commands;
using GarteTo.WinRT.Viewer.Extenders;

namespace GarteTo.WinRT.Viewer.Controls
{
	/// <summary>
	/// Switches the attached viewer between its views (bookmarks, thumbnails, grid, flip, semantic
	/// zoom) and prints; a click also closes the app bar the panel sits in.
	/// </summary>
	[TemplatePart(Name = BookmarksButtonName, Type = typeof(Button))]
	[TemplatePart(Name = ThumbnailsButtonName, Type = typeof(Button))]
	[TemplatePart(Name = PrintButtonName, Type = typeof(Button))]
	[TemplatePart(Name = GridViewButtonName, Type = typeof(Button))]
	[TemplatePart(Name = FlipViewButtonName, Type = typeof(Button))]
	[TemplatePart(Name = SemanticZoomViewButtonName, Type = typeof(Button))]
	public class ReportViewModePanel : ReportViewerPanel
	{
		private const string BookmarksButtonName = "BookmarksButton";
		private const string ThumbnailsButtonName = "ThumbnailsButton";
		private const string PrintButtonName = "PrintButton";
		private const string GridViewButtonName = "GridViewButton";
		private const string FlipViewButtonName = "FlipViewButton";
		private const string SemanticZoomViewButtonName = "SemanticZoomViewButton";

		/// <summary>
		/// All six visibility properties default to Visible. This class never reads them and they
		/// have no change callback.
		/// </summary>
		public static readonly DependencyProperty BookmarksButtonVisibilityProperty =
			DependencyProperty.Register("BookmarksButtonVisibility", typeof(Visibility), typeof(ReportViewModePanel), new PropertyMetadata(Visibility.Visible));

		public static readonly DependencyProperty ThumbnailsButtonVisibilityProperty =
			DependencyProperty.Register("ThumbnailsButtonVisibility", typeof(Visibility), typeof(ReportViewModePanel), new PropertyMetadata(Visibility.Visible));

		public static readonly DependencyProperty PrintButtonVisibilityProperty =
			DependencyProperty.Register("PrintButtonVisibility", typeof(Visibility), typeof(ReportViewModePanel), new PropertyMetadata(Visibility.Visible));

		public static readonly DependencyProperty GridViewButtonVisibilityProperty =
			DependencyProperty.Register("GridViewButtonVisibility", typeof(Visibility), typeof(ReportViewModePanel), new PropertyMetadata(Visibility.Visible));

		public static readonly DependencyProperty FlipViewButtonVisibilityProperty =
			DependencyProperty.Register("FlipViewButtonVisibility", typeof(Visibility), typeof(ReportViewModePanel), new PropertyMetadata(Visibility.Visible));

		public static readonly DependencyProperty SemanticZoomViewButtonVisibilityProperty =
			DependencyProperty.Register("SemanticZoomViewButtonVisibility", typeof(Visibility), typeof(ReportViewModePanel), new PropertyMetadata(Visibility.Visible));

		private Button _bookmarksButton;
		private Button _thumbnailsButton;
		private Button _printButton;
		private Button _gridViewButton;
		private Button _flipViewButton;
		private Button _semanticZoomViewButton;

		public ReportViewModePanel()
		{
			DefaultStyleKey = typeof(ReportViewModePanel);
		}

		public Visibility BookmarksButtonVisibility
		{
			get { return (Visibility)GetValue(BookmarksButtonVisibilityProperty); }
			set { SetValue(BookmarksButtonVisibilityProperty, value); }
		}

		public Visibility ThumbnailsButtonVisibility
		{
			get { return (Visibility)GetValue(ThumbnailsButtonVisibilityProperty); }
			set { SetValue(ThumbnailsButtonVisibilityProperty, value); }
		}

		public Visibility PrintButtonVisibility
		{
			get { return (Visibility)GetValue(PrintButtonVisibilityProperty); }
			set { SetValue(PrintButtonVisibilityProperty, value); }
		}

		public Visibility GridViewButtonVisibility
		{
			get { return (Visibility)GetValue(GridViewButtonVisibilityProperty); }
			set { SetValue(GridViewButtonVisibilityProperty, value); }
		}

		public Visibility FlipViewButtonVisibility
		{
			get { return (Visibility)GetValue(FlipViewButtonVisibilityProperty); }
			set { SetValue(FlipViewButtonVisibilityProperty, value); }
		}

		public Visibility SemanticZoomViewButtonVisibility
		{
			get { return (Visibility)GetValue(SemanticZoomViewButtonVisibilityProperty); }
			set { SetValue(SemanticZoomViewButtonVisibilityProperty, value); }
		}

		/// <summary>
		/// Only the Click handlers are taken over here. Commands are bound separately in
		/// AttachReportViewer, so buttons found here stay inert until a viewer is attached.
		/// </summary>
		protected override void OnApplyPanelTemplate()
		{
			_bookmarksButton = Take(_bookmarksButton, BookmarksButtonName);
			_thumbnailsButton = Take(_thumbnailsButton, ThumbnailsButtonName);
			_printButton = Take(_printButton, PrintButtonName);
			_gridViewButton = Take(_gridViewButton, GridViewButtonName);
			_flipViewButton = Take(_flipViewButton, FlipViewButtonName);
			_semanticZoomViewButton = Take(_semanticZoomViewButton, SemanticZoomViewButtonName);
		}

		/// <summary>
		/// A viewer without Commands leaves every button unbound by this call. Each button gets its
		/// own command; a null command clears that button's binding.
		/// </summary>
		protected override void AttachReportViewer(ReportViewerBase reportViewer)
		{
			var commands = reportViewer.Commands;
			if (commands == null)
				return;
			Bind(_bookmarksButton, commands.ShowBookmarksTreeCommand);
			Bind(_thumbnailsButton, commands.ShowThumbnailsPanelCommand);
			// Print is bound like the view switches, and its click also closes the app bar.
			Bind(_printButton, commands.PrintCommand);
			Bind(_gridViewButton, commands.SwitchToGridViewCommand);
			Bind(_flipViewButton, commands.SwitchToFlipViewCommand);
			Bind(_semanticZoomViewButton, commands.SwitchToSemanticZoomViewCommand);
		}

		/// <summary>
		/// Clears every button's Command, so the detached viewer's commands can no longer run from
		/// this panel. The Click handlers stay attached.
		/// </summary>
		protected override void DetachReportViewer(ReportViewerBase reportViewer)
		{
			Bind(_bookmarksButton, null);
			Bind(_thumbnailsButton, null);
			Bind(_printButton, null);
			Bind(_gridViewButton, null);
			Bind(_flipViewButton, null);
			Bind(_semanticZoomViewButton, null);
		}

		/// <summary>
		/// Moves the Click handler from the old template's button to the new one. A re-applied
		/// template never leaves a handler on a discarded button or adds it twice. Returns null
		/// when the part is missing.
		/// </summary>
		private Button Take(Button oldButton, string name)
		{
			if (oldButton != null)
				oldButton.Click -= OnButtonClick;
			var button = GetTemplateChild(name) as Button;
			if (button != null)
				button.Click += OnButtonClick;
			return button;
		}

		/// <summary>
		/// Every button closes the app bar on click, whichever view it switches to. The command
		/// itself runs through the Command binding, not through this handler.
		/// </summary>
		private void OnButtonClick(object sender, RoutedEventArgs e)
		{
			HideAppBar();
		}

		/// <summary>
		/// A missing template part is skipped. A null command clears the binding instead of binding
		/// one.
		/// </summary>
		private static void Bind(Button button, IExtendedCommand command)
		{
			if (button == null)
				return;
			if (command == null)
				button.Command = null;
			else
				button.BindExtendedCommand(command);
		}
	}
}
