using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.View;
using TextBox = GarteTo.Reporting.DOM.TextBox;

namespace ReportExport.Example
{
	/// <summary>
	/// Renders an orders report (built with the DOM over a DataTable) and shows it in the preview
	/// form, whose Export action offers the RTF, CSV, Excel, Excel Open XML and PDF filters.
	/// "ReportExport.Example.exe DIR" writes orders.rtf, .csv, .xls, .xlsx and .pdf into DIR instead.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			ReportManager manager = new ReportManager();
			// "Orders" is the name the data band and the GetData expressions use.
			manager.DataSources.Add("Orders", CreateOrders());
			InlineReportSlot slot = new InlineReportSlot();
			slot.ReportName = "orders";
			manager.Reports.Add(slot);
			// The template is saved into the slot before rendering, and RenderDocument builds the
			// document every filter exports.
			slot.SaveReport(CreateTemplate());
			slot.RenderDocument();

			// The filters are components a form holds; each registers its format on first use.
			Container components = new Container();
			// All filters share the one container.
			ExportFilter[] filters = {
				new GarteTo.Reporting.Export.Rtf.RtfExportFilter(components),
				new GarteTo.Reporting.Export.Csv.CsvExportFilter(components),
				new GarteTo.Reporting.Export.Excel.ExcelExportFilter(components),
				new GarteTo.Reporting.Export.OpenXML.ExcelExportFilter(components),
				new GarteTo.Reporting.Export.Pdf.PdfExportFilter(components) };

			// Exactly one argument exports to files. Otherwise the preview opens.
			if (args.Length == 1)
			{
				Directory.CreateDirectory(args[0]);
				foreach (ExportFilter filter in filters)
				{
					// The extension comes from the filter, giving orders.rtf, orders.csv and so
					// on. The two Excel filters write .xls and .xlsx.
					string file = Path.Combine(args[0], "orders." + filter.GetFilterFileExtension());
					filter.Export(slot.Document, file);
					// The size is read back from disk after each export.
					Console.WriteLine("{0}: {1} bytes", file, new FileInfo(file).Length);
				}
				return;
			}
			Application.EnableVisualStyles();
			Application.Run(new PreviewForm(slot));
		}

		private static DataTable CreateOrders()
		{
			DataTable table = new DataTable("Orders");
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Customer", typeof(string));
			table.Columns.Add("Amount", typeof(int));
			for (int i = 1; i <= 40; i++)
				table.Rows.Add(i, i == 2 ? "J\u00fcrgen" : "Customer " + i, i * 10);
			return table;
		}

		/// <summary>
		/// Each box sits at the top of its band, 100 high, with the expression bound to its Value.
		/// </summary>
		private static TextBox Text(string name, double x, double width, string expression, FontDescriptor font)
		{
			TextBox box = new TextBox();
			box.Name = name;
			box.Location = new Vector(x, 0);
			box.Size = new Vector(width, 100);
			box.Font = font;
			box.DataBindings.Add(new ReportDataBinding("Value", expression));
			return box;
		}

		private static T Band<T>(string name, double y, double height) where T : BandBase, new()
		{
			T band = new T();
			band.Name = name;
			band.Location = new Vector(0, y);
			// Every band is 2200 wide. The header boxes end at 2100 and the detail boxes at 1700,
			// so all fit.
			band.Size = new Vector(2200, height);
			return band;
		}

		private static Document CreateTemplate()
		{
			Document template = new Document();
			template.Name = "orders";
			template.Title = "Orders";
			Page page = new Page();
			page.Name = "page1";
			template.Pages.Add(page);

			PageHeader header = Band<PageHeader>("header", 0, 100);
			// A quoted literal joined with PageNumber: page 3 shows "Order list, page 3".
			header.Controls.Add(Text("title", 0, 1200, "\"Order list, page \" + PageNumber", new FontDescriptor("Arial", 16, FontStyleMode.On, FontStyleMode.Off, FontStyleMode.Off)));
			AdvancedText note = new AdvancedText();
			note.Name = "note";
			note.Location = new Vector(1200, 0);
			note.Size = new Vector(900, 100);
			note.Text = "<b>Quarter</b> 3";
			note.Font = new FontDescriptor("Arial", 10);
			header.Controls.Add(note);
			page.Controls.Add(header);

			// The header covers 0 to 100, and the data band starts at 200.
			DataBand band = Band<DataBand>("orders", 200, 1000);
			// Must match the name the table was registered under.
			band.DataSource = "Orders";
			Detail detail = Band<Detail>("detail", 0, 100);
			detail.Controls.Add(Text("id", 0, 300, "GetData(\"Orders.Id\")", new FontDescriptor("Arial", 10)));
			detail.Controls.Add(Text("customer", 300, 900, "GetData(\"Orders.Customer\")", new FontDescriptor("Courier New", 10)));
			detail.Controls.Add(Text("amount", 1200, 500, "GetData(\"Orders.Amount\")", new FontDescriptor("Arial", 10)));
			band.Controls.Add(detail);
			page.Controls.Add(band);
			return template;
		}
	}
}
