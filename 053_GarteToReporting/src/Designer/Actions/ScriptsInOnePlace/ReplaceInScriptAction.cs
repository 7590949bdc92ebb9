using System;
using System.Text;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Designer.RibbonUI.Controls;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer.Actions.ScriptsInOnePlace
{
	/// <summary>
	/// Opens the replace dialog of a script editor, preferring the active panel and falling back to
	/// the first one.
	/// </summary>
	internal class ReplaceInScriptAction : ReportAction
	{
		#region Fields
		private Form _owner;
		private ScriptPanels _panels;
		#endregion

		#region Constructor
		/// <summary>
		/// The owner form becomes the parent of the replace dialog.
		/// </summary>
		public ReplaceInScriptAction(ScriptPanels panels, Form owner)
		{
			AlwaysEnabled = true;
			_panels = panels;
			_owner = owner;
			Name = "Replace";

			Localize();

			ShowTextInToolBar = true;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Indicates whether you can execute the action on a selected ReportControl.
		/// </summary>
		/// <param name="rc">The ReportControl being checked.</param>
		/// <returns>
		/// <b>true</b> - If you can execute the action on the control.
		/// <br/><b>false</b> - If the control is not suitable for this action.
		/// </returns>
		public override bool IsLegalControl(ReportControl rc)
		{
			return true;
		}

		/// <summary>
		/// Executes an action.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		public override void Action_Execute(object sender, EventArgs e)
		{
			ModernExpandHeading heading = _panels.GetActiveHeading();
			if (heading == null)
			{
				// With no active heading, the first heading is used, so replace still works before
				// any panel has focus.
				heading = _panels.GetFirstHeading();
			}

			if (heading == null)
			{
				// No headings at all means there is no editor to search, so nothing happens.
				return;
			}

			// The heading is focused before the dialog opens, so the dialog acts on this editor.
			heading.Focus();
			heading.SyntaxEditor.DisplayReplaceDialog(_owner);
		}

		public override void Localize()
		{
			Text = Language.CurrentLanguage.GetString("Reporting.Designer.Actions.ScriptsInOnePlace", Name + "Text", "Replace");
			ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.Actions.ScriptsInOnePlace", Name + "ToolTip", "Replace");
		}
		#endregion
	}
}
