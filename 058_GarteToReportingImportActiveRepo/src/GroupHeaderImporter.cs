/*
 * Builds a group header, pushes it onto Importer.groupStack for the matching footer to pop, and
 * turns its DataField attribute into a Group binding that the footer copies and field summaries
 * read.
 */
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	internal class GroupHeaderImporter : SectionImporter
	{
		private GroupHeader groupHeader;

		public GroupHeaderImporter(Document document, Importer importer) : base (document, importer) {	}

		public override void Prepare()
		{
			groupHeader = new GroupHeader ();

			base.Prepare();

			Importer.groupStack.Push (GetControl());

			attributeHandlers.Add ("DataField", new AttributeHandler (DataFieldHandler));
		}

		public override ReportComponent GetControl()
		{
			return groupHeader;
		}

		private void DataFieldHandler(string name, string value, ReportComponent component)
		{
			groupHeader.DataBindings.Add (CreateDataBinding ("Group", value));
		}
	}
}
