using System;
using System.Windows.Forms;
using GarteTo.Reporting.Web.WebReportViewer;

namespace WebReportViewer.Example
{
	/// <summary>
	/// A form with the web report viewer control showing the template at an address:
	/// WebReportViewer.Example.exe [url], by default the orders template that WebHost.Example serves
	/// on 127.0.0.1:8080.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Form form = new Form();
			form.Text = "Web report viewer";
			form.Size = new System.Drawing.Size(800, 600);
			ReportViewerWrapper viewer = new ReportViewerWrapper();
			viewer.Dock = DockStyle.Fill;
			form.Controls.Add(viewer);
			viewer.DocumentUrl = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/Reports/Orders.rst";
			Application.Run(form);
		}
	}
}
