using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using GarteTo.Reporting.WebViewer.Server;

namespace WebViewer.Example
{
	/// <summary>
	/// Hosts the report service for the web viewer on 127.0.0.1 (WCF, JSON over HTTP):
	/// WebViewer.Example.exe [port], then POST {"request":{...}} to /ReportService/LoadDocumentInfo,
	/// LoadPageInfo, FindText, ... and GET /ReportService/Export?documentId=...&amp;format=html.
	/// </summary>
	internal static class Program
	{
		private static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
			Uri address = new Uri("http://127.0.0.1:" + port + "/ReportService");
			using (WebServiceHost host = new WebServiceHost(typeof(OrdersReportService), address))
			{
				ServiceEndpoint endpoint = host.AddServiceEndpoint(typeof(IReportService), new WebHttpBinding(), "");
				endpoint.Behaviors.Add(new WebHttpBehavior()
				{
					DefaultBodyStyle = WebMessageBodyStyle.WrappedRequest,
					DefaultOutgoingResponseFormat = WebMessageFormat.Json
				});
				host.Open();
				Console.WriteLine("Report service listening at " + address + " (Ctrl+C to stop)");
				System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
			}
		}
	}
}
