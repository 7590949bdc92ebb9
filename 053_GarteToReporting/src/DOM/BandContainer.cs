/*
 * A band that renders its child bands in sort order, framed by optional column and page breaks
 * before and after them.
 */
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM.Attributes;

namespace GarteTo.Reporting.DOM
{
	[RibbonTreeImage("InsertBandContainer16")]
	[ToolboxImage(typeof(BandContainer))]
	public class BandContainer : RegularBand
	{				
		/// <summary>
		/// Generate is raised before the visibility and condition checks, so it fires even when the
		/// band then renders nothing.
		/// </summary>
		protected override void OnRender()
		{			
			this.RaiseGenerate();
			
			if (Visible && CheckConditions())
			{				
				AddGroupMetadata(GetRenderLocation().Y);
				if (NewColumnBefore)
					this.Engine.NewColumn();

				if (NewPageBefore)
					this.Engine.NewPage();

				RegularBandBase band;
				foreach (IRegularBand rb in GetSortedBands(this.Controls))
				{
					band = (RegularBandBase)rb;
					band.Render();
				}

				if (NewPageAfter)
					Engine.NewPage();

				if (NewColumnAfter)
					Engine.NewColumn();
			}
		}

		public override bool IsValidChild(ReportControl c)
		{
			return (c as RegularBandBase) != null;
		}
		
	}
}
