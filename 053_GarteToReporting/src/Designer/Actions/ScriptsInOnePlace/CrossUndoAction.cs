using System;
using System.Text;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Designer.RibbonUI.Controls.Controller;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer.Actions.ScriptsInOnePlace
{
	/// <summary>
	/// Toolbar action that undoes the last edit through the script panels controller, independent
	/// of what is selected on the canvas.
	/// </summary>
	internal class CrossUndoAction : ReportAction
	{
		#region Fields
		private ScriptPanelsController _controller;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		public CrossUndoAction(ScriptPanelsController controller)
		{
			// Kept enabled regardless of selection, since script undo does not depend on a report
			// control.
			AlwaysEnabled = true;
			_controller = controller;
			Name = "Undo";

			// Name must be set before Localize, because it is used as the resource key.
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
			_controller.UndoEditing();
		}

		public override void Localize()
		{
			// Text and tooltip share the same key and fallback "Undo".
			Text = Language.CurrentLanguage.GetString("Common.Dialogs", Name, "Undo");
			ToolTip = Language.CurrentLanguage.GetString("Common.Dialogs", Name, "Undo");
		}
		#endregion
	}
}
