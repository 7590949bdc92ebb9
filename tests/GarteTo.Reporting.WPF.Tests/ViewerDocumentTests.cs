using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Pdf;
using GarteTo.Reporting.Export.Tracing;
using GarteTo.Reporting.WPF.DocumentProcessing;
using GarteTo.Reporting.WPF.Export;
using GarteTo.Reporting.WPF.Managing;
using GarteTo.Reporting.WPF.Model;
using Xunit;

namespace GarteTo.Reporting.WPF.Tests
{
	/// <summary>
	/// The viewer's document jobs that run without WPF's runtime, on documents rendered by the
	/// report engine: the document map, the document manager's page sizes and search, and the
	/// export filters made from the viewer's options. (Under Mono the report source, the page
	/// model and the page queue cannot load: they name WPF's controls, which Mono does not have.)
	/// </summary>
	public class ViewerDocumentTests
	{
		/// <summary>
		/// Renders a one-band report over an "Orders" table with Ids 1..rows. Each row is a text
		/// box at X 300 that shows its Id and carries the bookmark "Order". The 40-row renders
		/// below need more than one page.
		/// </summary>
		private static GarteTo.Reporting.DOM.Document Render(int rows)
		{
			GarteTo.Reporting.DOM.Document template = new GarteTo.Reporting.DOM.Document();
			template.Name = "report";
			template.Title = "Orders";
			GarteTo.Reporting.DOM.Page page = new GarteTo.Reporting.DOM.Page();
			page.Name = "page1";
			template.Pages.Add(page);
			DataBand band = new DataBand();
			band.Name = "dataBand1";
			// Sizes and places are in internal units of 1/300 inch.
			band.Size = new Vector(2000, 400);
			band.DataSource = "Orders";
			Detail detail = new Detail();
			detail.Name = "detail1";
			detail.Location = new Vector(0, 100);
			detail.Size = new Vector(2000, 100);
			GarteTo.Reporting.DOM.TextBox box = new GarteTo.Reporting.DOM.TextBox();
			box.Name = "amount";
			box.Location = new Vector(300, 0);
			box.Size = new Vector(600, 100);
			box.Bookmark = "Order";
			box.Font = new FontDescriptor("Arial", 10);
			box.DataBindings.Add(new ReportDataBinding("Value", "GetData(\"Orders.Id\")"));
			detail.Controls.Add(box);
			band.Controls.Add(detail);
			page.Controls.Add(band);

			DataTable table = new DataTable("Orders");
			table.Columns.Add("Id", typeof(int));
			for (int i = 1; i <= rows; i++)
				table.Rows.Add(i);
			ReportManager manager = ReportManager.CreateUnlicensedReportManager();
			manager.DataSources.Add("Orders", table);
			InlineReportSlot slot = new InlineReportSlot();
			slot.ReportName = "orders";
			manager.Reports.Add(slot);
			slot.SaveReport(template);
			return slot.RenderDocument();
		}

		[Fact]
		public void DocumentMapListsEachBookmarkWithItsPageAndPixelPlace()
		{
			XmlDocument xml = new XmlDocument();
			xml.LoadXml(new DocumentTree().GetXMLDocument(Render(3)));

			// The top node of the map is the document title. Its page number is -1 because it lies
			// on no page, and each row's bookmark is a child of it.
			XmlNode top = xml.SelectSingleNode("/rootelement/child");
			Assert.Equal("Orders", top.Attributes["Text"].Value);
			Assert.Equal("-1", top.Attributes["PageNumber"].Value);
			XmlNodeList marks = top.SelectNodes("child");
			Assert.Equal(3, marks.Count);
			foreach (XmlNode mark in marks)
			{
				Assert.Equal("Order", mark.Attributes["Text"].Value);
				Assert.Equal("0", mark.Attributes["PageNumber"].Value);
			}
			// 300 internal units (1/300 inch) are 96 pixels; rows follow each other downwards.
			Assert.Equal("96.00", marks[0].Attributes["X"].Value);
			// Coordinates are written with a period, as in "96.00", so they are parsed with the
			// invariant culture.
			Assert.True(double.Parse(marks[1].Attributes["Y"].Value, System.Globalization.CultureInfo.InvariantCulture)
				> double.Parse(marks[0].Attributes["Y"].Value, System.Globalization.CultureInfo.InvariantCulture));
		}

		[Fact]
		public void DocumentInfoGivesThePagesInPixelsTheTitleAndTheMap()
		{
			GarteTo.Reporting.DOM.Document document = Render(40);

			DocumentInfo info = DocumentManager.GetDocumentInfo(document);

			Assert.True(document.Pages.Count > 1);
			Assert.Equal(document.Pages.Count, info.PagesSizes.Length);
			// Units of 1/300 inch become pixels at 96 per inch. For example, 2480 units × 96 / 300
			// = 793.6 px; the comparison is to two decimals.
			Assert.Equal(document.Pages[1].Size.Width * 96 / 300, info.PagesSizes[1].Width, 2);
			Assert.Equal(document.Pages[1].Size.Height * 96 / 300, info.PagesSizes[1].Height, 2);
			Assert.Equal("Orders", info.Title);
			// The tree in the info is the same XML that DocumentTree writes for the document.
			Assert.Equal(new DocumentTree().GetXMLDocument(document), info.Tree);
		}

