using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Import.CrystalReports;
using Xunit;

namespace GarteTo.Reporting.Import.CrystalReports.Tests
{
	public class CrystalReportImporterTests
	{
		private static string TempFile(string extension)
		{
			return Path.Combine(Path.GetTempPath(), "imp_" + Guid.NewGuid().ToString("N") + extension);
		}

		/// <summary>
		/// Takes only controls placed directly on a page, in page order.
		/// </summary>
		private static List<string> Texts(Document document)
		{
			List<string> texts = new List<string>();
			foreach (Page page in document.Pages)
				foreach (ReportControl control in page.Controls)
					if (control is TextControl)
						texts.Add(((TextControl)control).Text);
			return texts;
		}

		[Fact]
		public void DefinitionImportedToTemplateFileRendersWithData()
		{
			string definition = Path.Combine(Path.GetDirectoryName(typeof(CrystalReportImporterTests).Assembly.Location), "Orders.xml");
			string output = TempFile(".rst");
			CrystalReportImporter importer = new CrystalReportImporter(definition, output);
			importer.Import();

			// Tables and links are recorded twice over (document and data band) but kept once.
			Assert.Equal(new object[] { "Orders", "Regions" }, importer.TableNames.ToArray());
			Assert.Equal(1, importer.Relations.Count);
			Assert.Equal("Orders->Regions", importer.Relations[0].ToString());

			FileReportSlot slot = new FileReportSlot();
			slot.FilePath = output;
			slot.ReportName = "orders";
			Document template = slot.LoadReport();
			Assert.Equal("Orders with their amounts", template.Description);
			Assert.Equal("Orders", ((DataBand)template.ControlByName("DataBand1")).DataSource);
			Assert.Same(template.Pages[0], template.ControlByName("PageHeaderSection1").Parent);
			// No control named Cross1 comes out of the import.
			Assert.Null(template.ControlByName("Cross1"));

			DataTable table = new DataTable("Orders");
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Amount", typeof(double));
			// Amounts are 2.5 times the id: 2.5, 5 and 7.5.
			for (int i = 1; i <= 3; i++)
				table.Rows.Add(i, i * 2.5);
			ReportManager manager = ReportManager.CreateUnlicensedReportManager();
			manager.DataSources.Add("Orders", table);
			manager.Reports.Add(slot);
			List<string> texts = Texts(slot.RenderDocument());

			// The first ten texts are fixed. The eleventh is the render date, so it is checked
			// apart.
			Assert.Equal(new string[] { "Amount", "Orders", "All orders", "1", "2.5", "2", "5", "3", "7.5", "End of orders" }, texts.GetRange(0, 10).ToArray());
			// Only the date part is compared, as the text may carry a time.
			Assert.Equal(DateTime.Today, DateTime.Parse(texts[10]).Date);
			Assert.Equal("1", texts[11]);
		}

		/// <summary>
		/// The subreport becomes a data band named after its SubreportName with "1" added. It is
		/// nested in the main data band and holds its own detail, and every imported name takes the
		/// same suffix. A field in braces becomes a GetData call without the braces.
		/// </summary>
		[Fact]
		public void SubreportBecomesDataBandOverItsTable()
		{
			string definition = TempFile(".xml");
			File.WriteAllText(definition,
				"<Report Name=\"Main\"><Table Name=\"Orders\" />" +
				"<Section Kind=\"Detail\" Name=\"Details\" Height=\"300\">" +
				"<SubreportObject Name=\"Sub\" SubreportName=\"Regions\" Left=\"0\" Top=\"0\" Width=\"1440\" Height=\"300\">" +
				"<Report><Table Name=\"Regions\" /><Section Kind=\"Detail\" Name=\"RegionDetails\" Height=\"300\">" +
				"<FieldObject Name=\"Region\" Field=\"{Regions.Name}\" Width=\"1440\" Height=\"300\" /></Section></Report>" +
				"</SubreportObject></Section></Report>");
			string output = TempFile(".rst");
			CrystalReportImporter importer = new CrystalReportImporter(definition, output);
			importer.Import();

			FileReportSlot slot = new FileReportSlot();
			slot.FilePath = output;
			Document template = slot.LoadReport();
			DataBand sub = (DataBand)template.ControlByName("Regions1");
			Assert.Equal("Regions", sub.DataSource);
			Assert.Same(template.ControlByName("DataBand1"), sub.Parent);
			Assert.Same(sub, template.ControlByName("RegionDetails1").Parent);
			Assert.Equal("GetData(\"Regions.Name\")", ((TextBox)template.ControlByName("Region1")).DataBindings["Value"].Expression);
			// The subreport's tables are listed after those of the main report.
			Assert.Equal(new object[] { "Orders", "Regions" }, importer.TableNames.ToArray());
		}

		/// <summary>
		/// The ReportTitle field is bound to the report's Title attribute.
		/// </summary>
		[Fact]
		public void ReportTitleFieldPrintsTheTitleOfTheReport()
		{
			string definition = TempFile(".xml");
			File.WriteAllText(definition,
				"<Report Name=\"Main\" Title=\"Sales\"><Section Kind=\"ReportHeader\" Name=\"Head\" Height=\"300\">" +
				"<FieldObject Name=\"Caption\" Field=\"ReportTitle\" Width=\"1440\" Height=\"300\" /></Section></Report>");
			string output = TempFile(".rst");
			new CrystalReportImporter(definition, output).Import();

			FileReportSlot slot = new FileReportSlot();
			slot.FilePath = output;
			slot.ReportName = "sales";
			ReportManager.CreateUnlicensedReportManager().Reports.Add(slot);
			Assert.Contains("Sales", Texts(slot.RenderDocument()));
		}

		/// <summary>
		/// The bytes are not XML, so the import fails while reading and leaves no template file
		/// behind.
		/// </summary>
		[Fact]
		public void FileThatIsNoDefinitionWritesNoTemplate()
		{
			string definition = TempFile(".rpt");
			File.WriteAllBytes(definition, new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 });
			string output = TempFile(".rst");
			Assert.Throws<System.Xml.XmlException>(delegate { new CrystalReportImporter(definition, output).Import(); });
			Assert.False(File.Exists(output));
		}
	}
}
