using System;
using System.Text;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Designer.RibbonUI.Controls;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer.Actions.ScriptsInOnePlace
{
	/// <summary>
	/// Toolbar action that expands every script panel in the browser.
	/// </summary>
	internal class ExpandAllAction : ReportAction
	{
		#region Fields
		private ScriptPanels _scriptPanels;
		#endregion

		#region Constructor
		public ExpandAllAction(ScriptPanels scriptPanels)
		{
			// Enabled regardless of selection, because expanding panels does not touch report
			// controls.
			AlwaysEnabled = true;
			_scriptPanels = scriptPanels;
			Name = "ExpandAll";

			// Name must be assigned first; Localize builds its keys from it, e.g. "ExpandAllText".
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
			_scriptPanels.Expand();
		}

		public override void Localize()
		{
			Text = Language.CurrentLanguage.GetString("Reporting.Designer.Actions.ScriptsInOnePlace", Name + "Text", "Expand All");
			ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.Actions.ScriptsInOnePlace", Name + "ToolTip", "Expand all");
		}
		#endregion
	}
}
