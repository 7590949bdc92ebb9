using System.Data;
using System.Web.Hosting;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.WebViewer.Server;
using GarteTo.Reporting.WebViewer.Server.Mvc;

namespace WebHost.Example
{
	/// <summary>
	/// The web viewer's service at /ReportService/...: the report "orders", the site's template
	/// Reports/Orders.rst over a table of 50 orders, with the documents in the ASP.NET cache.
	/// </summary>
	public class ReportServiceController : ReportServiceBaseController
	{
		protected override ReportServiceBase CreateReportService()
		{
			ReportServiceBase service = new ReportServiceBase();
			service.ReportManager = CreateReportManager();
			return service;
		}

		/// <summary>
		/// Creates the report manager of the site's report.
		/// </summary>
		public static ReportManager CreateReportManager()
		{
			DataTable orders = new DataTable("Orders");
			orders.Columns.Add("Id", typeof(int));
			orders.Columns.Add("Customer", typeof(string));
			orders.Columns.Add("Amount", typeof(double));
			for (int i = 1; i <= 50; i++)
				orders.Rows.Add(i, "Customer " + (char)('A' + i % 26), i * 12.5);

			FileReportSlot slot = new FileReportSlot();
			slot.ReportName = "orders";
			slot.FilePath = HostingEnvironment.MapPath("~/Reports/Orders.rst");
			ReportManager manager = new ReportManager();
			manager.DataSources.Add("Orders", orders);
			manager.Reports.Add(slot);
			return manager;
		}
	}
}
