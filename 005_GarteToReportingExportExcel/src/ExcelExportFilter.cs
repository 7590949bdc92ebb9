using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Attribute;
using GarteTo.Reporting.Export.Excel.Adapters;
using GarteTo.Reporting.Export.Tracing;
using GarteTo.Writers.Excel;

namespace GarteTo.Reporting.Export.Excel
{
	/// <summary>
	/// Экспортирует страницы отчета на один лист Excel (или каждую на свой лист, см.
	/// <see cref="ExportMode"/>): страницы идут одна под другой, каждая
	/// раскладывается в таблицу (<see cref="TableTracer"/>) на общих для всех страниц колонках,
	/// каждый контрол занимает ячейки, которые он покрывает.
	/// </summary>
	[ToolboxBitmap(typeof(ExcelExportFilter))]
	public class ExcelExportFilter : ExportFilter
	{
		private const string ExcelMimeType = "application/vnd.ms-excel";

		/// <summary>
		/// Report units (1/300 inch) in a character of the column width: a digit of the default
		/// Arial 10 font is 7 pixels at 96 dpi.
		/// </summary>
		private const double UnitsPerCharacter = 7 * 300 / 96d;

		private static Hashtable AdaptersTypes = new Hashtable();

		private float accuracy = 10f;
		private string sheetName = "Report";
		private ExportMode exportMode = ExportMode.OnSheet;
		private bool withoutPageBreaks;

		/// <summary>
		/// Registers the factory and the built-in adapters once per process.
		/// </summary>
		static ExcelExportFilter()
		{
			ExportFilters.Add(ExcelExportFilterFactory.Factory);
			RegisterAdapter(typeof(GarteTo.Reporting.DOM.TextBox), typeof(TextBoxExcelAdapter));
			RegisterAdapter(typeof(AdvancedText), typeof(AdvancedTextExcelAdapter));
			RegisterAdapter(typeof(Shape), typeof(ShapeExcelAdapter));
		}

		public ExcelExportFilter() {}

		public ExcelExportFilter(IContainer container)
		{
			container.Add(this);
		}

		public override string MimeType
		{
			get { return ExcelMimeType; }
		}

		/// <summary>
		/// Layout tolerance in report units: control edges closer than this share a column or row.
		/// </summary>
		[DefaultValue(10f), ExportOption("Accuracy"), Category("Filter Options")]
		public float Accuracy
		{
			get { return accuracy; }
			set { accuracy = value; }
		}

		/// <summary>
		/// Gets or sets the name of the sheet tab.
		/// </summary>
		[DefaultValue("Report"), ExportOption("SheetName"), Category("Filter Options")]
		public string SheetName
		{
			get { return sheetName; }
			set { sheetName = value; }
		}

		/// <summary>
		/// Gets or sets whether the pages go onto one sheet or each onto its own; the sheets of
		/// the pages are named after SheetName and numbered.
		/// </summary>
		[DefaultValue(ExportMode.OnSheet), ExportOption(Options.ExportMode), Category("Filter Options")]
		public ExportMode ExportMode
		{
			get { return exportMode; }
			set { exportMode = value; }
		}

		/// <summary>
		/// Gets or sets whether the pages on one sheet simply follow each other (true) or each
		/// starts a new printed page of the sheet (false).
		/// </summary>
		[DefaultValue(false), Category("Filter Options")]
		public bool WithoutPageBreaks
		{
			get { return withoutPageBreaks; }
			set { withoutPageBreaks = value; }
		}

		public override ExportFilterFactory GetFactory()
		{
			return ExcelExportFilterFactory.Factory;
		}

		/// <summary>
		/// Registering a control type a second time replaces its adapter type.
		/// </summary>
		public static void RegisterAdapter(Type controlType, Type adapterType)
		{
			AdaptersTypes[controlType] = adapterType;
		}

		/// <summary>
		/// Walks up the base types, so the most derived registered type wins; null when none is
		/// registered.
		/// </summary>
		public static ExcelAdapter FindAdapter(Type type)
		{
			while (type != null && type != typeof(object))
			{
				if (AdaptersTypes.ContainsKey(type))
					return (ExcelAdapter)Activator.CreateInstance((Type)AdaptersTypes[type]);
				type = type.BaseType;
			}
			return null;
		}

		protected override void ExportDocument(Document document, Stream stream)
		{
			PageCollection pages = SelectPages(document.Pages);

			// The column lines of all pages, so the pages share the sheet's columns.
			TableTracer columns = new TableTracer();
			columns.Accuracy = accuracy;
			columns.ClearTable();
			foreach (Page page in pages)
				columns.Trace(page);

			ArrayList sheets = new ArrayList();
			ExcelSheet sheet = null;
			int firstRow = 1;
			foreach (Page page in pages)
			{
				if (sheet == null || exportMode == ExportMode.SheetPerPage)
				{
					sheet = new ExcelSheet(exportMode == ExportMode.SheetPerPage ? sheetName + " " + (sheets.Count + 1) : sheetName);
					for (int c = 0; c < columns.X.Count - 1; c++)
						sheet.SetColumnWidth(c + 1, (columns.X[c + 1] - columns.X[c]) / UnitsPerCharacter);
					sheets.Add(sheet);
					firstRow = 1;
				}
				else if (!withoutPageBreaks)
					sheet.AddPageBreak(firstRow);
				TableTracer tracer = new TableTracer();
				tracer.Accuracy = accuracy;
				tracer.ClearTable();
				for (int c = 0; c < columns.X.Count; c++)
					if (!tracer.X.Contains(columns.X[c], accuracy))
						tracer.X.Add(columns.X[c]);
				tracer.Trace(page);
				for (int row = 0; row < tracer.Y.Count - 1; row++)
				{
					for (int i = 0; i < tracer.CountXCells(row); i++)
					{
						Cell cell = tracer.GetCell(i, row);
						if (cell.Control == null || cell.Rendered)
							continue;
						cell.Rendered = true;
						ExcelAdapter adapter = FindAdapter(cell.Control.GetType());
						if (adapter == null)
							continue;
						Vector span = tracer.GetCellSpan(i, row);
						adapter.Render(sheet, firstRow + row, tracer.X.GetClosestIndex(cell.Bounds.Left) + 1,
							(int)span.Height, (int)span.Width, cell.Control);
					}
				}
				firstRow += tracer.Y.Count - 1;
			}
			if (sheets.Count == 0)
				sheets.Add(new ExcelSheet(sheetName));
			ExcelSheet.Save(stream, sheets);
		}
	}
}
