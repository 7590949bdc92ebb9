/*
 * Applies text alignment in one fixed direction by passing the designer, that direction and the
 * property assigner to TextAlignService.ApplyAlign; it accepts any control and Localize sets no
 * text.
 */
using GarteTo.Reporting.DOM;
using System;
using GarteTo.Reporting.Designer.Services;

namespace GarteTo.Reporting.Designer.Actions
{
	internal class TextAlignAction : ReportAction
	{
		ReportDesigner designer;
		PropertyAssignerService assignerService;
		TextAlignService service;
		TextAlignService.Direction direction;


		public TextAlignAction(ReportDesigner designer, TextAlignService.Direction direction, PropertyAssignerService assignerService,
			TextAlignService service)
			: base()
		{
			this.designer = designer;
			// Appending the direction's enum name gives each direction's action its own name.
			Name = "TextAlign" + direction.ToString();
			this.assignerService = assignerService;
			this.service = service;
			this.direction = direction;
		}

		public override bool IsLegalControl(ReportControl rc)
		{
			return true;
		}

		public override void Action_Execute(object sender, EventArgs e)
		{
			service.ApplyAlign(designer, direction, assignerService);
		}

		public override void Localize()
		{
		}
	}
}
