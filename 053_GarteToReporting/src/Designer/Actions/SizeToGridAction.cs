/*
 * Action that resizes controls to the designer grid by handing the designer to
 * ArrangeService.ApplySizeToGrid; it accepts any control and keeps a fixed, unlocalized tooltip
 * because Localize sets nothing.
 */
using GarteTo.Reporting.DOM;
using System;
using GarteTo.Reporting.Designer.Services;

namespace GarteTo.Reporting.Designer.Actions
{
	internal class SizeToGridAction : ReportAction
	{
        ArrangeService service;
        ReportDesigner designer;
		public SizeToGridAction(ArrangeService service, ReportDesigner designer)
			: base()
		{
            Name = "SizeToGrid";

            this.service = service;
			ToolTip = "SizeToGrid";
            this.designer = designer;
        }

		public override bool IsLegalControl(ReportControl rc)
		{
			return true;
		}

		public override void Action_Execute(object sender, EventArgs e)
		{
            service.ApplySizeToGrid(designer);
        }

		public override void Localize()
		{
		}
	}
}
