using System;
using System.Data;
using System.Drawing;
using System.IO;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Xps;
using GarteTo.Reporting.Xaml.Export;
using TextBox = GarteTo.Reporting.DOM.TextBox;

namespace Reporting.Xaml.Export.Example
{
	/// <summary>
	/// Renders a small price list over a DataTable and writes each page as XAML, as the viewers'
	/// servers send pages: "Reporting.Xaml.Export.Example.exe DIR [Silverlight|Wpf|WinRT]" writes
	/// DIR/page1.xaml, ... with the pictures as PNG files beside them;
	/// "Reporting.Xaml.Export.Example.exe xps FILE" writes the document as XPS (needs WPF, Windows only).
	/// </summary>
	internal static class Program
	{
		/// <summary>
		/// Stands in for a viewer's server: a control drawn as a picture is saved beside the page.
		/// </summary>
		private class FolderContext : IXamlContext
		{
			private XamlExportFilter filter;
			private string folder;
			/// <summary>
			/// Numbers the picture files across all pages, because one context serves every page.
			/// </summary>
			private int images;

			public FolderContext(XamlExportFilter filter, string folder)
			{
				this.filter = filter;
				this.folder = folder;
			}

			public string GetUrl(object resource)
			{
				// Anything but a report control gets no picture file and an empty URL.
				if (!(resource is ReportControl))
					return "";
				return Save(filter.GetImage((ReportControl)resource, 96));
			}

			public string GetDocumentID()
			{
				// Every page gets the same document ID.
				return "prices";
			}

			public string GetResourceID(object resourcebox)
			{
				// Delegates to GetUrl, so each call writes a new picture file.
				return GetUrl(resourcebox);
			}

			public ExportType ExportType
			{
				get { return filter.ExportType; }
			}

			public string RegisterAdditionalResource(Bitmap resource)
			{
				using (MemoryStream stream = new MemoryStream())
				{
					resource.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
					return Save(stream.ToArray());
				}
			}

			private string Save(byte[] png)
			{
				// The name is relative, because the pictures lie beside the page files; the third
				// picture is image3.png.
				string name = "image" + (++images) + ".png";
				File.WriteAllBytes(Path.Combine(folder, name), png);
				return name;
			}
		}

		[STAThread]
		private static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.WriteLine("usage: Reporting.Xaml.Export.Example.exe DIR [Silverlight|Wpf|WinRT] | xps FILE");
				return 1;
			}
			// Both modes export this same rendered document.
			Document document = Render();
			// With no FILE, "xps" is taken as the DIR of the XAML export.
			if (args[0] == "xps" && args.Length == 2)
			{
				new XpsExportFilter().Export(document, args[1]);
				Console.WriteLine("{0} pages exported to {1}", document.Pages.Count, args[1]);
				return 0;
			}
			Directory.CreateDirectory(args[0]);
			// Case is ignored, so "wpf" works; a name that is not an ExportType throws
			// ArgumentException. Without a second argument, Silverlight is used.
			XamlExportFilter filter = new XamlExportFilter(args.Length > 1
				? (ExportType)Enum.Parse(typeof(ExportType), args[1], true) : ExportType.Silverlight);
			// One context is shared by all pages so picture numbers never repeat and no file is
			// overwritten.
			FolderContext context = new FolderContext(filter, args[0]);
			for (int i = 0; i < document.Pages.Count; i++)
			{
				// Pages are numbered from 1; FileMode.Create replaces existing page files.
				using (FileStream stream = new FileStream(Path.Combine(args[0], "page" + (i + 1) + ".xaml"), FileMode.Create))
					filter.ExportPage(document.Pages[i], stream, context);
			}
			Console.WriteLine("{0} pages exported to {1}", document.Pages.Count, args[0]);
			return 0;
		}

		private static Document Render()
		{
			Document template = new Document();
			template.Name = "prices";
			Page page = new Page();
			page.Name = "page1";
			template.Pages.Add(page);

			PageHeader header = new PageHeader();
			header.Name = "header";
			header.Size = new Vector(2400, 200);
			TextBox title = Text("title", 0, 1500, "\"Price list\"");
			title.Font = new FontDescriptor("Arial", 16, FontStyleMode.On, FontStyleMode.Off, FontStyleMode.Off);
			header.Controls.Add(title);
			Shape line = new Shape();
			line.Name = "rule";
			line.ShapeStyle = new LineShape();
			line.Location = new Vector(0, 150);
			// A height of 1 makes the shape a horizontal rule across the header.
			line.Size = new Vector(2400, 1);
			header.Controls.Add(line);
			BarCode code = new BarCode();
			code.Name = "code";
			code.Location = new Vector(1800, 0);
			code.Size = new Vector(500, 140);
			code.Code = "PRICES-2024";
			header.Controls.Add(code);
			page.Controls.Add(header);

			DataBand band = new DataBand();
			band.Name = "items";
			band.Size = new Vector(2400, 1000);
			band.DataSource = "Items";
			Detail detail = new Detail();
			detail.Name = "detail";
			detail.Size = new Vector(2400, 80);
			detail.Controls.Add(Text("name", 0, 1500, "GetData(\"Items.Name\")"));
			TextBox price = Text("price", 1600, 600, "GetData(\"Items.Price\")");
			price.TextAlign = ContentAlignment.TopRight;
			detail.Controls.Add(price);
			band.Controls.Add(detail);
			page.Controls.Add(band);

			DataTable items = new DataTable("Items");
			items.Columns.Add("Name", typeof(string));
			items.Columns.Add("Price", typeof(decimal));
			for (int i = 1; i <= 50; i++)
				items.Rows.Add("Item " + i, 1.5m * i);
			ReportManager manager = new ReportManager();
			manager.DataSources.Add("Items", items);
			InlineReportSlot slot = new InlineReportSlot();
			slot.ReportName = "prices";
			manager.Reports.Add(slot);
			slot.SaveReport(template);
			return slot.RenderDocument();
		}

		private static TextBox Text(string name, double x, double width, string expression)
		{
			TextBox box = new TextBox();
			box.Name = name;
			box.Location = new Vector(x, 0);
			box.Size = new Vector(width, 70);
			box.Font = new FontDescriptor("Arial", 10);
			box.DataBindings.Add(new ReportDataBinding("Value", expression));
			return box;
		}
	}
}
