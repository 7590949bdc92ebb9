/*
 * Builds a fixed go-to-page dialog in code: a label, a NumericUpDown, and OK and Cancel buttons
 * whose DialogResult ends a ShowDialog call, with Enter and Escape mapped to them. The caller
 * passes the zero-based current page and the page count to SetParams, shows the form, and on OK
 * reads PageNumber.
 */
namespace GarteTo.Reporting.Windows.Forms
{
	using System.Windows.Forms;

	using GarteTo.Framework.Windows.Forms;
	using GarteTo.Reporting.View;
	using GarteTo.Framework.Localization;

	/// <summary>
	/// Asks for the page to go to; pages are numbered from 1 on the form and from 0 in
	/// <see cref="PageNumber"/>.
	/// </summary>
	internal class PageNumberForm : Form, IPageNumberForm
	{
		private Label pageLabel = new Label();
		private NumericUpDown pageUpDown = new NumericUpDown();
		private Button okButton = new Button();
		private Button cancelButton = new Button();

		public PageNumberForm()
		{
			Language lang = Language.CurrentLanguage;
			Text = lang.GetString("Reporting.Windows.Forms.PageNumberForm", "GotoPage", "Go to page");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(250, 72);
			pageLabel.SetBounds(8, 12, 120, 20);
			pageUpDown.SetBounds(136, 8, 100, 20);
			okButton.Text = lang.GetString("Common.Dialogs", "OK", "OK");
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(80, 40, 75, 24);
			cancelButton.Text = lang.GetString("Common.Dialogs", "Cancel", "Cancel");
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(161, 40, 75, 24);
			Controls.AddRange(new Control[] { pageLabel, pageUpDown, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		public int PageNumber
		{
			// A box value of 5 gives index 4; SetParams must run first, because with the control's
			// default Value of 0 this returns -1.
			get { return (int)pageUpDown.Value - 1; }
		}

		/// <summary>
		/// Shows the current page and allows 1 to <paramref name="maxPage"/>.
		/// </summary>
		public void SetParams(int currentPage, int maxPage)
		{
			// Minimum and Maximum are set before Value, because NumericUpDown.Value throws when
			// assigned outside that range.
			pageUpDown.Minimum = 1;
			// A page count of 0 or less still leaves page 1 selectable.
			pageUpDown.Maximum = System.Math.Max(1, maxPage);
			// For example, SetParams(4, 10) allows 1 to 10 and shows 5; a current page of 12 is
			// clamped to 10, and a negative one to 1.
			pageUpDown.Value = System.Math.Min(pageUpDown.Maximum, System.Math.Max(1, currentPage + 1));
			pageLabel.Text = string.Format(Language.CurrentLanguage.GetString("Reporting.Windows.Forms.PageNumberForm", "PageOf", "Page (1 - {0}):"), maxPage);
		}

		#region IFormBase Members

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
