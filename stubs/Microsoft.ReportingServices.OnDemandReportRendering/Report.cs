// Stand-in for the processed report of the Reporting Services report object model
// (Microsoft.ReportingServices.OnDemandReportRendering), which the report server hands to a rendering
// extension. Plain data classes that the server's processing (here the stand-in report server) fills.
namespace Microsoft.ReportingServices.OnDemandReportRendering
{
	/// <summary>
	/// A processed report: its page layout, its body and the page the renderer is on.
	/// </summary>
	public class Report
	{
		public Report(string name)
		{
			Name = name;
			Instance = new ReportInstance();
			Page = new Page();
			Body = new Body();
		}

		public string Name { get; private set; }

		public ReportInstance Instance { get; private set; }

		public Page Page { get; set; }

		public Body Body { get; set; }

		/// <summary>
		/// The page being rendered (from 1).
		/// </summary>
		public int PageNumber { get; private set; }

		public int TotalPages { get; private set; }

		/// <summary>
		/// The renderer tells the report which page it renders, for expressions on the page number.
		/// </summary>
		public void SetPage(int pageNumber, int totalPages)
		{
			PageNumber = pageNumber;
			TotalPages = totalPages;
		}
	}

	/// <summary>
	/// Values of the report that processing evaluated.
	/// </summary>
	public class ReportInstance
	{
		/// <summary>
		/// The report's language (a culture name).
		/// </summary>
		public string Language { get; set; }
	}

	/// <summary>
	/// A part of the report that has a style.
	/// </summary>
	public abstract class ReportElement
	{
		protected ReportElement()
		{
			Style = new Style();
		}

		public Style Style { get; set; }
	}

	/// <summary>
	/// The page size and margins.
	/// </summary>
	public class Page : ReportElement
	{
		public Page()
		{
			PageWidth = new ReportSize("8.5in");
			PageHeight = new ReportSize("11in");
			TopMargin = BottomMargin = LeftMargin = RightMargin = ReportSize.FromMillimeters(0);
		}

		public ReportSize PageWidth { get; set; }

		public ReportSize PageHeight { get; set; }

		public ReportSize TopMargin { get; set; }

		public ReportSize BottomMargin { get; set; }

		public ReportSize LeftMargin { get; set; }

		public ReportSize RightMargin { get; set; }
	}

	/// <summary>
	/// The report's body: the items laid out on the pages.
	/// </summary>
	public class Body : ReportElement
	{
		public Body()
		{
			Height = ReportSize.FromMillimeters(0);
			ReportItemCollection = new ReportItemCollection();
		}

		public ReportSize Height { get; set; }

		public ReportItemCollection ReportItemCollection { get; private set; }
	}
}
