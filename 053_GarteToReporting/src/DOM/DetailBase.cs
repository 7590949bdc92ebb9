namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// Base class of the sections of a data band (headers, details, footers) and of simple bands:
	/// a band holding visual controls that renders once each time it is reached.
	/// </summary>
	public class DetailBase : RegularBandBase
	{
		/// <summary>
		/// Initializes a new instance of the DetailBase class.
		/// </summary>
		public DetailBase()
		{
			StyleName = "Detail";
		}

		/// <summary>
		/// Applies the page and column breaks around the rendered content.
		/// </summary>
		protected override void OnRender()
		{
			RaiseGenerate();
			if (!Visible || !CheckConditions())
				return;
			if (NewColumnBefore)
				Engine.NewColumn();
			if (NewPageBefore)
				Engine.NewPage(SydeBySide);
			RenderContent();
			if (NewPageAfter)
				Engine.NewPage(SydeBySide);
			if (NewColumnAfter)
				Engine.NewColumn();
		}

		/// <summary>
		/// A section lives in a data band, another band or directly on a page.
		/// </summary>
		public override bool IsValidParent(ReportControl control)
		{
			return control is RegularBandBase || control is Page;
		}
	}
}
