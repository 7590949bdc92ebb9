using System;
using System.Data;
using System.Windows.Forms;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Designer;
using GarteTo.Reporting.DOM;

namespace ReportDesigner.Example
{
	/// <summary>
	/// Opens the report designer's window on the template file given on the command line
	/// ("ReportDesigner.Example.exe orders.rst"), or on a new document with one page. The
	/// designer gets an "Orders" table as its data source, for the data source window and the
	/// preview. "ReportDesigner.Example.exe ribbon orders.rst" designs the template of a file
	/// report slot in the ribbon designer (ReportSlot.DesignTemplate), which saves it back to
	/// the file.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			if (args.Length == 2 && args[0] == "ribbon")
			{
				ReportManager manager = new ReportManager();
				manager.DataSources.Add("Orders", CreateOrders());
				FileReportSlot slot = new FileReportSlot();
				slot.ReportName = "orders";
				slot.FilePath = args[1];
				manager.Reports.Add(slot);
				slot.DesignTemplate();
				return;
			}
			DesignerForm form = new DesignerForm();
			ObjectPointerCollection dataSources = new ObjectPointerCollection();
			dataSources.Add("Orders", CreateOrders());
			form.Designer.DataSourceManager = dataSources;
			if (args.Length > 0)
			{
				form.Designer.AttachDocument(args[0], (Document)XSerializationManager.Read(args[0]));
			}
			else
			{
				Document document = new Document();
				document.Name = "report1";
				document.Pages.Add(new Page { Name = "page1" });
				form.Designer.Document = document;
			}
			Application.Run(form);
		}

		private static DataTable CreateOrders()
		{
			DataTable orders = new DataTable("Orders");
			orders.Columns.Add("Customer", typeof(string));
			orders.Columns.Add("Region", typeof(string));
			orders.Columns.Add("Amount", typeof(decimal));
			orders.Rows.Add("Alpha Trading", "North", 120.5m);
			orders.Rows.Add("Bravo Foods", "South", 80m);
			orders.Rows.Add("Charlie Tools", "North", 42.25m);
			return orders;
		}
	}
}
