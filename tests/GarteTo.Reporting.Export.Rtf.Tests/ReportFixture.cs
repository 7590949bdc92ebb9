using System.Data;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Export.Tests
{
	/// <summary>
	/// Renders an orders report built with the DOM over a DataTable: a page header with the title
	/// (Arial 16 bold) and a formatted note, and a data band whose detail shows the id, the name
	/// (Courier New) and the amount of each order in three columns. 31 orders fill the first page.
	/// </summary>
	internal static class ReportFixture
	{
		/// <summary>
		/// Units are 1/300 inch: the 2200-unit band width is 7⅓ inches. The header is 100 units
		/// high and the data band starts at 200.
		/// </summary>
		public static Document Render(int rows)
		{
			Document template = new Document();
			template.Name = "orders";
			template.Title = "Orders";
			Page page = new Page();
			page.Name = "page1";
			template.Pages.Add(page);

			PageHeader header = Band<PageHeader>("header", 0, 100);
			// The binding is an expression, so constant text must be quoted.
			TextBox title = Text("title", 0, 1200, "\"Order list\"", new FontDescriptor("Arial", 16, FontStyleMode.On, FontStyleMode.Off, FontStyleMode.Off));
			header.Controls.Add(title);
			AdvancedText note = new AdvancedText();
			note.Name = "note";
			note.Location = new Vector(1200, 0);
			note.Size = new Vector(900, 100);
			// The <b> markup gives the bold "Quarter" run that the RTF test looks for.
			note.Text = "<b>Quarter</b> 3";
			note.Font = new FontDescriptor("Arial", 10);
			header.Controls.Add(note);
			page.Controls.Add(header);

			DataBand band = Band<DataBand>("orders", 200, 1000);
			band.DataSource = "Orders";
			Detail detail = Band<Detail>("detail", 0, 100);
			detail.Controls.Add(Text("id", 0, 300, "GetData(\"Orders.Id\")", new FontDescriptor("Arial", 10)));
			detail.Controls.Add(Text("name", 300, 900, "GetData(\"Orders.Name\")", new FontDescriptor("Courier New", 10)));
			detail.Controls.Add(Text("amount", 1200, 500, "GetData(\"Orders.Amount\")", new FontDescriptor("Arial", 10)));
			band.Controls.Add(detail);
			page.Controls.Add(band);

			DataTable orders = new DataTable("Orders");
			orders.Columns.Add("Id", typeof(int));
			orders.Columns.Add("Name", typeof(string));
			orders.Columns.Add("Amount", typeof(int));
			for (int i = 1; i <= rows; i++)
				orders.Rows.Add(i, i == 2 ? "J\u00fcrgen" : "Customer " + i, i * 10);
			ReportManager manager = ReportManager.CreateUnlicensedReportManager();
			manager.DataSources.Add("Orders", orders);
			InlineReportSlot slot = new InlineReportSlot();
			slot.ReportName = "orders";
			manager.Reports.Add(slot);
			slot.SaveReport(template);
			return slot.RenderDocument();
		}

		private static T Band<T>(string name, double y, double height) where T : BandBase, new()
		{
			T band = new T();
			band.Name = name;
			band.Location = new Vector(0, y);
			band.Size = new Vector(2200, height);
			return band;
		}

		private static TextBox Text(string name, double x, double width, string expression, FontDescriptor font)
		{
			TextBox box = new TextBox();
			box.Name = name;
			// Text boxes stand at the top of their band; X alone sets the column.
			box.Location = new Vector(x, 0);
			box.Size = new Vector(width, 100);
			box.Font = font;
			box.DataBindings.Add(new ReportDataBinding("Value", expression));
			return box;
		}
	}
}
