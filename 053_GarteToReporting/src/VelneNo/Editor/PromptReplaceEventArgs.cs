using System;
using System.Windows.Forms;

namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// The question whether to replace an occurrence, and its answer.
	/// </summary>
	public class PromptReplaceEventArgs : EventArgs
	{
		private string text;
		private bool handled;
		private DialogResult dialogResult;
		private bool yesToAll;

		/// <summary>
		/// Initializes a new instance of the PromptReplaceEventArgs class.
		/// </summary>
		public PromptReplaceEventArgs(string text, bool handled, DialogResult dialogResult, bool yesToAll)
		{
			this.text = text;
			this.handled = handled;
			this.dialogResult = dialogResult;
			this.yesToAll = yesToAll;
		}

		/// <summary>
		/// Gets or sets the occurrence.
		/// </summary>
		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		/// <summary>
		/// Gets or sets whether the answer is given, so that the user need not be asked.
		/// </summary>
		public bool Handled
		{
			get { return handled; }
			set { handled = value; }
		}

		/// <summary>
		/// Gets or sets the answer: Yes replaces, No skips, Cancel stops.
		/// </summary>
		public DialogResult DialogResult
		{
			get { return dialogResult; }
			set { dialogResult = value; }
		}

		/// <summary>
		/// Gets or sets whether the following occurrences are replaced without asking.
		/// </summary>
		public bool YesToAll
		{
			get { return yesToAll; }
			set { yesToAll = value; }
		}
	}
}
