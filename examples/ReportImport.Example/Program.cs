using System;
using System.Data;
using System.IO;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Graph;
using GarteTo.Reporting.Import.ActiveReports;
using GarteTo.Reporting.Import.CrystalReports;

namespace ReportImport.Example
{
	/// <summary>
	/// Converts a report layout into a template file: an ActiveReports layout (.rpx) or a Crystal
	/// Reports definition (.xml, read by the engine stand-in). With a third argument it renders
	/// the template over a sample Orders table and writes the pages as PNG files to that folder.
	///   ReportImport.Example.exe Orders.rpx orders.rst [pngFolder]
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.WriteLine("ReportImport.Example <layout.rpx|definition.xml> <template.rst> [pngFolder]");
				return 1;
			}
			if (Path.GetExtension(args[0]).ToLowerInvariant() == ".rpx")
				XSerializationManager.Write(new Importer().Import(args[0]), args[1]);
			else
			{
				CrystalReportImporter importer = new CrystalReportImporter(args[0], args[1]);
				importer.Import();
				Console.WriteLine("tables: {0}", string.Join(", ", (string[])importer.TableNames.ToArray(typeof(string))));
			}
			Console.WriteLine("template written to {0}", args[1]);
			if (args.Length < 3)
				return 0;

			FileReportSlot slot = new FileReportSlot();
			slot.FilePath = args[1];
			slot.ReportName = "orders";
			Document template = slot.LoadReport();
			// An ActiveReports layout names no data source: its data band reads the sample table.
			DataBand band = template.ControlByName("dataBand1") as DataBand;
			if (band != null && band.DataSource.Length == 0)
			{
				band.DataSource = "Orders";
				slot.SaveReport(template);
			}
			ReportManager manager = ReportManager.CreateUnlicensedReportManager();
			manager.DataSources.Add("Orders", CreateOrders());
			manager.Reports.Add(slot);
			slot.RenderDocument();
			new PngExportFilter().Export(slot.Document, Path.Combine(args[2], "orders.png"));
			Console.WriteLine("{0} pages rendered to {1}", slot.Document.Pages.Count, args[2]);
			return 0;
		}

		private static DataTable CreateOrders()
		{
			DataTable table = new DataTable("Orders");
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Region", typeof(string));
			table.Columns.Add("Amount", typeof(double));
			table.Columns.Add("Code", typeof(string));
			table.Columns.Add("Paid", typeof(bool));
			for (int i = 1; i <= 40; i++)
				table.Rows.Add(i, i <= 25 ? "North" : "South", i * 1.5, (1234560 + i).ToString(), i % 3 == 0);
			return table;
		}
	}
}
