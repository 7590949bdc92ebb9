using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	/// <summary>
	/// Imports the detail section, rendered once for every record of the data band.
	/// </summary>
	internal class DetailImporter : SectionImporter
	{
		private Detail detail;

		public DetailImporter(Document document, Importer importer) : base(document, importer) {}

		public override void Prepare()
		{
			detail = new Detail();
			base.Prepare();
		}

		public override ReportComponent GetControl()
		{
			return detail;
		}
	}
}
