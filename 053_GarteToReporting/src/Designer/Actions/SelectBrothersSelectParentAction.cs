using GarteTo.Reporting.Designer.RibbonUI.Controls;
using GarteTo.Reporting.DOM;
using System;
using System.Collections.Generic;

namespace GarteTo.Reporting.Designer.Actions
{
	/// <summary>
	/// Class that selects brothers if count of clicks on button is odd
	/// and selects parents if count of clicks on button is even.
	/// </summary>
	internal class SelectBrothersSelectParentAction : ReportAction
	{
		/// <summary>
		/// Canvas.
		/// </summary>
		private ReportDesigner designer;

		/// <summary>
		/// This counter determines what we should select - brothers or parent.
		/// </summary>
		int pressCounter;

		/// <summary>
		/// List of selected <see cref="ReportControl"/>s.
		/// </summary>
		List<ReportControl> selectedControls;

		/// <summary>
		/// After a reset the next press starts again from the siblings of the main control.
		/// </summary>
		public void ResetPressCounter()
		{
			pressCounter = 0;
		}

		/// <summary>
		/// Creating <see cref="SelectBrothersSelectParentAction"/> object.
		/// </summary>
		/// <param name="designer">Object that droing all stuffs</param>
		public SelectBrothersSelectParentAction(ReportDesigner designer)
			: base()
		{
			Name = "SelectBrothersSelectParent";
			this.designer = designer;

			pressCounter = 0;
			selectedControls = new List<ReportControl>();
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
		/// Select all childs of <b>rc</b> that are instance of class <see cref="ReportControl"/>.
		/// </summary>
		/// <param name="ContainterRC"><see cref="ContainerControl"/> that have childs.</param>
		private void SelectChilds(IContainerControl ContainterRC)
		{
			foreach (ReportControl rc in ContainterRC.Controls)
			{
				selectedControls.Add(rc);
				
				if (rc is IContainerControl)
				{
					SelectChilds((IContainerControl)rc);
				}
			}
		}
		/// <summary>
		/// Selects all childs of sended <see cref="ReportControl"/> <b>rc</b>
		/// and parents <b>rc</b> that are instance of class <see cref="ReportControl"/> 
		/// that belongs to <see cref="ContainerControl"/>.
		/// </summary>
		/// <param name="rc"><see cref="ReportControl"/> that have parent of class 
		/// <see cref="ReportControl"/> that belongs to <see cref="ContainerControl"/> and can have childs of class <see cref="ReportControl"/>.</param>
		private void SelectNodeAndChilds(ReportControl rc)
		{
			selectedControls.Add(rc);

			if (rc is IContainerControl)
			{
				SelectChilds((IContainerControl)rc);
			}
		}
		/// <summary>
		/// Method that selects brothers if count of clicks on button is odd
		/// and selects parents if count of clicks on button is even.
		/// </summary>
		/// <param name="sender">Selected <see cref="ReportControl"/></param>
		/// <param name="e">ECventArgs parameter.</param>
		public override void Action_Execute(object sender, EventArgs e)
		{
			ReportControl backMainOnAction = designer.Selection.Main;

			selectedControls.Clear();
			designer.Selection.Clear();

			if (pressCounter % 2 == 0)
			{
				int ind = 0;
				ReportControl rc_parent = backMainOnAction;
				// Climbs pressCounter / 2 + 1 levels, but never past the Page. Example: press 0
				// climbs 1 level, press 2 climbs 2 levels.
				while (!(rc_parent is Page) && ind != pressCounter / 2 + 1)
				{
					// A null main selection or a non-control parent makes rc_parent null here, and
					// the next loop test then dereferences it.
					rc_parent = rc_parent.Parent as ReportControl;
					ind++;
				}

				// Even presses select every descendant of the reached ancestor, that is the main
				// control's siblings and their subtrees, but not the ancestor itself.
				SelectChilds(rc_parent as IContainerControl);
			}
			else
			{
				int ind = 0;
				ReportControl rp_up_level = backMainOnAction;
				// Odd presses climb the same number of levels as the even press before them.
				// Example: press 1 climbs 1 level, so it selects the parent reached on press 0.
				while (!(rp_up_level is Page) && ind != pressCounter / 2 + 1)
				{
					rp_up_level = rp_up_level.Parent as ReportControl;
					ind++;
				}

				// An ancestor below the Page is selected together with its subtree; at the Page,
				// only its contents are selected.
				if (!(rp_up_level is Page))
				{
					SelectNodeAndChilds(rp_up_level);
				}
				else
				{
					SelectChilds(rp_up_level as IContainerControl);
				}
				
			}
			// The counter advances after each press, so the presses alternate between siblings and
			// the ancestor with its subtree.
			pressCounter++;

			designer.Selection.AddRange(selectedControls.ToArray());
			// The original main control is restored, so the next press climbs from the same
			// starting point.
			designer.Selection.Main = backMainOnAction;
		}

		public override void Localize()
		{
		}
	}
}
