/*
 * Creates a new Footer in Prepare before the base section preparation and returns that footer from
 * GetControl.
 */
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	internal class ReportFooterImporter : SectionImporter
	{
		private Footer footer;
		public override void Prepare()
		{
			footer = new Footer();
			base.Prepare ();
		}

		public override ReportComponent GetControl()
		{
			return footer;
		}

		public ReportFooterImporter(Document document,Importer importer):base(document,importer)
		{
		}
	}
}
