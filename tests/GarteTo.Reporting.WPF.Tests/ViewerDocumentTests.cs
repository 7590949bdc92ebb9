using System;
using System.Data;
using System.Xml;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.WPF.DocumentProcessing;
using Xunit;

namespace GarteTo.Reporting.WPF.Tests
{
	/// <summary>
	/// The viewer's document job that runs without WPF's runtime: the document map's XML, made
	/// from a document rendered by the report engine. (The page queues deliver through WPF's
	/// Dispatcher.BeginInvoke, which Mono's WindowsBase does not implement.)
	/// </summary>
	public class ViewerDocumentTests
	{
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
			Assert.True(double.Parse(marks[1].Attributes["Y"].Value, System.Globalization.CultureInfo.InvariantCulture)
				> double.Parse(marks[0].Attributes["Y"].Value, System.Globalization.CultureInfo.InvariantCulture));
		}
	}
}
