/*
 * Creates a page footer, adds it straight to the document's first page, and registers handlers
 * through PrepareHandlers instead of calling base.Prepare.
 */
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	internal class PageFooterImporter : SectionImporter
	{
		private PageFooter pageFooter;

		public PageFooterImporter(Document document, Importer importer) : base (document, importer) {}

		public override void Prepare()
		{
			pageFooter = new PageFooter ();
			Document.Pages[0].Controls.Add (pageFooter);
			
			PrepareHandlers ();
		}

		public override ReportComponent GetControl()
		{
			return pageFooter;
		}
	}
}
