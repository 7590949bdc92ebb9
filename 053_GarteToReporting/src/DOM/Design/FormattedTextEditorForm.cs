using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.DOM.Design
{
	/// <summary>
	/// Edits the text of an advanced text: its HTML markup (&lt;b&gt;, &lt;i&gt;, &lt;font&gt;, ...).
	/// </summary>
	internal class FormattedTextEditorForm : TextEditorForm, IFormattedTextEditorForm
	{
		public FormattedTextEditorForm()
		{
			Text = Language.CurrentLanguage.GetString("Reporting.DOM.Design.FormattedTextEditorForm", "Title", "Formatted text");
		}

		/// <summary>
		/// Gets or sets the edited text with its markup.
		/// </summary>
		public string FormattedText
		{
			get { return ResultText; }
			set { ResultText = value; }
		}

		/// <summary>
		/// Gets or sets the caption of the window.
		/// </summary>
		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}
	}
}
