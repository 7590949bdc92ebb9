/*
 * Moves the report designer to the next or previous document page, wrapping around at either end,
 * and then returns the view to the page's home position.
 */
using System;
using System.ComponentModel;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Windows.Forms;


namespace GarteTo.Reporting.Designer.Actions
{
	class ChangeDocumentPageAction : ReportAction
	{
		private bool moveForward;
		private ReportDesigner designer;
		#region Ctors

		public ChangeDocumentPageAction(ReportDesigner designer, bool moveForward)
		{
			this.designer = designer;
			this.moveForward = moveForward;
			if (moveForward)
			{
				Name = "NextDocumentPage";
			}
			else
			{
				Name = "PredDocumentPage";
			}
		}

		#endregion 

		#region Public abstract members

		public override bool IsLegalControl(ReportControl rc)
		{
			return true;
		}

		public override void Action_Execute(object sender, EventArgs e)
		{
			if(moveForward)
			{
				// PageNumber is used as an index from 0 to Count-1; with 5 pages, moving forward
				// from 4 gives (4+1)%5 = 0.
				designer.PageNumber =  (designer.PageNumber + 1) % designer.Document.Pages.Count;
			}
			else
			{
				// Count is added before subtracting because C# % keeps the sign of the left
				// operand: from page 0 of 5, (5+0-1)%5 = 4 rather than -1.
				designer.PageNumber = (designer.Document.Pages.Count + designer.PageNumber - 1) % designer.Document.Pages.Count;
			}
			designer.ViewController.PageHome();
		}

		public override void Localize()
		{
			
		}
		#endregion Public abstract members
	}
}
