/*
 * Builds a RichText in Prepare before the base visual-control setup and returns it from
 * GetControl. The "Data" child gets a handler that does nothing, so its content is consumed but
 * not copied into the RichText.
 */
using System.Xml;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	internal class RtfImporter : VisualControlImporter
	{
		private RichText richText;
		public override void Prepare()
		{
			richText = new RichText();

			base.Prepare ();

			childHandlers.Add("Data",new ChildHandler(DataHandler));
		}

		public override ReportComponent GetControl()
		{
			return richText;
		}

		private void DataHandler(string name,ReportComponent component,XmlNode element)
		{
		}

		public RtfImporter(ContainerControl container,Importer importer):base(container,importer)
		{
		}
	}
}
