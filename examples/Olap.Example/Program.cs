using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarteTo.Olap;
using GarteTo.Olap.Windows.Forms;

namespace Olap.Example
{
	/// <summary>
	/// Shows a sales cube (region and product by year) in the OLAP grid with buttons for the
	/// wizard and the PDF and Excel exports; "export DIR" writes Sales.pdf and Sales.xls instead.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			DataCube cube = CreateCube();
			// "export DIR" writes both files without opening a window.
			if (args.Length == 2 && args[0] == "export")
			{
				// Does nothing if the folder already exists.
				Directory.CreateDirectory(args[1]);
				// This grid is never shown. It is used only to export the cube.
				DataCubeGrid exporter = new DataCubeGrid();
				exporter.Source = cube;
				exporter.ExportToPdf(Path.Combine(args[1], "Sales.pdf"));
				exporter.ExportToExcel(Path.Combine(args[1], "Sales.xls"));
				// The .xls is written next to the .pdf in the same folder.
				Console.WriteLine("Written " + Path.Combine(args[1], "Sales.pdf") + " and Sales.xls");
				return;
			}

			// Only on the window path, before its controls are created.
			Application.EnableVisualStyles();
			Form form = new Form();
			form.Text = "OLAP example";
			form.ClientSize = new Size(760, 420);
			DataCubeGrid grid = new DataCubeGrid();
			grid.Dock = DockStyle.Fill;
			grid.Source = cube;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Top;
			buttons.Height = 32;
			AddButton(buttons, "Wizard...", delegate { grid.ShowWizardDialog(); });
			AddButton(buttons, "Export PDF...", delegate { Export(grid, "PDF files|*.pdf", true); });
			AddButton(buttons, "Export Excel...", delegate { Export(grid, "Excel files|*.xls", false); });
			form.Controls.Add(grid);
			form.Controls.Add(buttons);
			Application.Run(form);
		}

		static DataCube CreateCube()
		{
			DataTable table = new DataTable("Sales");
			table.Columns.Add("Region", typeof(string));
			table.Columns.Add("Product", typeof(string));
			table.Columns.Add("Year", typeof(int));
			table.Columns.Add("Amount", typeof(double));
			string[] regions = { "East", "West", "North" };
			string[] products = { "Chairs", "Desks", "Lamps" };
			// A fixed seed gives the same amounts on every run.
			Random random = new Random(1);
			for (int i = 0; i < 60; i++)
				table.Rows.Add(regions[i % 3], products[(i / 3) % 3], 2019 + i % 4, Math.Round(random.NextDouble() * 100, 2));

			DataCube cube = new DataCube();
			cube.Caption = "Sales by region and year";
			cube.YDimensions.Add(new Field("Region", "Region"));
			cube.YDimensions.Add(new Field("Product", "Product"));
			cube.XDimensions.Add(new Field("Year", "Year"));
			Field amount = new Field("Amount", "Amount");
			amount.Format = "0.00";
			cube.Facts.Add(amount);
			cube.DataSource = table;
			return cube;
		}

		static void AddButton(Control parent, string text, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.AutoSize = true;
			button.Click += click;
			parent.Controls.Add(button);
		}

		static void Export(DataCubeGrid grid, string filter, bool pdf)
		{
			// The dialog is disposed whether or not a file was chosen.
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = filter;
				// Cancel exports nothing.
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
				if (pdf)
					grid.ExportToPdf(dialog.FileName);
				else
					grid.ExportToExcel(dialog.FileName);
			}
		}
	}
}
