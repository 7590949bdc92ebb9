using System.ComponentModel;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A band that holds other bands and renders them in order.
	/// </summary>
	public class RegularBand : RegularBandBase
	{
		/// <summary>
		/// Renders the nested bands in sorted order between the page and column breaks.
		/// </summary>
		protected override void OnRender()
		{
			RaiseGenerate();
			if (!Visible || !CheckConditions())
				return;
			if (NewColumnBefore)
				Engine.NewColumn();
			if (NewPageBefore)
				Engine.NewPage();
			RenderContent();
			foreach (IRegularBand band in GetSortedBands(Controls))
				band.Render();
			if (NewPageAfter)
				Engine.NewPage();
			if (NewColumnAfter)
				Engine.NewColumn();
		}

		/// <summary>
		/// Bands and visual controls may be nested.
		/// </summary>
		public override bool IsValidChild(ReportControl c)
		{
			return base.IsValidChild(c) || c is RegularBandBase;
		}

		/// <summary>
		/// Only the controls of the band itself take height here; nested bands take their own.
		/// </summary>
		protected override void PrepareControls()
		{
			base.PrepareControls();
			if (ProducedControls.Count == 0)
				RenderHeight = 0;
		}
	}
}
