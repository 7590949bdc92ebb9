/*
 * Context-menu entry labelled "Show Properties" that is not tied to a control type, is hidden from
 * toolbar text, and takes its localized Text and ToolTip both at construction and on each Localize
 * call.
 */
using GarteTo.Reporting.DOM;
using System;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Designer.Actions
{
	internal class ShowPropetiesAction : ReportAction
	{
		public ShowPropetiesAction()
			: base()
		{
			IsTypeSpecific = false;
			Name = "Properties";

			Localize();

			ShowTextInToolBar = false;
		}

		public override bool IsLegalControl(ReportControl rc)
		{
			// Only a null control is rejected.
			if (rc != null) return true;
			else return false;
		}

		public override void Action_Execute(object sender, EventArgs e)
		{
		}

		public override void Localize()
		{
			Text = Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "ShowPropertiesText", "Show Properties");
			ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "ShowPropertiesToolTip", "Show properties window");
		}
	}
}
