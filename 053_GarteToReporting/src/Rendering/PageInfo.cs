/*
 * Describes one rendered page: its DOM page, its number, the area it renders into and how much
 * height is taken. The area and used height have setters, so layout can update them after the
 * object is created.
 */
using GarteTo.Framework;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Rendering
{	
	[ExcludeDocumentation]
	public class PageInfo
	{
		
		private GarteTo.Reporting.DOM.Page page;
		private int pageNumber;
		private VectorRectangle pageRenderArea;
		
		private double usedHeight;

		/// <summary>
		/// usedHeight arrives as a float and is widened to the double field.
		/// </summary>
		public PageInfo(GarteTo.Reporting.DOM.Page page, int pageNumber, float usedHeight, VectorRectangle pageRenderArea)
		{
			this.usedHeight = usedHeight;
			this.page = page;
			this.pageNumber = pageNumber;
			this.pageRenderArea = pageRenderArea;
		}
		
		public GarteTo.Reporting.DOM.Page Page
		{
			get { return this.page; }
		}
		
		public int PageNumber
		{
			get { return this.pageNumber; }
		}

		public VectorRectangle PageRenderArea
		{
			get { return this.pageRenderArea; }
			set { this.pageRenderArea = value; }
		}
		
		public double UsedHeight
		{
			get { return this.usedHeight; }
			set { this.usedHeight = value; }
		}
		
	}
}
