using Windows.System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using GarteTo.WinRT.Viewer.Commands;
using GarteTo.WinRT.Viewer.Extenders;

namespace GarteTo.WinRT.Viewer.Controls
{
	/// <summary>
	/// Text search in the attached viewer: the text box feeds the viewer's SearchText as it is
	/// typed, Enter or the find button starts the search, and the next and previous buttons move
	/// between the hits.
	/// </summary>
	[TemplatePart(Name = SearchTextBoxName, Type = typeof(TextBox))]
	[TemplatePart(Name = FindButtonName, Type = typeof(Button))]
	[TemplatePart(Name = FindNextButtonName, Type = typeof(Button))]
	[TemplatePart(Name = FindPreviousButtonName, Type = typeof(Button))]
	public class ReportSearchPanel : ReportViewerPanel
	{
		private const string SearchTextBoxName = "SearchTextBox";
		private const string FindButtonName = "FindButton";
		private const string FindNextButtonName = "FindNextButton";
		private const string FindPreviousButtonName = "FindPreviousButton";

		private TextBox _searchTextBox;
		private Button _findButton;
		private Button _findNextButton;
		private Button _findPreviousButton;

		public ReportSearchPanel()
		{
			DefaultStyleKey = typeof(ReportSearchPanel);
		}

		/// <summary>
		/// Only the text box gets handlers; the buttons act through their Command bindings alone.
		/// Unlike the menus, clicks here do not close the app bar.
		/// </summary>
		protected override void OnApplyPanelTemplate()
		{
			if (_searchTextBox != null)
			{
				_searchTextBox.TextChanged -= OnSearchTextChanged;
				_searchTextBox.KeyDown -= OnSearchTextKeyDown;
			}
			_searchTextBox = GetTemplateChild(SearchTextBoxName) as TextBox;
			if (_searchTextBox != null)
			{
				_searchTextBox.TextChanged += OnSearchTextChanged;
				_searchTextBox.KeyDown += OnSearchTextKeyDown;
			}
			_findButton = GetTemplateChild(FindButtonName) as Button;
			_findNextButton = GetTemplateChild(FindNextButtonName) as Button;
			_findPreviousButton = GetTemplateChild(FindPreviousButtonName) as Button;
		}

		protected override void AttachReportViewer(ReportViewerBase reportViewer)
		{
			// Copies the viewer's search text into the box on attach, with null shown as empty.
			// The comparison avoids rewriting identical text.
			if (_searchTextBox != null && _searchTextBox.Text != reportViewer.SearchText)
				_searchTextBox.Text = reportViewer.SearchText ?? string.Empty;
			var commands = reportViewer.Commands;
			if (commands == null)
				return;
			Bind(_findButton, commands.FindTextCommand);
			Bind(_findNextButton, commands.FindNextTextCommand);
			Bind(_findPreviousButton, commands.FindPreviousTextCommand);
		}

		protected override void DetachReportViewer(ReportViewerBase reportViewer)
		{
			Bind(_findButton, null);
			Bind(_findNextButton, null);
			Bind(_findPreviousButton, null);
		}

		/// <summary>
		/// Every edit updates SearchText. The search itself starts only on Enter or the find
		/// button.
		/// </summary>
		private void OnSearchTextChanged(object sender, TextChangedEventArgs e)
		{
			if (AttachedReportViewer != null)
				AttachedReportViewer.SearchText = _searchTextBox.Text;
		}

		private void OnSearchTextKeyDown(object sender, KeyRoutedEventArgs e)
		{
			// Other keys, or Enter with no viewer or commands, stay unhandled and continue to
			// route.
			if (e.Key != VirtualKey.Enter || AttachedReportViewer == null || AttachedReportViewer.Commands == null)
				return;
			var command = AttachedReportViewer.Commands.FindTextCommand;
			// Enter is marked handled only when the find command could actually run. Otherwise it
			// behaves like an ordinary key press.
			if (command != null && command.CanExecute(null))
			{
				command.Execute(null);
				e.Handled = true;
			}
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
