using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using GarteTo.WinRT.Viewer.Commands;
using GarteTo.WinRT.Viewer.Extenders;

namespace GarteTo.WinRT.Viewer.Controls
{
	/// <summary>
	/// The parameters, credentials and refresh buttons of the attached viewer; a click also closes
	/// the app bar the menu sits in.
	/// </summary>
	[TemplatePart(Name = ParametersButtonName, Type = typeof(Button))]
	[TemplatePart(Name = CredentialsButtonName, Type = typeof(Button))]
	[TemplatePart(Name = RefreshButtonName, Type = typeof(Button))]
	public class ReportParametersMenu : ReportViewerPanel
	{
		private const string ParametersButtonName = "ParametersButton";
		private const string CredentialsButtonName = "CredentialsButton";
		private const string RefreshButtonName = "RefreshButton";

		public static readonly DependencyProperty ParametersButtonVisibilityProperty =
			DependencyProperty.Register("ParametersButtonVisibility", typeof(Visibility), typeof(ReportParametersMenu), new PropertyMetadata(Visibility.Visible));

		public static readonly DependencyProperty CredentialsButtonVisibilityProperty =
			DependencyProperty.Register("CredentialsButtonVisibility", typeof(Visibility), typeof(ReportParametersMenu), new PropertyMetadata(Visibility.Visible));

		public static readonly DependencyProperty RefreshButtonVisibilityProperty =
			DependencyProperty.Register("RefreshButtonVisibility", typeof(Visibility), typeof(ReportParametersMenu), new PropertyMetadata(Visibility.Visible));

		private Button _parametersButton;
		private Button _credentialsButton;
		private Button _refreshButton;

		public ReportParametersMenu()
		{
			DefaultStyleKey = typeof(ReportParametersMenu);
		}

		public Visibility ParametersButtonVisibility
		{
			get { return (Visibility)GetValue(ParametersButtonVisibilityProperty); }
			set { SetValue(ParametersButtonVisibilityProperty, value); }
		}

		public Visibility CredentialsButtonVisibility
		{
			get { return (Visibility)GetValue(CredentialsButtonVisibilityProperty); }
			set { SetValue(CredentialsButtonVisibilityProperty, value); }
		}

		public Visibility RefreshButtonVisibility
		{
			get { return (Visibility)GetValue(RefreshButtonVisibilityProperty); }
			set { SetValue(RefreshButtonVisibilityProperty, value); }
		}

		/// <summary>
		/// Only the Click handlers are taken over here. Commands are bound separately in
		/// AttachReportViewer, using the buttons found here.
		/// </summary>
		protected override void OnApplyPanelTemplate()
		{
			_parametersButton = Take(_parametersButton, ParametersButtonName);
			_credentialsButton = Take(_credentialsButton, CredentialsButtonName);
			_refreshButton = Take(_refreshButton, RefreshButtonName);
		}

		/// <summary>
		/// A viewer without Commands leaves every button unbound by this call.
		/// </summary>
		protected override void AttachReportViewer(ReportViewerBase reportViewer)
		{
			var commands = reportViewer.Commands;
			if (commands == null)
				return;
			Bind(_parametersButton, commands.ShowParamatersPanelCommand);
			Bind(_credentialsButton, commands.ShowCredentialsPanelCommand);
			Bind(_refreshButton, commands.RefreshReportCommand);
		}

		/// <summary>
		/// Clears each button's Command, so the detached viewer's commands can no longer run from
		/// this menu.
		/// </summary>
		protected override void DetachReportViewer(ReportViewerBase reportViewer)
		{
			Bind(_parametersButton, null);
			Bind(_credentialsButton, null);
			Bind(_refreshButton, null);
		}

		/// <summary>
		/// Moves the Click handler from the old template's button to the new one, so no discarded
		/// button keeps closing the app bar. Returns null when the part is missing.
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
		/// The command runs through the button's Command binding. This handler only closes the app
		/// bar.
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
