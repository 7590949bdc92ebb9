/*
 * Builds the find dialog in code: a text box, a match-case box, Up and Down radio buttons, and
 * Find next and Close buttons, with captions taken from Language.CurrentLanguage. Pressing Find
 * next, or Enter, calls FindText. FindText packs the text, case option, direction and scope into a
 * FindTextArgument and raises Find for the subscriber to act on. lastText links successive clicks,
 * so that repeating the same text continues the search while new text restarts it.
 */
namespace GarteTo.Reporting.Windows.Forms
{
	using System.Windows.Forms;

	using GarteTo.Framework.Windows.Forms;
	using GarteTo.Reporting.View;
	using GarteTo.Framework.Localization;
	using GarteTo.Reporting.DOM;

	/// <summary>
	/// The viewer's find dialog: the text, case and direction of the search; the viewer does the
	/// search when the form raises <see cref="Find"/>.
	/// </summary>
	internal class FindForm : Form, IFindForm
	{
		private Label findLabel = new Label();
		private System.Windows.Forms.TextBox findTextBox = new System.Windows.Forms.TextBox();
		private CheckBox matchCaseCheckBox = new CheckBox();
		private RadioButton upRadioButton = new RadioButton();
		private RadioButton downRadioButton = new RadioButton();
		private Button findNextButton = new Button();
		private Button closeButton = new Button();
		/// <summary>
		/// Holds the text of the last search raised, or null before the first one; Find next
		/// compares it with the box to choose between a continued and a fresh search.
		/// </summary>
		private string lastText;

		public event FindEventHandler Find;

		public FindForm()
		{
			Language lang = Language.CurrentLanguage;
			Text = lang.GetString("Reporting.Windows.Forms.FindForm", "Find", "Find");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(360, 96);

			findLabel.Text = lang.GetString("Reporting.Windows.Forms.FindForm", "FindWhat", "Find what:");
			findLabel.SetBounds(8, 12, 70, 20);
			findTextBox.SetBounds(80, 8, 180, 20);
			matchCaseCheckBox.Text = lang.GetString("Reporting.Windows.Forms.FindForm", "MatchCase", "Match case");
			matchCaseCheckBox.SetBounds(8, 40, 100, 20);
			upRadioButton.Text = lang.GetString("Reporting.Windows.Forms.FindForm", "Up", "Up");
			upRadioButton.SetBounds(120, 40, 60, 20);
			downRadioButton.Text = lang.GetString("Reporting.Windows.Forms.FindForm", "Down", "Down");
			downRadioButton.SetBounds(180, 40, 70, 20);
			// Down is preselected, and the two radio buttons share one parent, so checking one
			// unchecks the other.
			downRadioButton.Checked = true;
			findNextButton.Text = lang.GetString("Reporting.Windows.Forms.FindForm", "FindNext", "Find next");
			findNextButton.SetBounds(272, 8, 80, 24);
			// For example, the first click on "total" compares null with "total", so a fresh
			// search starts; a second click continues from the current match, and editing the text
			// to "totals" starts afresh.
			findNextButton.Click += delegate { FindText(lastText == findTextBox.Text); };
			closeButton.Text = lang.GetString("Common.Dialogs", "Close", "Close");
			closeButton.SetBounds(272, 40, 80, 24);
			closeButton.DialogResult = DialogResult.Cancel;
			// Close() is called as well, because a button's DialogResult closes only a modal
			// dialog, not one opened with Show.
			closeButton.Click += delegate { Close(); };
			Controls.AddRange(new Control[] { findLabel, findTextBox, matchCaseCheckBox, upRadioButton, downRadioButton, findNextButton, closeButton });
			AcceptButton = findNextButton;
			CancelButton = closeButton;
		}

		/// <summary>
		/// Raises <see cref="Find"/>: a new search starts at the first (last, looking up) page, a
		/// further one goes on from the control found last.
		/// </summary>
		public void FindText(bool findNext)
		{
			// An empty box raises nothing and leaves lastText unchanged, so the next non-empty
			// search is still compared with the earlier text.
			if (findTextBox.Text.Length == 0)
				return;
			lastText = findTextBox.Text;
			FindTextArgument argument = new FindTextArgument();
			argument.FindText = findTextBox.Text;
			argument.Options.MatchCase = matchCaseCheckBox.Checked;
			argument.FindDirection = upRadioButton.Checked ? FindDirection.Up : FindDirection.Down;
			if (findNext)
				argument.FindScope = FindScope.FromCurrent;
			else
				argument.FindScope = argument.FindDirection == FindDirection.Up ? FindScope.FromEnd : FindScope.FromBegin;
			// lastText is already stored at this point, so even with no subscriber, a repeated
			// click with the same text counts as a continuation.
			if (Find != null)
				Find(this, new FindEventArgs(argument));
		}

		#region IFormBase Members

		/// <summary>
		/// The explicit IFormBase members forward to the matching Form methods.
		/// </summary>
		DialogResult IFormBase.ShowDialog()
		{
			return ShowDialog();
		}

		DialogResult IFormBase.ShowDialog(IWin32Window owner)
		{
			return ShowDialog(owner);
		}

		void IFormBase.Show()
		{
			Show();
		}

		void IFormBase.Show(IWin32Window owner)
		{
			Show(owner);
		}

		void IFormBase.Close()
		{
			Close();
		}

		#endregion
	}
}