		[Fact]
		public void FindGoesFromHitToHitBothWaysAndTellsWhenThereIsNone()
		{
			GarteTo.Reporting.DOM.Document document = Render(40);
			SearchOptions next = new SearchOptions { Text = "3", Direction = SearchDirection.Forward };
			SearchOptions back = new SearchOptions { Text = "3", Direction = SearchDirection.Backward };

			List<SearchResult> hits = new List<SearchResult>();
			// The first search starts from the beginning with no previous hit. Each later search
			// continues from the hit before it.
			SearchResult hit = DocumentManager.Find(document, new SearchOptions { Text = "3", FromBeginning = true }, null);
			// The cap of 40 ends the loop even if a search keeps finding hits.
			while (hit.TextFound && hits.Count < 40)
			{
				hits.Add(hit);
				hit = DocumentManager.Find(document, next, hit);
			}

			// 3, 13, 23 and 30 to 39, on both pages, each further down than the one before.
			Assert.Equal(13, hits.Count);
			Assert.True(hits.Last().PageIndex > hits.First().PageIndex);
			for (int i = 1; i < hits.Count; i++)
				Assert.True(hits[i].PageIndex > hits[i - 1].PageIndex || hits[i].Y > hits[i - 1].Y);
			// Searching backward from the sixth hit lands on the fifth one.
			SearchResult before = DocumentManager.Find(document, back, hits[5]);
			Assert.Equal(hits[4].PageIndex, before.PageIndex);
			Assert.Equal(hits[4].ControlIndex, before.ControlIndex);
			// A backward search from the beginning starts at the document's end, whatever hit is
			// given, so it returns the last hit.
			SearchResult last = DocumentManager.Find(document, new SearchOptions { Text = "3", Direction = SearchDirection.Backward, FromBeginning = true }, hits[5]);
			Assert.Equal(hits.Last().ControlIndex, last.ControlIndex);
			Assert.Equal(hits.Last().PageIndex, last.PageIndex);
			Assert.False(DocumentManager.Find(document, new SearchOptions { Text = "x" }, null).TextFound);
		}

		[Fact]
		public void ExportFiltersTakeTheViewersOptions()
		{
			GarteTo.Reporting.DOM.Document document = Render(40);

			PdfExportOptions pdfOptions = new PdfExportOptions();
			// The 128-bit level shows up in the PDF as an /Encrypt entry with /Length 128.
			pdfOptions.SecurityLevel = GarteTo.Reporting.WPF.Export.SecurityLevel.High128RC4;
			pdfOptions.UserPassword = "secret";
			MemoryStream pdf = new MemoryStream();
			ExportFiltersFactory.CreateExportFilter(pdfOptions).Export(document, pdf);
			string text = Encoding.ASCII.GetString(pdf.ToArray());
			Assert.StartsWith("%PDF", text);
			Assert.Contains("/Encrypt", text);
			Assert.Contains("/Length 128", text);

			GarteTo.Reporting.Export.Excel.ExcelExportFilter excel = (GarteTo.Reporting.Export.Excel.ExcelExportFilter)
				ExportFiltersFactory.CreateExportFilter(new ExcelExportOptions { DocumentOnSheet = false, PagesRange = "2" });
			Assert.Equal(GarteTo.Reporting.Export.Excel.ExportMode.SheetPerPage, excel.ExportMode);
			Assert.Equal("2", excel.PagesRange);

			ExcelOpenXMLExportOptions xlsxOptions = new ExcelOpenXMLExportOptions();
			xlsxOptions.SheetSplittingOptions = SheetSplittingOptions.ByPages;
			xlsxOptions.Resolution = 96;
			xlsxOptions.PictureQuality = 80;
			MemoryStream xlsx = new MemoryStream();
			ExportFiltersFactory.CreateExportFilter(xlsxOptions).Export(document, xlsx);
			using (Package package = Package.Open(new MemoryStream(xlsx.ToArray()), FileMode.Open, FileAccess.Read))
			{
				XDocument book = XDocument.Load(package.GetPart(new Uri("/xl/workbook.xml", UriKind.Relative)).GetStream());
				// Splitting by pages gives one sheet per page, so the workbook lists as many
				// sheets as the document has pages.
				Assert.Equal(document.Pages.Count, book.Descendants(XName.Get("sheet", "http://schemas.openxmlformats.org/spreadsheetml/2006/main")).Count());
			}
			// A format with no export filter gives null rather than an exception.
			Assert.Null(ExportFiltersFactory.CreateExportFilter("doc"));
		}
	}
}
