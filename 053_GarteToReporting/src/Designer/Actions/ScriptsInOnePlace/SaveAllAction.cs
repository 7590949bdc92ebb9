using System;
using System.Text;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Designer.RibbonUI.Controls;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer.Actions.ScriptsInOnePlace
{
	/// <summary>
	/// Saves every script panel in one step.
	/// </summary>
	internal class SaveAllAction : ReportAction
	{
		#region Fields
		private ScriptPanels _scriptPanels;
		#endregion

		#region Constructor
		public SaveAllAction(ScriptPanels scriptPanels)
		{
			// Enabled regardless of canvas selection.
			AlwaysEnabled = true;
			_scriptPanels = scriptPanels;
			Name = "SaveAll";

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
			// Saving is skipped when no panel reports changes, so an unmodified document is not
			// written again.
			if (_scriptPanels.NoChanges())
			{
				return;
			}

			_scriptPanels.OnSaveAll();
		}

		public override void Localize()
		{
			Text = Language.CurrentLanguage.GetString("Reporting.Designer.Actions.ScriptsInOnePlace", Name + "Text", "Save All");
			ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.Actions.ScriptsInOnePlace", Name + "ToolTip", "Save All");
		}
		#endregion
	}
}
