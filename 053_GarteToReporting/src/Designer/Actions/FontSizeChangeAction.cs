/*
 * Grows or shrinks the font of the selected report controls, either by one unit or by another
 * FontSizeChangeService change type. The action only stores its settings; Action_Execute passes
 * the designer, the change type, the direction and a PropertyAssignerService to
 * FontSizeChangeService.ApplyFontSizeChange.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.Designer.Services;

namespace GarteTo.Reporting.Designer.Actions
{
	class FontSizeChangeAction : ReportAction
	{
		private FontSizeChangeService service;
		private ReportDesigner designer;
		private FontSizeChangeService.FontChangeType changeType;
		private FontSizeChangeService.Direction direction;
		private PropertyAssignerService assignerService;

		#region Ctors

		/// <summary>
		/// The Name comes from both settings: ChangeByOneUnit with Increase gives "size++", any
		/// other change type with a non-Increase direction gives "tablesize--".
		/// </summary>
		public FontSizeChangeAction(ReportDesigner designer, FontSizeChangeService service, PropertyAssignerService assignerService, FontSizeChangeService.FontChangeType changeType, FontSizeChangeService.Direction direction)
		{
			if (changeType == FontSizeChangeService.FontChangeType.ChangeByOneUnit)
			{
				if (direction == FontSizeChangeService.Direction.Increase)
				{
					this.Name = "size++";
				}
				else
				{
					this.Name = "size--";
				}
			}
			else
			{
				// Any change type other than ChangeByOneUnit takes the tablesize names.
				if (direction == FontSizeChangeService.Direction.Increase)
				{
					this.Name = "tablesize++";
				}
				else
				{
					this.Name = "tablesize--";
				}
			}
			this.designer = designer;
			this.service = service;
			this.changeType = changeType;
			this.direction = direction;
			this.assignerService = assignerService;
		}

		#endregion

		#region Public abstract members

		/// <summary>
		/// Accepts every control without checking its type.
		/// </summary>
		public override bool IsLegalControl(ReportControl rc)
		{
			return true;
		}

		public override void Action_Execute(object sender, EventArgs e)
		{
			// The assigner service is passed through unchanged for the font service to use.
			this.service.ApplyFontSizeChange(designer, changeType, direction, assignerService);
		}

		public override void Localize()
		{
			
		}
		#endregion Public abstract members
	}
}
