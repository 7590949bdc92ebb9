using System.Data;
using System.IO;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.WebViewer.Server;
using GarteTo.Reporting.WebViewer.Server.Cache;

namespace WebViewer.Example
{
	/// <summary>
	/// The report service of the example: the report "orders", a template built with the DOM over a
	/// table of 50 orders, with a page header that prints the "Region" parameter and a bookmark per
	/// order. Outside ASP.NET the documents are kept in the file system cache.
	/// </summary>
	public class OrdersReportService : ReportServiceBase
	{
		public OrdersReportService()
		{
			// Set in the constructor, so the manager exists from the start.
			ReportManager = CreateReportManager();
		}

		protected override IReportCache CreateCache()
		{
			// A fixed folder under the temp path; CreateDirectory leaves an existing one as it is.
			string path = Path.Combine(Path.GetTempPath(), "WebViewer.Example");
			Directory.CreateDirectory(path);
			return new FileSystemCache(path);
		}

		private static ReportManager CreateReportManager()
		{
			Document template = new Document();
			template.Name = "orders";
			template.Title = "Orders";
			// The table has no Region column, so the parameter changes only the header text, never
			// the rows. North is its default.
			template.Parameters.Add("Region", "North");
			Page page = new Page();
			template.Pages.Add(page);

			PageHeader header = new PageHeader();
			header.Name = "header";
			header.Size = new Vector(2000, 150);
			// GetParameter is cast to string before it is joined to the text.
			header.Controls.Add(NewText("title", 0, 1500, 150, "\"Orders of region \" + (string)GetParameter(\"Region\") + \", page \" + PageNumber"));
			page.Controls.Add(header);

			DataBand band = new DataBand();
			band.Name = "orders";
			// Starts at 200, below the header that is 150 high.
			band.Location = new Vector(0, 200);
			band.Size = new Vector(2000, 1000);
			band.DataSource = "Orders";
			Detail detail = new Detail();
			detail.Name = "detail";
			detail.Size = new Vector(2000, 100);
			TextBox id = NewText("id", 0, 300, 100, "\"Order \" + GetData(\"Orders.Id\")");
			// Same text as the value, so bookmarks run "Order 1" to "Order 50".
			id.DataBindings.Add(new ReportDataBinding("Bookmark", "\"Order \" + GetData(\"Orders.Id\")"));
			detail.Controls.Add(id);
			detail.Controls.Add(NewText("customer", 350, 900, 100, "GetData(\"Orders.Customer\")"));
			detail.Controls.Add(NewText("amount", 1300, 400, 100, "GetData(\"Orders.Amount\")"));
			band.Controls.Add(detail);
			page.Controls.Add(band);

			DataTable orders = new DataTable("Orders");
			orders.Columns.Add("Id", typeof(int));
			orders.Columns.Add("Customer", typeof(string));
			orders.Columns.Add("Amount", typeof(double));
			for (int i = 1; i <= 50; i++)
				orders.Rows.Add(i, "Customer " + (char)('A' + i % 26), i * 12.5);

			ReportManager manager = new ReportManager();
			manager.DataSources.Add("Orders", orders);
			InlineReportSlot slot = new InlineReportSlot();
			slot.ReportName = "orders";
			manager.Reports.Add(slot);
			slot.SaveReport(template);
			// The slot is reached through the manager by its ReportName, orders.
			return manager;
		}

		private static TextBox NewText(string name, double x, double width, double height, string expression)
		{
			TextBox text = new TextBox();
			text.Name = name;
			text.Location = new Vector(x, 0);
			text.Size = new Vector(width, height);
			text.Font = new FontDescriptor("Arial", 10);
			text.DataBindings.Add(new ReportDataBinding("Value", expression));
			return text;
		}
	}
}
