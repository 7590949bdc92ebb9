/*
 * A dialog that edits a TextFormat through an embedded FormatEditorControl and exposes it through
 * IFormatEditorForm. It localizes its captions, restores saved user settings when it loads and
 * saves them when it closes. OK, Cancel, Escape (through CancelButton) and Ctrl+Enter end the
 * modal session.
 */
using System;
using System.Windows.Forms;

namespace GarteTo.Framework.Text.Design
{
	[ExcludeDocumentation]
	public partial class FormatEditorForm : Form, IFormatEditorForm
	{
		public FormatEditorForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Chaining to the parameterless constructor creates the editor control first, so the
		/// setter has a control to write into.
		/// </summary>
		public FormatEditorForm(TextFormat textFormat): this()
		{
			TextFormat = textFormat;
		}

		public TextFormat TextFormat
		{
			// A Custom style with a blank mask, or the General style, yields null, so callers only
			// ever receive a format that can actually be applied.
			get { return !(formatEditorControl1.TextFormat.FormatStyle==TextFormatStyle.Custom && formatEditorControl1.TextFormat.FormatMask.Trim() == "") ? formatEditorControl1.TextFormat.FormatStyle==TextFormatStyle.General ? null : formatEditorControl1.TextFormat : null; }
			set
			{
				formatEditorControl1.TextFormat = value;
			}
		}

		////////////////////////////////////////////////////////////////////////////////////////////////////

		#region IFormBase Members

		DialogResult GarteTo.Framework.Windows.Forms.IFormBase.ShowDialog()
		{
			return ShowDialog();
		}

		DialogResult GarteTo.Framework.Windows.Forms.IFormBase.ShowDialog(IWin32Window window)
		{
			return ShowDialog(window);
		}

		void GarteTo.Framework.Windows.Forms.IFormBase.Show()
		{
			Show();
		}

		void GarteTo.Framework.Windows.Forms.IFormBase.Show(IWin32Window window)
		{
			Show(window);
		}

		void GarteTo.Framework.Windows.Forms.IFormBase.Close()
		{
			Close();
		}

		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			// Applies the provider's binds from InitializeComponent, so the caption and button
			// texts come from localization rather than the designer strings.
			lp.Localize();
			Utilities.UserSettingsManager.LoadSettings(this);
			GarteTo.Framework.Utilities.FormsHelper.TrySetDesignerIcon(this);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Settings are saved before base.OnFormClosed raises FormClosed.
			Utilities.UserSettingsManager.SaveSettings(this);
			base.OnFormClosed(e);
		}

		//Enables user to close form via pressing [ctrl+enter].
		private void FormatEditorForm_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyPreview is on, so Ctrl+Enter reaches this handler even while a child control has
			// focus.
			if (e.KeyData == (Keys.Control | Keys.Enter))
				DialogResult = DialogResult.OK;
		}
	}
}
