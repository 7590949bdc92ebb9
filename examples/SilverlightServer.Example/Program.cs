using System;
using System.Data;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Silverlight.Server;
using GarteTo.Reporting.Silverlight.Server.Cache;

namespace SilverlightServer.Example
{
	/// <summary>
	/// The web site's part: a report service with one report, an orders list built with the DOM
	/// over a DataTable, whose title is the report parameter "Title". A self-hosted service has
	/// no ASP.NET cache, so the documents are cached in files.
	/// </summary>
	public class OrdersReportService : ReportService
	{
		public OrdersReportService()
		{
			ReportManager = new ReportManager();
			ReportManager.DataSources.Add("Orders", CreateOrders());
			InlineReportSlot slot = new InlineReportSlot();
			slot.ReportName = "orders";
			ReportManager.Reports.Add(slot);
			slot.SaveReport(CreateTemplate());
		}

		protected override IReportCache CreateCache()
		{
			string folder = Path.Combine(Path.GetTempPath(), "SilverlightServer.Example");
			Directory.CreateDirectory(folder);
			return new FileSystemCache(folder);
		}

		private static DataTable CreateOrders()
		{
			DataTable table = new DataTable("Orders");
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Customer", typeof(string));
			table.Columns.Add("Amount", typeof(decimal));
			for (int i = 1; i <= 60; i++)
				table.Rows.Add(i, "Customer " + (char)('A' + i % 26), 10m * (i % 7 + 1));
			return table;
		}

		private static TextBox Text(string name, double x, double width, string expression)
		{
			TextBox box = new TextBox();
			box.Name = name;
			box.Location = new Vector(x, 0);
			box.Size = new Vector(width, 70);
			box.Font = new FontDescriptor("Arial", 10);
			box.DataBindings.Add(new ReportDataBinding("Value", expression));
			return box;
		}

		private static T Band<T>(string name, double y, double height) where T : BandBase, new()
		{
			T band = new T();
			band.Name = name;
			band.Location = new Vector(0, y);
			band.Size = new Vector(2200, height);
			return band;
		}

		private static Document CreateTemplate()
		{
			Document template = new Document();
			template.Name = "orders";
			template.Title = "Orders";
			template.Parameters.Add("Title", "Orders");
			Page page = new Page();
			page.Name = "page1";
			template.Pages.Add(page);

			PageHeader header = Band<PageHeader>("pageHeader", 0, 120);
			TextBox title = Text("title", 0, 1500, "(string)GetParameter(\"Title\") + \" - page \" + PageNumber");
			title.Bookmark = "Page";
			header.Controls.Add(title);
			page.Controls.Add(header);

			DataBand orders = Band<DataBand>("orders", 150, 300);
			orders.DataSource = "Orders";
			Detail detail = Band<Detail>("detail", 0, 70);
			detail.Controls.Add(Text("id", 100, 200, "GetData(\"Orders.Id\")"));
			detail.Controls.Add(Text("customer", 350, 900, "GetData(\"Orders.Customer\")"));
			detail.Controls.Add(Text("amount", 1300, 400, "GetData(\"Orders.Amount\")"));
			orders.Controls.Add(detail);
			page.Controls.Add(orders);
			return template;
		}
	}

	/// <summary>
	/// Hosts the report service as a web site's .svc would: the SOAP endpoint (basicHttpBinding,
	/// IReportService) at "soap" and the REST resources (webHttp, IReportServiceResources) at
	/// "Rest" below the address, where the viewer asks (under Mono a webHttp endpoint below the
	/// address takes the requests of an endpoint at the address itself, and paths match in case).
	/// Runs until it is stopped.
	/// </summary>
	internal static class Program
	{
		private static void Main(string[] args)
		{
			string address = args.Length > 0 ? args[0] : "http://127.0.0.1:5555/ReportService.svc";
			using (ServiceHost host = new ServiceHost(typeof(OrdersReportService), new Uri(address)))
			{
				BasicHttpBinding soap = new BasicHttpBinding();
				soap.MaxReceivedMessageSize = int.MaxValue;
				host.AddServiceEndpoint(typeof(IReportService), soap, "soap");
				WebHttpBinding web = new WebHttpBinding();
				web.MaxReceivedMessageSize = int.MaxValue;
				ServiceEndpoint rest = host.AddServiceEndpoint(typeof(IReportServiceResources), web, "Rest");
				rest.Behaviors.Add(new WebHttpBehavior());
				host.Open();
				Console.WriteLine("Report service listening at {0}", address);
				Thread.Sleep(Timeout.Infinite);
			}
		}
	}
}
