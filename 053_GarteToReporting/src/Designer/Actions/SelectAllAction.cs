using GarteTo.Reporting.DOM;
using System;
using System.Collections.Generic;

namespace GarteTo.Reporting.Designer.Actions
{
	/// <summary>
	/// Class that selects all controls on the page.
	/// </summary>
	internal class SelectAllAction : ReportAction
	{
		ReportDesigner designer;
		public SelectAllAction(ReportDesigner designer)
			: base()
		{
			this.Name = "SelectAll";
			this.designer = designer;
		}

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
		/// Recursively selects all <see cref="ReportControl"/>'s.
		/// </summary>
		/// <param name="allElements">List that will fill all <see cref="ReportControl"/>'s on page.</param>
		/// <param name="controls"><see cref="ReportControlCollection"/> that belongs to container control.</param>
		private void Select(List<ReportControl> allElements, ReportControlCollection controls)
		{
			// Children of a container are added before the container itself, so the list is in
			// depth-first post-order.
			foreach (ReportControl item in controls)
			{
				if (item is IContainerControl)
				{
					Select(allElements, ((IContainerControl)item).Controls);
				}
				allElements.Add(item);
			}
		}
		/// <summary>
		/// Method that selects all <see cref="ReportControl"/>'s on current page.
		/// </summary>
		/// <param name="sender">Menu item.</param>
		/// <param name="e">EventArgs parameter.</param>
		public override void Action_Execute(object sender, EventArgs e)
		{
			// The main selection is read but not restored after the new selection is built.
			ReportControl backMainOnAction = designer.Selection.Main;

			// The selection is cleared first, so the result holds only controls on the current
			// page.
			designer.Selection.Clear();

			List<ReportControl> allElems = new List<ReportControl>();
			// Only the page at designer.PageNumber is walked; other pages are left out.
			Select(allElems, designer.Document.Pages[designer.PageNumber].Controls);

			designer.Selection.AddRange(allElems.ToArray());
		}

		public override void Localize()
		{
		}
	}
}
