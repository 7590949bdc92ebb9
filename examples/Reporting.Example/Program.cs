using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.Data.Olap;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Olap;
using GarteTo.Reporting.Export.Graph;
using GarteTo.Reporting.Ralvatix;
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
	/// "Reporting.Example.exe modern" shows the modern preview with the modern dialogs.
	/// "plant [DIR]" lists the five plant tables of DefaultInlineSlot (the SCADA server's
	/// stand-in); "mysql CONNECTIONSTRING [DIR]" creates the table example_items in that MySQL
	/// database and lists the items of more than one piece through the MySQL data source;
	/// "wizards DIR" writes the reports of the standard and pivot table wizards.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			// plant and mysql build their own slot and manager, so they are handled before the
			// orders report is built. Only plant gives the slot no data of its own; mysql creates
			// its table first.
			if (args.Length > 0 && (args[0] == "plant" || args[0] == "mysql") && args.Length <= 3)
			{
				// For mysql, args[1] is always the connection string, never a folder.
				InlineReportSlot sourceSlot = args[0] == "plant" ? PlantSlot() : ItemsSlot(args[1]);
				// Rendered before the branch because both the export and the page count read
				// slot.Document.
				sourceSlot.RenderDocument();
				// The optional DIR is args[1] for plant and args[2] for mysql. Without it the
				// rendered slot opens in the preview.
				string folder = args[0] == "plant" ? (args.Length == 2 ? args[1] : null) : (args.Length == 3 ? args[2] : null);
				if (folder != null)
				{
					System.IO.Directory.CreateDirectory(folder);
					new PngExportFilter().Export(sourceSlot.Document, System.IO.Path.Combine(folder, args[0] + ".png"));
					Console.WriteLine("{0} pages exported to {1}", sourceSlot.Document.Pages.Count, folder);
					return;
				}
				Application.Run(new GarteTo.Reporting.View.PreviewForm(sourceSlot));
				return;
			}
			ReportManager manager = new ReportManager();
			// The name Orders is the one the template's DataBand and its GetData("Orders.…")
			// expressions refer to.
			manager.DataSources.Add("Orders", CreateOrders());
			InlineReportSlot slot = new InlineReportSlot();
			slot.ReportName = "orders";
			manager.Reports.Add(slot);
			slot.SaveReport(CreateTemplate());
			slot.RenderDocument();

			// The wizard reports are added to this same manager, so they read the same Orders
			// table.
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
			// Called before any form is created; both previews below come after it.
			Application.EnableVisualStyles();
			if (args.Length == 1 && args[0] == "modern")
			{
				// Registered before the ModernPreviewForm is constructed, keyed by that form's
				// type.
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
				// A plain ModernFrameworkFormFactory is registered, not ModernForms. This class
				// derives from it only to reach the inherited RegisterFormFactory.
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
			// "Orders" names the table registered in the manager passed in.
			DataWizardInfo section = standard.DataSections.Add(new DataWizardInfo());
			section.DataSource = "Orders";
			// Data members are written "Table.Column"; the section is grouped by region.
			section.Groups.Add(new GroupWizardInfo()).DataMember = "Orders.Region";
			foreach (string name in new string[] { "Id", "Customer", "Amount" })
			{
				FieldWizardInfo field = section.Fields.Add(new FieldWizardInfo());
				field.DataMember = "Orders." + name;
				field.Title = name;
			}
			// Index 2 is Amount, the third name of the loop above, so reordering that array
			// changes which field is summed.
			section.Fields[2].AggregateType = WizardAggregateType.Sum;

			PivotTableWizard pivot = new PivotTableWizard();
			pivot.ReportTitle = "Orders by customer and region";
			pivot.PivotTableDataSource = "Orders";
			pivot.TableCaption = "Amount";
			pivot.AutoColumnWidth = true;
			// 26 customers as rows and 4 regions as columns, with the amounts as facts.
			pivot.AutoRowHeight = PivotTable.AutoRowHeightMode.GrowAndShrink;
			pivot.Layout.YDimensions.Add(new Field("Customer", "GetData(\"Orders.Customer\")"));
			pivot.Layout.XDimensions.Add(new Field("Region", "GetData(\"Orders.Region\")"));
			pivot.Layout.Facts.Add(new Field("Amount", "GetData(\"Orders.Amount\")"));

			System.IO.Directory.CreateDirectory(folder);
			foreach (CommonWizard wizard in new CommonWizard[] { standard, pivot })
			{
				InlineReportSlot slot = new InlineReportSlot();
				// ReportName is also the PNG file name, so the two slots need different names.
				slot.ReportName = wizard is StandardWizard ? "standard" : "pivot";
				manager.Reports.Add(slot);
				slot.SaveReport(wizard.BuildTemplate());
				slot.RenderDocument();
				new PngExportFilter().Export(slot.Document, System.IO.Path.Combine(folder, slot.ReportName + ".png"));
				Console.WriteLine("{0}: {1} pages exported to {2}", slot.ReportName, slot.Document.Pages.Count, folder);
			}
		}

		/// <summary>
		/// DefaultInlineSlot with a template listing its five tables; the data are read as for a
		/// rendering.
		/// </summary>
		private static InlineReportSlot PlantSlot()
		{
			// A global flag set before GetSlot; nothing here resets it.
			RalvatixGlobal.RenderingData = true;
			InlineReportSlot slot = DefaultInlineSlot.GetSlot();
			Document template = new Document();
			template.Name = "plant";
			Page page = new Page();
			page.Name = "page1";
			template.Pages.Add(page);
			// Each table gets a band 300 high, placed at i * 300: 0, 300, …, 1200 for five tables.
			for (int i = 0; i < slot.Manager.DataSources.Count; i++)
			{
				// Every data source of the slot is cast to DocumentDataSource; any other kind
				// throws InvalidCastException.
				string name = ((DocumentDataSource)slot.Manager.DataSources[i]).Name;
				// Tables 2 and 3 have the column Состояние in place of Значение; the indexes
				// follow the order of the slot's data sources.
				string value = i == 2 || i == 3 ? "Состояние" : "Значение";
				DataBand band = Band<DataBand>("table" + i, i * 300, 300);
				band.DataSource = name;
				Header header = Band<Header>("header" + i, 0, 90);
				// The quotes make the title a string literal in the expression, not a data lookup.
				header.Controls.Add(Text("title" + i, 0, 1500, "\"" + name + "\"", true));
				band.Controls.Add(header);
				// Placed at 100, below the header that is 90 high.
				Detail detail = Band<Detail>("detail" + i, 100, 70);
				detail.Controls.Add(Text("tag" + i, 100, 300, "GetData(\"" + name + ".Тег\")", false));
				detail.Controls.Add(Text("name" + i, 450, 1200, "GetData(\"" + name + ".Наименование\")", false));
				detail.Controls.Add(Text("value" + i, 1700, 400, "GetData(\"" + name + "." + value + "\")", false));
				band.Controls.Add(detail);
				page.Controls.Add(band);
			}
			slot.SaveReport(template);
			return slot;
		}

		/// <summary>
		/// Creates example_items with two rows and lists those above the parameter minQty.
		/// </summary>
		private static InlineReportSlot ItemsSlot(string connectionString)
		{
			MySQLDataSource source = new MySQLDataSource();
			source.Name = "Items";
			source.ConnectionString = connectionString;
			using (DbConnection connection = source.CreateConnection())
			{
				connection.ConnectionString = connectionString;
				connection.Open();
				DbCommand command = connection.CreateCommand();
				// The ?p0…?p3 markers match the parameters p0…p3 added below. The DROP lets a
				// rerun start again from the same two rows.
				command.CommandText = "DROP TABLE IF EXISTS example_items; CREATE TABLE example_items (name VARCHAR(40), qty INT); " +
					"INSERT INTO example_items VALUES (?p0, ?p1), (?p2, ?p3)";
				// Name and quantity pairs, in column order: (Bolt, 5), (Nut, 7).
				object[] items = { "Bolt", 5, "Nut", 7 };
				for (int i = 0; i < items.Length; i++)
				{
					DbParameter parameter = command.CreateParameter();
					parameter.ParameterName = "p" + i;
					parameter.Value = items[i];
					command.Parameters.Add(parameter);
				}
				command.ExecuteNonQuery();
			}
			// ?minQty is bound to the parameter named minQty below. With 1, both rows (5 and 7)
			// pass and are listed as Bolt, Nut.
			source.SqlText = "SELECT name, qty FROM example_items WHERE qty > ?minQty ORDER BY name";
			Parameter minQty = new Parameter();
			minQty.Name = "minQty";
			minQty.Value = 1;
			source.Parameters.Add(minQty);
			Document template = new Document();
			template.Name = "items";
			// The data source travels with the template; the band finds it by its Name, Items.
			template.DataSources.Add(source);
			Page page = new Page();
			page.Name = "page1";
			template.Pages.Add(page);
			DataBand band = Band<DataBand>("items", 0, 300);
			band.DataSource = "Items";
			Detail detail = Band<Detail>("detail", 0, 70);
			detail.Controls.Add(Text("name", 100, 900, "GetData(\"Items.name\")", false));
			detail.Controls.Add(Text("qty", 1100, 400, "GetData(\"Items.qty\")", false));
			band.Controls.Add(detail);
			page.Controls.Add(band);
			InlineReportSlot slot = new InlineReportSlot();
			slot.ReportName = "items";
			// This manager holds no data sources; the slot reaches the table through the template.
			new ReportManager().Reports.Add(slot);
			slot.SaveReport(template);
			return slot;
		}

		private static DataTable CreateOrders()
		{
			DataTable table = new DataTable("Orders");
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Customer", typeof(string));
			table.Columns.Add("Region", typeof(string));
			table.Columns.Add("Amount", typeof(decimal));
			string[] regions = { "North", "South", "East", "West" };
			// The region index (i - 1) / 20 gives rows 1–20 North, 21–40 South, 41–60 East and
			// 61–80 West. More than 80 rows would run past the array.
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
			// Bold text is 12 point, other text 10; the bold style is set on the font afterwards.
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
			// Every band spans the same width of 2200.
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

			// 120 high, so the orders band starts below it at 150.
			PageHeader header = Band<PageHeader>("pageHeader", 0, 120);
			header.Controls.Add(Text("title", 0, 1500, "\"Orders by region - page \" + PageNumber", true));
			page.Controls.Add(header);

			DataBand orders = Band<DataBand>("orders", 150, 600);
			orders.DataSource = "Orders";
			// GetTotal("Sum") in the region header and the footer refers to this total by its
			// name.
			orders.Totals.Add(new DataBandTotal() { Name = "Sum", Expression = "GetData(\"Orders.Amount\")" });
			// CreateOrders adds the rows in region blocks of 20, so consecutive rows share a
			// region.
			GroupBand group = Band<GroupBand>("region", 0, 300);
			group.GroupExpression = "GetData(\"Orders.Region\")";
			Header groupHeader = Band<Header>("regionHeader", 0, 90);
			TextBox regionText = Text("regionText", 0, 1500, "\"Region \" + GetData(\"Orders.Region\") + \": \" + GetTotal(\"Sum\")", true);
			regionText.Bookmark = "Region";
			groupHeader.Controls.Add(regionText);
			group.Controls.Add(groupHeader);
			orders.Controls.Add(group);
			// Starts at 300, below the group band of height 300; the footer follows at 400, after
			// 300 + 70.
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
