using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Import.ActiveReports;
using Xunit;

namespace GarteTo.Reporting.Import.ActiveReports.Tests
{
	public class ImporterTests
	{
		/// <summary>
		/// Layouts are read from beside the test assembly, so Orders.rpx has to be copied to the
		/// output folder.
		/// </summary>
		private static string Layout(string name)
		{
			return Path.Combine(Path.GetDirectoryName(typeof(ImporterTests).Assembly.Location), name);
		}

		/// <summary>
		/// Six orders. Ids 1 to 4 are North and 5 to 6 South, and each amount is 1.5 times the id,
		/// so North totals 15, South 16.5 and all 31.5. Codes have eight digits, e.g. "12345671",
		/// an even count as interleaved 2 of 5 encodes digits in pairs. Paid is true for even ids.
		/// </summary>
		private static DataTable Orders()
		{
			DataTable table = new DataTable("Orders");
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Region", typeof(string));
			table.Columns.Add("Amount", typeof(double));
			table.Columns.Add("Code", typeof(string));
			table.Columns.Add("Paid", typeof(bool));
			for (int i = 1; i <= 6; i++)
				table.Rows.Add(i, i <= 4 ? "North" : "South", i * 1.5, "1234567" + i, i % 2 == 0);
			return table;
		}

		private static List<string> Texts(Document document)
		{
			List<string> texts = new List<string>();
			foreach (Page page in document.Pages)
				Collect(page, texts);
			return texts;
		}

		/// <summary>
		/// Depth first, so the list follows the nesting of bands and the order of their controls.
		/// </summary>
		private static void Collect(ContainerControl container, List<string> texts)
		{
			foreach (ReportControl control in container.Controls)
			{
				if (control is TextControl)
					texts.Add(control.Name + "=" + ((TextControl)control).Text);
				if (control is ContainerControl)
					Collect((ContainerControl)control, texts);
			}
		}

		/// <summary>
		/// Each call writes a new file with a unique name. Sizes are in twips, 1440 to the inch:
		/// the page is 9360 wide (6.5 inches) and the detail 1440 high (one inch).
		/// </summary>
		private static string WriteLayout(string controls)
		{
			string path = Path.Combine(Path.GetTempPath(), "imp_" + Guid.NewGuid().ToString("N") + ".rpx");
			File.WriteAllText(path, "<ActiveReportsLayout PrintWidth=\"9360\"><Sections><Section Type=\"Detail\" Name=\"Detail1\" Height=\"1440\">"
				+ controls + "</Section></Sections></ActiveReportsLayout>");
			return path;
		}

		/// <summary>
		/// Looks only at controls placed directly on a page and takes the first match, which in a
		/// rendered document belongs to the first record. Throws if nothing matches.
		/// </summary>
		private static T Produced<T>(Document document, string name) where T : ReportControl
		{
			List<T> found = new List<T>();
			foreach (Page page in document.Pages)
				foreach (ReportControl control in page.Controls)
					if (control is T && control.Name == name)
						found.Add((T)control);
			return found[0];
		}

		[Fact]
		public void LayoutImportedSavedAsTemplateRendersWithData()
		{
			Document imported = new Importer().Import(Layout("Orders.rpx"));
			Page page = imported.Pages[0];
			// Twips become document units at 300 to the inch, so 300 is a one-inch margin and 225
			// three quarters of an inch.
			Assert.Equal(new Margins(300, 300, 225, 225), page.Margins);
			Assert.Equal("Orders by region", imported.Title);
			Assert.IsType<GroupHeader>(imported.ControlByName("ghRegion"));
			Assert.Same(imported.ControlByName("dataBand1"), imported.ControlByName("gfRegion").Parent);
			Assert.Same(page, imported.ControlByName("PageHeader1").Parent);
			Assert.Equal(2, ((Shape)imported.ControlByName("lineHead")).Line.Width);
			Assert.Equal(LineStyle.Solid, ((TextBox)imported.ControlByName("txtId")).Border.BottomLine.Style);
			Assert.Equal(LineStyle.None, ((TextBox)imported.ControlByName("txtId")).Border.TopLine.Style);
			// Bands are stacked top to bottom in the order of the file.
			Assert.True(imported.ControlByName("PageHeader1").Location.Y < imported.ControlByName("dataBand1").Location.Y);
			Assert.True(imported.ControlByName("Detail1").Location.Y < imported.ControlByName("gfRegion").Location.Y);

			InlineReportSlot slot = new InlineReportSlot();
			slot.ReportName = "orders";
			slot.SaveReport(imported);
			// The import is saved and loaded again so the render works from the stored template.
			// The data source is set on that copy and saved before rendering.
			Document template = slot.LoadReport();
			((DataBand)template.ControlByName("dataBand1")).DataSource = "Orders";
			slot.SaveReport(template);
			ReportManager manager = ReportManager.CreateUnlicensedReportManager();
			manager.DataSources.Add("Orders", Orders());
			// The slot finds the "Orders" table through the manager it is added to.
			manager.Reports.Add(slot);
			Document document = slot.RenderDocument();

			// Amounts are shown with two decimals and totals without padding, as the layout
			// formats them.
			Assert.Equal(new string[] {
				"lblHead=Order / Amount", "lblTitle=Orders by region",
				"txtRegion=North", "txtId=1", "txtAmount=1.50", "txtId=2", "txtAmount=3.00", "txtId=3", "txtAmount=4.50", "txtId=4", "txtAmount=6.00", "txtRegionTotal=15",
				"txtRegion=South", "txtId=5", "txtAmount=7.50", "txtId=6", "txtAmount=9.00", "txtRegionTotal=16.5",
				"txtCount=6", "txtTotal=31.5", "lblFoot=Orders by region" }, Texts(document).ToArray());
			Assert.Equal("12345671", Produced<BarCode>(document, "bcCode").Code);
			Assert.Equal(BarCodeType.Code_2_5_interleaved, Produced<BarCode>(document, "bcCode").CodeType);
			Assert.NotNull(Produced<Picture>(document, "imgLogo").Image);
			// The check box's generated script compiles and runs for every record.
			Assert.Equal("System.Windows.Forms.CheckBox", Produced<WinFormsControl>(document, "chkPaid").ControlTypeName);
		}

