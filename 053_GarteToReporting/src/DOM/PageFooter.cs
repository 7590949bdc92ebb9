using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM.Attributes;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// Represents a report band that prints on each page at bottom.
	/// </summary>
	[ToolboxImage(typeof(PageFooter))]
	[RibbonTreeImage("InsertPageFooter16")]
	public class PageFooter : PageBand
	{
		/// <summary>
		/// Initializes a new instance of the PageFooter class.
		/// </summary>
		public PageFooter()
		{
			this.StyleName = "PageFooter";
		}

		/// <summary>
		/// Renders after the page header.
		/// </summary>
		public override int SortPriority
		{
			get { return 2000; }
		}

		/// <summary>
		/// The footer fills the room the engine kept below the page render area when the page began.
		/// </summary>
		protected override Vector GetRenderLocation()
		{
			VectorRectangle area = Engine.PageRenderArea;
			return new Vector(0, area.Y + area.Height);
		}

		/// <summary>
		/// The room was taken from the render area when the page began.
		/// </summary>
		protected override void UpdatePageArea()
		{
		}
	}
}
