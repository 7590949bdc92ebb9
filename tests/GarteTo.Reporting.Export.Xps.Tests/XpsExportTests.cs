using System;
using System.Data;
using System.IO;
using System.IO.Packaging;
using System.Text;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.Export.Xps;
using Xunit;

namespace GarteTo.Reporting.Export.Xps.Tests
{
	/// <summary>
	/// The XPS filter as the viewers' servers take it: from its factory through the export
	/// registry, with its settings; the export itself draws WPF elements and runs where WPF runs.
	/// </summary>
	public class XpsExportTests
	{
		/// <summary>
		/// A subclass with no members: its adapter must be found through its base types.
		/// </summary>
		private class NumberBox : TextBox
		{
		}

		/// <summary>
		/// The adapters are named, not loaded: under Mono their WPF signatures cannot be resolved.
		/// </summary>
		[Fact]
		public void FilterJoinsTheRegistryWithItsAdapters()
		{
			ExportFilter filter = XpsExportFilterFactory.Factory.CreateFilter();

			Assert.Same(typeof(XpsExportFilter), filter.GetType());
			Assert.Contains(XpsExportFilterFactory.Factory, ExportFilter.ExportFilters.ToArray());
			Assert.Equal("xps", filter.GetFilterFileExtension());
			Assert.Equal("application/vnd.ms-xpsdocument", filter.MimeType);
			Assert.Equal("TextBoxXpsAdapter", XpsExportFilter.FindAdapterType(typeof(NumberBox)).Name);
			Assert.Equal("ShapeXpsAdapter", XpsExportFilter.FindAdapterType(typeof(Shape)).Name);
			// BarCode has no adapter of its own and takes the Box one, as SubReport takes the
			// general control adapter.
			Assert.Equal("BoxXpsAdapter", XpsExportFilter.FindAdapterType(typeof(BarCode)).Name);
			Assert.Equal("ReportControlXpsAdapter", XpsExportFilter.FindAdapterType(typeof(SubReport)).Name);
		}

		[Fact]
		public void CompressionOptionsMapOntoThePackagesCompression()
		{
			IXpsExportSettings settings = new XpsExportFilter();
			// The viewers' enumeration is mapped onto System.IO.Packaging's CompressionOption and
			// kept in DocumentCompressionOption.
			settings.CompressionOptionConverter(CompressionOptions.NotCompressed);
			Assert.Equal(CompressionOption.NotCompressed, ((XpsExportFilter)settings).DocumentCompressionOption);
			settings.CompressionOptionConverter(CompressionOptions.SuperFast);
			Assert.Equal(CompressionOption.SuperFast, ((XpsExportFilter)settings).DocumentCompressionOption);
		}

		[Fact(Skip = "The export draws WPF elements (PresentationFramework, ReachFramework), which Mono does not have.")]
		public void RenderedReportExportsToAnXpsPackage()
		{
			Document template = new Document();
			template.Name = "report";
			Page page = new Page();
			template.Pages.Add(page);
			DataBand band = new DataBand();
			band.Size = new Vector(2000, 1000);
			band.DataSource = "Rows";
			Detail detail = new Detail();
			detail.Size = new Vector(2000, 100);
			TextBox text = new TextBox();
			text.Size = new Vector(600, 90);
			text.DataBindings.Add(new ReportDataBinding("Value", "\"Row \" + GetData(\"Rows.Id\")"));
			detail.Controls.Add(text);
			band.Controls.Add(detail);
			page.Controls.Add(band);
			Shape ellipse = new Shape();
			ellipse.ShapeStyle = new EllipseShape();
			ellipse.Location = new Vector(300, 1200);
			ellipse.Size = new Vector(600, 300);
			page.Controls.Add(ellipse);
			DataTable rows = new DataTable("Rows");
			rows.Columns.Add("Id", typeof(int));
			rows.Rows.Add(1);
			ReportManager manager = ReportManager.CreateUnlicensedReportManager();
			manager.DataSources.Add("Rows", rows);
			InlineReportSlot slot = new InlineReportSlot();
			slot.ReportName = "rows";
			manager.Reports.Add(slot);
			slot.SaveReport(template);
			Document document = slot.RenderDocument();

			using (MemoryStream stream = new MemoryStream())
			{
				new XpsExportFilter().Export(document, stream);
				// The stream is rewound so the package is read from its start.
				stream.Position = 0;
				using (Package package = Package.Open(stream, FileMode.Open, FileAccess.Read))
				{
					int sequences = 0;
					StringBuilder pages = new StringBuilder();
					foreach (PackagePart part in package.GetParts())
					{
						// One fixed document sequence is expected. The fixed page parts are joined
						// so their markup can be searched as one text.
						if (part.ContentType == "application/vnd.ms-package.xps-fixeddocumentsequence+xml")
							sequences++;
						if (part.ContentType == "application/vnd.ms-package.xps-fixedpage+xml")
							using (StreamReader reader = new StreamReader(part.GetStream()))
								pages.Append(reader.ReadToEnd());
					}
					Assert.Equal(1, sequences);
					Assert.Contains("<Glyphs", pages.ToString());
					// Glyphs carry the drawn text in UnicodeString. The Path comes from the
					// ellipse.
					Assert.Contains("UnicodeString=\"Row 1\"", pages.ToString());
					Assert.Contains("<Path", pages.ToString());
				}
			}
		}
	}
}
