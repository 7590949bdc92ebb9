using System;

namespace GarteTo.ReportingServices.Viewer.Core
{
	/// <summary>
	/// The sheet the viewer prints on, in 1/96 inch, and the resolution of the page images the report
	/// server renders for it.
	/// </summary>
	public class PrintSettings
	{
		public double PageWidth { get; set; }

		public double PageHeight { get; set; }

		/// <summary>
		/// The margins the printer leaves blank; after FixMarginsSettings, the margins the report server renders.
		/// </summary>
		public double PageLeftMargin { get; set; }

		public double PageTopMargin { get; set; }

		public double PageRightMargin { get; set; }

		public double PageBottomMargin { get; set; }

		public int Dpi { get; set; }

		/// <summary>
		/// Makes the page the printable area of the sheet, and its margins the report's own less what the
		/// printer already leaves blank, so that the report keeps its place on the sheet.
		/// </summary>
		public void FixMarginsSettings(double left, double top, double right, double bottom)
		{
			PageWidth -= PageLeftMargin + PageRightMargin;
			PageHeight -= PageTopMargin + PageBottomMargin;
			PageLeftMargin = Math.Max(0, left - PageLeftMargin);
			PageTopMargin = Math.Max(0, top - PageTopMargin);
			PageRightMargin = Math.Max(0, right - PageRightMargin);
			PageBottomMargin = Math.Max(0, bottom - PageBottomMargin);
		}
	}
}
