/*
 * Prepare creates a fresh Header before the base section preparation runs; GetControl returns that
 * header as the imported component.
 */
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	internal class ReportHeaderImporter : SectionImporter
	{
		private Header header;
		
		public override void Prepare()
		{
			header = new Header();

			base.Prepare ();
		}

		public override ReportComponent GetControl()
		{
			return header;
		}
		public ReportHeaderImporter(Document document,Importer importer):base(document,importer)
		{
		}
	}
}
