/*
 * Puts a "Run Designer" command on the smart-tag panel of the web chart viewer. Choosing it calls
 * back into the owning designer, which opens the chart designer dialog.
 */
using System.ComponentModel;
using System.ComponentModel.Design;

#region GarteTo.Charts.Web.Design.WebChartViewerActionList

namespace GarteTo.Charts.Web.Design
{
	/// <summary>
	/// Bound to the designer's component through the base constructor, so the panel belongs to the
	/// chart viewer being edited.
	/// </summary>
	internal class WebChartViewerActionList : DesignerActionList
	{
		WebChartViewerDesigner designer;

		public WebChartViewerActionList(WebChartViewerDesigner designer)
			: base(designer.Component)
		{
			this.designer = designer;
		}

		public WebChartViewerDesigner Designer
		{
			get { return designer; }
		}

		public override DesignerActionItemCollection GetSortedActionItems()
		{
			DesignerActionItemCollection actionItems = new DesignerActionItemCollection();

			// The method item finds its target by the name "RunDesigner", so renaming that method
			// breaks the command.
			actionItems.Add(new DesignerActionMethodItem(this, "RunDesigner", "Run Designer"));

			return actionItems;
		}

		public void RunDesigner()
		{
			Designer.ExecuteDesigner();
		}
	}
}
#endregion
