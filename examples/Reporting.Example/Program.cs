using System;
using System.Data;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Data.Olap;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Olap;
using GarteTo.Reporting.Export.Graph;
using GarteTo.Reporting.View;
using GarteTo.Reporting.View.V6;
using GarteTo.Reporting.Wizards;
using GarteTo.Reporting.Wizards.PivotTableWizard;
using GarteTo.Reporting.Windows.Forms.FrameworkForms;
using TextBox = GarteTo.Reporting.DOM.TextBox;

namespace Reporting.Example
{
	/// <summary>
	/// Builds a small orders template with the DOM, renders it over a DataTable and shows it in
	/// the preview form. "Reporting.Example.exe export DIR" writes the pages as PNG files instead;
	/// "Reporting.Example.exe modern" shows the modern preview with the modern dialogs;
	/// "Reporting.Example.exe wizards DIR" writes the reports of the standard and pivot wizards.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			ReportManager manager = new ReportManager();
			manager.DataSources.Add("Orders", CreateOrders());
			InlineReportSlot slot = new InlineReportSlot();
			slot.ReportName = "orders";
			manager.Reports.Add(slot);
			slot.SaveReport(CreateTemplate());
			slot.RenderDocument();

			if (args.Length == 2 && args[0] == "wizards")
			{
				ExportWizardReports(manager, args[1]);
				return;
			}
			if (args.Length == 2 && args[0] == "export")
			{
				System.IO.Directory.CreateDirectory(args[1]);
				PngExportFilter png = new PngExportFilter();
				png.Export(slot.Document, System.IO.Path.Combine(args[1], "orders.png"));
				Console.WriteLine("{0} pages exported to {1}", slot.Document.Pages.Count, args[1]);
				return;
			}
			Application.EnableVisualStyles();
			if (args.Length == 1 && args[0] == "modern")
			{
				ModernForms.Register();
				Application.Run(new ModernPreviewForm(slot));
				return;
			}
			Application.Run(new GarteTo.Reporting.View.PreviewForm(slot));
		}

		/// <summary>
		/// Registers the modern dialogs for the modern preview form.
		/// </summary>
		private class ModernForms : ModernFrameworkFormFactory
		{
			public static void Register()
			{
				RegisterFormFactory(typeof(ModernPreviewForm), new ModernFrameworkFormFactory());
			}
		}

		/// <summary>
		/// Renders what the standard and the pivot table wizards build over the orders and writes
		/// the pages as PNG files.
		/// </summary>
		private static void ExportWizardReports(ReportManager manager, string folder)
		{
			StandardWizard standard = new StandardWizard();
			standard.ReportTitle = "Orders by region";
			DataWizardInfo section = standard.DataSections.Add(new DataWizardInfo());
			section.DataSource = "Orders";
			section.Groups.Add(new GroupWizardInfo()).DataMember = "Orders.Region";
			foreach (string name in new string[] { "Id", "Customer", "Amount" })
			{
				FieldWizardInfo field = section.Fields.Add(new FieldWizardInfo());
				field.DataMember = "Orders." + name;
				field.Title = name;
			}
			section.Fields[2].AggregateType = WizardAggregateType.Sum;

			PivotTableWizard pivot = new PivotTableWizard();
			pivot.ReportTitle = "Orders by customer and region";
			pivot.PivotTableDataSource = "Orders";
			pivot.TableCaption = "Amount";
			pivot.AutoColumnWidth = true;
			pivot.AutoRowHeight = PivotTable.AutoRowHeightMode.GrowAndShrink;
			pivot.Layout.YDimensions.Add(new Field("Customer", "GetData(\"Orders.Customer\")"));
			pivot.Layout.XDimensions.Add(new Field("Region", "GetData(\"Orders.Region\")"));
			pivot.Layout.Facts.Add(new Field("Amount", "GetData(\"Orders.Amount\")"));

			System.IO.Directory.CreateDirectory(folder);
			foreach (CommonWizard wizard in new CommonWizard[] { standard, pivot })
			{
				InlineReportSlot slot = new InlineReportSlot();
				slot.ReportName = wizard is StandardWizard ? "standard" : "pivot";
				manager.Reports.Add(slot);
				slot.SaveReport(wizard.BuildTemplate());
				slot.RenderDocument();
				new PngExportFilter().Export(slot.Document, System.IO.Path.Combine(folder, slot.ReportName + ".png"));
				Console.WriteLine("{0}: {1} pages exported to {2}", slot.ReportName, slot.Document.Pages.Count, folder);
			}
		}

		private static DataTable CreateOrders()
		{
			DataTable table = new DataTable("Orders");
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Customer", typeof(string));
			table.Columns.Add("Region", typeof(string));
			table.Columns.Add("Amount", typeof(decimal));
			string[] regions = { "North", "South", "East", "West" };
			for (int i = 1; i <= 80; i++)
				table.Rows.Add(i, "Customer " + (char)('A' + i % 26), regions[(i - 1) / 20], 10m * (i % 7 + 1));
			return table;
		}

		private static TextBox Text(string name, double x, double width, string expression, bool bold)
		{
			TextBox box = new TextBox();
			box.Name = name;
			box.Location = new Vector(x, 0);
			box.Size = new Vector(width, 70);
			box.Font = new FontDescriptor("Arial", bold ? 12 : 10);
			if (bold)
				box.Font.Bold = FontStyleMode.On;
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
			template.Title = "Orders by region";
			Page page = new Page();
			page.Name = "page1";
			template.Pages.Add(page);

			PageHeader header = Band<PageHeader>("pageHeader", 0, 120);
			header.Controls.Add(Text("title", 0, 1500, "\"Orders by region - page \" + PageNumber", true));
			page.Controls.Add(header);

			DataBand orders = Band<DataBand>("orders", 150, 600);
			orders.DataSource = "Orders";
			orders.Totals.Add(new DataBandTotal() { Name = "Sum", Expression = "GetData(\"Orders.Amount\")" });
			GroupBand group = Band<GroupBand>("region", 0, 300);
			group.GroupExpression = "GetData(\"Orders.Region\")";
			Header groupHeader = Band<Header>("regionHeader", 0, 90);
			TextBox regionText = Text("regionText", 0, 1500, "\"Region \" + GetData(\"Orders.Region\") + \": \" + GetTotal(\"Sum\")", true);
			regionText.Bookmark = "Region";
			groupHeader.Controls.Add(regionText);
			group.Controls.Add(groupHeader);
			orders.Controls.Add(group);
			Detail detail = Band<Detail>("detail", 300, 70);
			detail.Controls.Add(Text("id", 100, 200, "GetData(\"Orders.Id\")", false));
			detail.Controls.Add(Text("customer", 350, 900, "GetData(\"Orders.Customer\")", false));
			detail.Controls.Add(Text("amount", 1300, 400, "GetData(\"Orders.Amount\")", false));
			orders.Controls.Add(detail);
			Footer footer = Band<Footer>("footer", 400, 90);
			footer.Controls.Add(Text("total", 0, 1500, "\"Total \" + GetTotal(\"Sum\")", true));
			orders.Controls.Add(footer);
			page.Controls.Add(orders);
			return template;
		}
	}
}