		/// <summary>
		/// BarStyle 12 and 27 map to members of their own, while 17 and 26 have none and become
		/// Code128A. The Text of a bar code is kept as its code.
		/// </summary>
		[Fact]
		public void BarStylesWithoutFrameworkMemberFallBackToCode128A()
		{
			Document document = new Importer().Import(WriteLayout(
				"<Control Type=\"AR.Barcode\" Name=\"upc\" BarStyle=\"12\" Text=\"12345678901\" />" +
				"<Control Type=\"AR.Barcode\" Name=\"code11\" BarStyle=\"17\" />" +
				"<Control Type=\"AR.Barcode\" Name=\"matrix\" BarStyle=\"26\" />" +
				"<Control Type=\"AR.Barcode\" Name=\"qr\" BarStyle=\"27\" />"));
			Assert.Equal(BarCodeType.CodeUPC_A, ((BarCode)document.ControlByName("upc")).CodeType);
			Assert.Equal("12345678901", ((BarCode)document.ControlByName("upc")).Code);
			Assert.Equal(BarCodeType.Code128A, ((BarCode)document.ControlByName("code11")).CodeType);
			Assert.Equal(BarCodeType.Code128A, ((BarCode)document.ControlByName("matrix")).CodeType);
			Assert.Equal(BarCodeType.QRCode, ((BarCode)document.ControlByName("qr")).CodeType);
		}

		[Fact]
		public void BadValuesAndUnknownControlsDoNotStopTheImport()
		{
			Document document = new Importer().Import(WriteLayout(
				"<Control Type=\"AR.Label\" Name=\"bad\" Left=\"abc\" Top=\"1440\" Width=\"1440\" Height=\"288\" Style=\"font-size: big\" Caption=\"A\" />" +
				"<Control Type=\"AR.Unknown\" Name=\"skipped\" />" +
				"<Control Type=\"AR.Label\" Name=\"low\" Left=\"0\" Top=\"28800\" Width=\"1440\" Height=\"288\" Caption=\"B\" />"));
			TextBox bad = (TextBox)document.ControlByName("bad");
			// Left "abc" cannot be read and becomes 0, and Top 1440 twips is 300 units. The font
			// size "big" cannot be read, so the size stays 10.
			Assert.Equal(new Vector(0, 300), bad.Location);
			Assert.Equal(10f, bad.Font.Size);
			Assert.Null(document.ControlByName("skipped"));
			// The unknown control is dropped and the label after it is still read. It sits at
			// 28800 twips (6000 units) with a height of 288 (60 units), so it ends at 6060, the
			// height checked below.
			Assert.Equal("B", ((TextBox)document.ControlByName("low")).Text);
			// The detail grows to hold the control 20 inches down.
			Assert.Equal(6060, document.ControlByName("Detail1").Size.Height);
			// A missing file throws rather than giving an empty document, and a layout cut off
			// inside a tag fails as XML.
			Assert.Throws<FileNotFoundException>(delegate { new Importer().Import(Path.Combine(Path.GetTempPath(), "missing.rpx")); });
			Assert.Throws<System.Xml.XmlException>(delegate { new Importer().Import(WriteLayout("<Control")); });
		}
	}
}
