using System;
using System.Text;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Designer.RibbonUI.Controls;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer.Actions.ScriptsInOnePlace
{
	/// <summary>
	/// Opens the search dialog of a script editor, preferring the active panel and falling back to
	/// the first one.
	/// </summary>
	internal class SearchInScriptAction : ReportAction
	{
		#region Fields
		private Form _owner;
		private ScriptPanels _panels;
		#endregion

		#region Constructor
		public SearchInScriptAction(ScriptPanels panels, Form owner)
		{
			AlwaysEnabled = true;
			_panels = panels;
			Name = "Search";
			_owner = owner;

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
				// With no active heading, the first heading is searched.
				heading = _panels.GetFirstHeading();
			}

			if (heading == null)
			{
				// No headings means no editor, so the action does nothing.
				return;
			}

			// The heading is focused first, so the dialog searches this editor.
			heading.Focus();
			heading.SyntaxEditor.DisplaySearchDialog(_owner);
		}

		public override void Localize()
		{
			Text = Language.CurrentLanguage.GetString("Reporting.Designer.Actions.ScriptsInOnePlace", Name + "Text", "Search");
			ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.Actions.ScriptsInOnePlace", Name + "ToolTip", "Search");
		}
		#endregion
	}
}
