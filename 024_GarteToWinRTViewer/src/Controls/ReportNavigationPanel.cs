using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using GarteTo.WinRT.Viewer.Commands;
using GarteTo.WinRT.Viewer.Extenders;

namespace GarteTo.WinRT.Viewer.Controls
{
	/// <summary>
	/// Page and history navigation: its template buttons run the attached viewer's first,
	/// previous, next and last page and backward and forward commands.
	/// </summary>
	[TemplatePart(Name = FirstPageButtonName, Type = typeof(Button))]
	[TemplatePart(Name = PreviousPageButtonName, Type = typeof(Button))]
	[TemplatePart(Name = NextPageButtonName, Type = typeof(Button))]
	[TemplatePart(Name = LastPageButtonName, Type = typeof(Button))]
	[TemplatePart(Name = BackwardButtonName, Type = typeof(Button))]
	[TemplatePart(Name = ForwardButtonName, Type = typeof(Button))]
	public class ReportNavigationPanel : ReportViewerPanel
	{
		private const string FirstPageButtonName = "FirstPageButton";
		private const string PreviousPageButtonName = "PreviousPageButton";
		private const string NextPageButtonName = "NextPageButton";
		private const string LastPageButtonName = "LastPageButton";
		private const string BackwardButtonName = "BackwardButton";
		private const string ForwardButtonName = "ForwardButton";

		private Button _firstPageButton;
		private Button _previousPageButton;
		private Button _nextPageButton;
		private Button _lastPageButton;
		private Button _backwardButton;
		private Button _forwardButton;

		public ReportNavigationPanel()
		{
			DefaultStyleKey = typeof(ReportNavigationPanel);
		}

		protected override void OnApplyPanelTemplate()
		{
			_firstPageButton = GetTemplateChild(FirstPageButtonName) as Button;
			_previousPageButton = GetTemplateChild(PreviousPageButtonName) as Button;
			_nextPageButton = GetTemplateChild(NextPageButtonName) as Button;
			_lastPageButton = GetTemplateChild(LastPageButtonName) as Button;
			_backwardButton = GetTemplateChild(BackwardButtonName) as Button;
			_forwardButton = GetTemplateChild(ForwardButtonName) as Button;
		}

		protected override void AttachReportViewer(ReportViewerBase reportViewer)
		{
			var commands = reportViewer.Commands;
			// Without commands the buttons keep whatever they had.
			if (commands == null)
				return;
			// Before the template is applied the fields are null and Bind skips them.
			Bind(_firstPageButton, commands.GoToFirstPageCommand);
			Bind(_previousPageButton, commands.GoToPreviousPageCommand);
			Bind(_nextPageButton, commands.GoToNextPageCommand);
			Bind(_lastPageButton, commands.GoToLastPageCommand);
			Bind(_backwardButton, commands.BackwardCommand);
			Bind(_forwardButton, commands.ForwardCommand);
		}

		protected override void DetachReportViewer(ReportViewerBase reportViewer)
		{
			// Detaching clears every button's command.
			Bind(_firstPageButton, null);
			Bind(_previousPageButton, null);
			Bind(_nextPageButton, null);
			Bind(_lastPageButton, null);
			Bind(_backwardButton, null);
			Bind(_forwardButton, null);
		}

		/// <summary>
		/// A missing part is skipped; no command clears the button's command.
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
