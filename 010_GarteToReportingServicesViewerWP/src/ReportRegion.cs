using System.Windows;

namespace GarteTo.ReportingServices.Viewer.WPF
{
	/// <summary>
	/// Data structure that represents a document region.
	/// </summary>
	public struct ReportRegion
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="pageNumber">Number of the page region is located.</param>
		/// <param name="rectangle">Rectangle that represents the region in the coordinate system for the page.</param>
		public ReportRegion(int pageNumber, Rect rectangle)
		{
			this.pageNumber = pageNumber;
			this.rectangle = rectangle;
		}

		/// <summary>
		/// Gets the number of the page on which the region is located.
		/// </summary>
		public int PageNumber
		{
			get { return pageNumber; }
		}

		/// <summary>
		/// Gets or sets the rectangle that represents the region in the coordinate system for the page.
		/// </summary>
		public Rect Rectangle
		{
			get { return rectangle; }
			set { rectangle = value; }
		}

		private int pageNumber;
		private Rect rectangle;
	}
}
