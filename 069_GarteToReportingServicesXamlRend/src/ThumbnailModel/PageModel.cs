using System.Collections.Generic;

namespace GarteTo.ReportingServices.XamlRendering.ThumbnailModel
{
	/// <summary>
	/// A page as its thumbnail draws it: the items placed in pixels.
	/// </summary>
	public class PageModel
	{
		public PageModel(double width, double height, string backgroundColor)
		{
			Width = width;
			Height = height;
			BackgroundColor = backgroundColor;
			Items = new List<ReportPageItem>();
		}

		public double Width { get; private set; }

		public double Height { get; private set; }

		/// <summary>
		/// A colour name or "#RRGGBB".
		/// </summary>
		public string BackgroundColor { get; private set; }

		public List<ReportPageItem> Items { get; private set; }
	}
}
