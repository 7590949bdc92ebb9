/*
 * Builds a group footer paired with the most recent group header. Prepare pops that header from
 * Importer.groupStack, so headers must be prepared first and nested groups close in reverse order,
 * and then copies the header's Group binding.
 */
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	internal class GroupFooterImporter : SectionImporter
	{
		private GroupFooter groupFooter;
		private GroupHeader groupHreader;

		public GroupFooterImporter(Document document, Importer importer) : base (document, importer) {}

		public override void Prepare()
		{
			groupFooter = new GroupFooter ();
			
			base.Prepare();

			groupHreader = (GroupHeader)Importer.groupStack.Pop ();
			ReportDataBinding dataBinding = groupHreader.DataBindings.FindBinding ("Group");
			if (dataBinding != null) 
			{
				// A new binding with the same property and expression, so the footer does not
				// share the header's binding object.
				ReportDataBinding profileDataBinding = new ReportDataBinding(dataBinding.PropertyName, dataBinding.Expression);
				groupFooter.DataBindings.Add (profileDataBinding);
			}
		}

		public override ReportComponent GetControl()
		{
			return groupFooter;
		}
	}
}
