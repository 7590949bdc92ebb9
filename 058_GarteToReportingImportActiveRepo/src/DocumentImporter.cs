using System.Xml;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	/// <summary>
	/// Imports the layout's root element: a document with one page that holds the data band
	/// "dataBand1", the sections in their bands and the page settings.
	/// </summary>
	internal class DocumentImporter : ControlImporter
	{
		private Document document;
		private Page page;
		private DataBand dataBand;

		public DocumentImporter(Importer importer) : base(importer) {}

		public override void Prepare()
		{
			document = new Document();
			page = new Page();
			page.Name = "page1";
			document.Pages.Add(page);
			dataBand = new DataBand();
			dataBand.Name = "dataBand1";
			dataBand.Size = new Vector(page.GetInternalRectangle().Width, 0);
			page.Controls.Add(dataBand);

			attributeHandlers.Add("PrintWidth", new AttributeHandler(PrintWidthHandler));
			attributeHandlers.Add("DocumentName", new AttributeHandler(DocumentNameHandler));
			childHandlers.Add("Sections", new ChildHandler(SectionsHandler));
			childHandlers.Add("PageSettings", new ChildHandler(PageSettingsHandler));
			childHandlers.Add("StyleSheet", new ChildHandler(IgnoreChild));
			childHandlers.Add("ReportComponentTray", new ChildHandler(IgnoreChild));
			childHandlers.Add("#comment", new ChildHandler(IgnoreChild));
		}

		public override ReportComponent GetControl()
		{
			return document;
		}

		/// <summary>
		/// The printable width in twips is the width of the data band and of every section.
		/// </summary>
		private void PrintWidthHandler(string name, string value, ReportComponent component)
		{
			dataBand.Size = new Vector(TwipsToDocument(value), dataBand.Size.Height);
		}

		private void DocumentNameHandler(string name, string value, ReportComponent component)
		{
			document.Title = value;
		}

		private void PageSettingsHandler(string name, ReportComponent component, XmlNode element)
		{
			ControlImporter.Import(new PageImporter(page, Importer), (XmlElement)element);
		}

		/// <summary>
		/// Imports each Section element with the importer of its Type; other types are logged.
		/// </summary>
		private void SectionsHandler(string name, ReportComponent component, XmlNode element)
		{
			foreach (XmlNode child in element.ChildNodes)
			{
				XmlElement section = child as XmlElement;
				if (section == null)
					continue;
				SectionImporter importer = null;
				switch (section.GetAttribute("Type"))
				{
					case "ReportHeader":
						importer = new ReportHeaderImporter(document, Importer);
						break;
					case "PageHeader":
						importer = new PageHeaderImporter(document, Importer);
						break;
					case "GroupHeader":
						importer = new GroupHeaderImporter(document, Importer);
						break;
					case "Detail":
						importer = new DetailImporter(document, Importer);
						break;
					case "GroupFooter":
						importer = new GroupFooterImporter(document, Importer);
						break;
					case "PageFooter":
						importer = new PageFooterImporter(document, Importer);
						break;
					case "ReportFooter":
						importer = new ReportFooterImporter(document, Importer);
						break;
					default:
						Importer.WriteLog("unknown section type : " + section.GetAttribute("Type"));
						break;
				}
				ControlImporter.Import(importer, section);
			}
		}
	}
}
