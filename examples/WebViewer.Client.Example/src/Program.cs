using System;
using System.Collections.Generic;
using System.Html;
using System.IO;
using System.Text.RegularExpressions;
using GarteTo.Reporting.WebViewer.Client;
using GarteTo.Reporting.WebViewer.Client.Export;
using GarteTo.Reporting.WebViewer.Model;
using jQueryApi;

namespace WebViewer.Client.Example
{
	/// <summary>
	/// Does the host page's part for the web viewer's browser client in the DOM stand-in, against a
	/// running web viewer service:
	/// WebViewer.Client.Example.exe http://127.0.0.1:8080/ReportService [report] [text to find].
	/// It loads the report, prints page 1, moves to page 2, finds the text and prints the PDF export
	/// link; an unknown report prints the client's error.
	/// </summary>
	internal static class Program
	{
		private const int Timeout = 120000;

		private static int Main(string[] args)
		{
			string reportName = args.Length > 1 ? args[1] : "orders";
			string text = args.Length > 2 ? args[2] : "Order 40";
			string css = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportViewer.css"));
			jQuery.FromHtml("<style>" + css + "</style>").AppendTo("head");
			jQuery.FromHtml("<div id='viewer' style='height:600px'></div>").AppendTo("body");

			ReportViewer viewer = new ReportViewer("#viewer");
			viewer.SetServiceUrl(args[0]);
			viewer.ReportName = reportName;
			bool failed = false;
			viewer.ErrorEvent = delegate(ErrorModel error)
			{
				Console.WriteLine(error.ErrorType + ": " + error.Error.GetErrorDescription());
				failed = true;
			};
			viewer.DocumentInfoLoadedEvent = delegate(List<ElementSizeModel> pages)
			{
				Console.WriteLine("Document loaded: " + pages.Count + " pages");
			};
			viewer.SearchCompletedEvent = delegate(bool found) { Console.WriteLine("Found \"" + text + "\": " + found); };

			viewer.RenderDocument();
			Window.RunUntilIdle(Timeout);
			if (failed)
				return 1;
			PrintPage(viewer, 1);

			viewer.NextPage();
			Window.RunUntilIdle(Timeout);
			PrintPage(viewer, 2);

			viewer.FindText(text);
			Window.RunUntilIdle(Timeout);
			Console.WriteLine("Current page: " + viewer.GetCurrentPage());

			PdfExportOptions options = new PdfExportOptions();
			options.SetPagesRange("1-2");
			viewer.ExportToPdf(options);
			Console.WriteLine("Export: " + Window.OpenedLocations[Window.OpenedLocations.Count - 1]);
			return 0;
		}

		private static void PrintPage(ReportViewer viewer, int pageNumber)
		{
			string html = jQuery.Select(".ssr_pageDiv")[pageNumber - 1].InnerHTML;
			string text = Regex.Replace(Regex.Replace(html, "<[^>]*>", " "), @"\s+", " ").Trim();
			Console.WriteLine("Current page: " + viewer.GetCurrentPage() + "; page " + pageNumber + ": " + (text.Length > 160 ? text.Substring(0, 160) + "..." : text));
		}
	}
}
