/*
 * Always-enabled designer action that opens the modal script browser form for the current designer
 * and waits until the user closes it.
 */
using GarteTo.Framework.Localization;
using GarteTo.Reporting.DOM;
using System;
using GarteTo.Reporting.Designer.RibbonUI.Forms;

namespace GarteTo.Reporting.Designer.Actions
{
	internal class ShowScriptBrowserAction : ReportAction
	{
		private ReportDesigner _designer;
		private LocalizationProvider _lp;

		public ShowScriptBrowserAction(ReportDesigner designer)
			: base()
		{
			AlwaysEnabled = true;
			_designer = designer;
			IsTypeSpecific = false;
			Name = "ScriptBrowser";
			// These English labels are replaced by Localize below, whose fallback strings are the
			// same text.
			Text = "Script Browser";
			ToolTip = "Script Browser";
			Enabled = true;

			Localize();

			ShowTextInToolBar = false;
		}

		public override bool IsLegalControl(ReportControl rc)
		{
			return true;
		}

		public override void Action_Execute(object sender, EventArgs e)
		{
			// The using block disposes the form once ShowDialog returns, so each execution builds
			// a fresh form.
			using (ModernScriptsInOnePlaceForm dlg = new ModernScriptsInOnePlaceForm(_designer))
			{
				dlg.ShowDialog();
			}
		}

		public override void Localize()
		{
			Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ScriptBrowser.ActionText", "Script Browser");
			ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ScriptBrowser.ActionToolTip", "Script Browser");
		}
	}
}
