using System.IO;
using System.Linq;
using System.Text;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Csv;
using GarteTo.Reporting.Export.Tests;
using Xunit;

namespace GarteTo.Reporting.Export.Csv.Tests
{
	public class CsvExportTests
	{
		private static string[] Export(ExportFilter filter, Document document)
		{
			MemoryStream stream = new MemoryStream();
			filter.Export(document, stream);
			// A UTF-8 byte order mark is trimmed if written; both line endings are accepted and
			// blank lines dropped.
			return Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF').Split(new string[] {"\r\n", "\n"}, System.StringSplitOptions.RemoveEmptyEntries);
		}

		[Fact]
		public void ViewersCsvFilterWritesEveryDataRowAsSemicolonSeparatedFields()
		{
			// Touching the filter type registers its factory before the registry is searched.
			new CsvExportFilter().Dispose();
			ExportFilter filter = ExportFilter.ExportFilters.OfType<ExportFilterFactory>().Single(f => f.GetFilterFormat() == "Csv").CreateFilter();
			Assert.Equal("csv", filter.GetFilterFileExtension());
			Document document = ReportFixture.Render(40);
			Assert.Equal(2, document.Pages.Count);

			string[] lines = Export(filter, document);
			// A page header line on each page, then the orders: id, name, amount.
			Assert.Equal(42, lines.Length);
			// Empty fields keep their place, so columns line up with the order rows.
			Assert.Equal("Order list;;Quarter 3;", lines[0]);
			string[][] rows = lines.Where(l => !l.StartsWith("Order list")).Select(l => l.Split(';')).ToArray();
			Assert.Equal(40, rows.Length);
			for (int i = 0; i < 40; i++)
			{
				Assert.Equal((i + 1).ToString(), rows[i][0]);
				// Order 2 carries a non-ASCII name to check the encoding.
				Assert.Equal(i == 1 ? "J\u00fcrgen" : "Customer " + (i + 1), rows[i][1]);
				Assert.Equal(((i + 1) * 10).ToString(), rows[i][2]);
			}
		}

		[Fact]
		public void AlignedFieldsArePaddedToTheirColumnAndFieldsHoldingTheSeparatorAreQuoted()
		{
			Document document = ReportFixture.Render(3);
			CsvExportFilter filter = new CsvExportFilter();
			// With a space as separator, any field holding a space has to be quoted.
			filter.Separator = " ";
			string[] lines = Export(filter, document);

			// 3 orders and one header line.
			Assert.Equal(4, lines.Length);
			Assert.StartsWith("\"Order list\" ", lines[0]);
			// Padding to the column widths makes every line the same length.
			Assert.True(lines.All(l => l.Length == lines[0].Length));
			Assert.StartsWith("1            \"Customer 1\" 10 ", lines[1]);
		}
	}
}
