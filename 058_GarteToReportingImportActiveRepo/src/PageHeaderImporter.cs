/*
 * Creates a page header, adds it straight to the document's first page, and registers handlers
 * through PrepareHandlers instead of calling base.Prepare.
 */
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	internal class PageHeaderImporter : SectionImporter
	{
		private PageHeader pageHeader;

		public PageHeaderImporter(Document document, Importer importer) : base (document, importer) {}

		public override void Prepare()
		{
			pageHeader = new PageHeader ();
			Document.Pages[0].Controls.Add (pageHeader);
			
			PrepareHandlers ();
		}

		public override ReportComponent GetControl()
		{
			return pageHeader;
		}
	}
}
