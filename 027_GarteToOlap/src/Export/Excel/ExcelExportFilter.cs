using System;
using System.Drawing;
using System.IO;
using GarteTo.Writers.Excel;

namespace GarteTo.Olap.Export.Excel
{
	/// <summary>
	/// Exports the pivot table of a data cube to an Excel (BIFF8) sheet: the grid is traced for
	/// its rows and columns, then built into the sheet under the header, with the footer below.
	/// </summary>
	internal class ExcelExportFilter : ExportFilter
	{
		public ExcelExportFilter(DataCube dataCube) : base(dataCube)
		{
		}

		public override void Export(Stream stream)
		{
			Grid grid = new Grid(this.DataCube);
			grid.Size = new Size(Int32.MaxValue, Int32.MaxValue);

			TableTracer tracer = new TableTracer();
			grid.Build(tracer, Point.Empty);

			string name = DataCube.Caption.Length > 0 ? DataCube.Caption : "DataCube";
			ExcelSheet sheet = new ExcelSheet(name);
			for (int i = 1; i < tracer.ColumnCount; i++)
			{
				// Pixels to the width of a character of the default font.
				sheet.SetColumnWidth(i, tracer.GetColumnWidth(i) / 7.0);
			}

			ExcelSheetBuilder builder = new ExcelSheetBuilder(sheet, tracer);
			if (Header != null)
			{
				grid.BuildHeader(builder, Point.Empty, Header);
				builder.Shift = 1;
			}
			grid.Build(builder, Point.Empty);
			if (Footer != null)
			{
				grid.BuildFooter(builder, Point.Empty, Footer);
			}
			sheet.Save(stream);
		}
	}
}
