using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Text;
using System.Xml;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Wrappers;
using GarteTo.Reporting.Export.Attribute;
using GarteTo.Reporting.Export.Tracing;

namespace GarteTo.Reporting.Export.OpenXML
{
	/// <summary>
	/// Exports the pages of a rendered document to one sheet of an Excel Open XML workbook (.xlsx):
	/// the pages follow one another down the sheet, the edges of the controls give the sheet's
	/// columns and rows, and each text control fills the cells it covers, merged.
	/// </summary>
	[ToolboxBitmap(typeof(ExcelExportFilter))]
	public class ExcelExportFilter : ExportFilter
	{
		/// <summary>
		/// Gives the extra height, in report units, taken off the top of a page that continues the
		/// one before when the page bands are left out.
		/// </summary>
		public delegate double ShiftOnHeaderBand(ContentParameters content, Dictionary<int, ContentParameters> pageContent, int pageIndex);

		private const string XlsxMimeType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
		private const string SpreadsheetNamespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
		private const string RelationshipNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

		/// <summary>
		/// Report units (1/300 inch) in a character of the column width and in a point of the row
		/// height: a digit of the default Calibri 11 font is 7 pixels at 96 dpi.
		/// </summary>
		private const double UnitsPerCharacter = 7 * 300 / 96d;
		private const double UnitsPerPoint = 300 / 72d;

		private float accuracy = 10f;
		private bool withoutPageBand;
		private ShiftOnHeaderBand shiftOnHeader;
		private string sheetName = "Report";

		/// <summary>
		/// Registers the factory once per process.
		/// </summary>
		static ExcelExportFilter()
		{
			ExportFilters.Add(ExcelExportFilterFactory.Factory);
		}

		public ExcelExportFilter() {}

		public ExcelExportFilter(IContainer container)
		{
			container.Add(this);
		}

		public override string MimeType
		{
			get { return XlsxMimeType; }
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
		/// Gets or sets whether a page that continues the one before (a page of the same name)
		/// comes without its page header, its content moved up to follow the page before.
		/// </summary>
		[DefaultValue(false), ExportOption("WithoutPageBand"), Category("Filter Options")]
		public bool WithoutPageBand
		{
			get { return withoutPageBand; }
			set { withoutPageBand = value; }
		}

		/// <summary>
		/// Gets or sets the callback that adds to the height taken off a continuing page.
		/// </summary>
		[Browsable(false), DefaultValue(null)]
		public ShiftOnHeaderBand ShiftOnHeader
		{
			get { return shiftOnHeader; }
			set { shiftOnHeader = value; }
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

		public override ExportFilterFactory GetFactory()
		{
			return ExcelExportFilterFactory.Factory;
		}

		protected override void ExportDocument(Document document, Stream stream)
		{
			PageCollection pages = SelectPages(document.Pages);
			ExcelSpanTracer tracer = new ExcelSpanTracer();
			tracer.WithoutPageBand = withoutPageBand;
			tracer.ShiftOnHeader = shiftOnHeader;
			tracer.Trace(pages, delegate(ReportControl control) { return IsExported(control, pages); }, null);

			// Each page starts below the lowest control of the pages before it.
			Hashtable tops = new Hashtable();
			ArrayList bounds = new ArrayList();
			double pageTop = 0, bottom = 0;
			Page lastPage = null;
			foreach (ReportControl control in tracer.Controls)
			{
				if (control.Page != lastPage)
				{
					pageTop = bottom;
					lastPage = control.Page;
				}
				VectorRectangle rect = control.Bounds;
				rect = new VectorRectangle(rect.X, pageTop + rect.Y - (double)tracer.ControlPage[control], rect.Width, rect.Height);
				bottom = Math.Max(bottom, rect.Bottom);
				bounds.Add(rect);
			}

			DoubleCollection x = new DoubleCollection();
			DoubleCollection y = new DoubleCollection();
			foreach (VectorRectangle rect in bounds)
			{
				AddLine(x, rect.Left);
				AddLine(x, rect.Right);
				AddLine(y, rect.Top);
				AddLine(y, rect.Bottom);
			}

			SortedList rows = new SortedList();
			ArrayList merges = new ArrayList();
			Hashtable taken = new Hashtable();
			for (int i = 0; i < tracer.Controls.Count; i++)
			{
				VectorRectangle rect = (VectorRectangle)bounds[i];
				int left = x.GetClosestIndex(rect.Left), right = x.GetClosestIndex(rect.Right);
				int top = y.GetClosestIndex(rect.Top), bottomRow = y.GetClosestIndex(rect.Bottom);
				if (right <= left || bottomRow <= top || taken.ContainsKey(CellName(top, left)))
					continue;
				for (int r = top; r < bottomRow; r++)
					for (int c = left; c < right; c++)
						taken[CellName(r, c)] = true;
				SortedList row = (SortedList)rows[top];
				if (row == null)
					rows[top] = row = new SortedList();
				row[left] = tracer.Controls[i];
				if (right - left > 1 || bottomRow - top > 1)
					merges.Add(CellName(top, left) + ":" + CellName(bottomRow - 1, right - 1));
			}

			// A package is read while it is written: it is built in memory, then copied out.
			MemoryStream buffer = new MemoryStream();
			using (Package package = Package.Open(buffer, FileMode.Create, FileAccess.ReadWrite))
			{
				PackagePart workbook = package.CreatePart(new Uri("/xl/workbook.xml", UriKind.Relative), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml");
				package.CreateRelationship(workbook.Uri, TargetMode.Internal, RelationshipNamespace + "/officeDocument");
				PackagePart sheet = package.CreatePart(new Uri("/xl/worksheets/sheet1.xml", UriKind.Relative), "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml");
				PackageRelationship sheetRelationship = workbook.CreateRelationship(new Uri("worksheets/sheet1.xml", UriKind.Relative), TargetMode.Internal, RelationshipNamespace + "/worksheet");
				PackagePart styles = package.CreatePart(new Uri("/xl/styles.xml", UriKind.Relative), "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml");
				workbook.CreateRelationship(new Uri("styles.xml", UriKind.Relative), TargetMode.Internal, RelationshipNamespace + "/styles");

				using (XmlWriter writer = CreateWriter(workbook))
				{
					writer.WriteStartElement("workbook", SpreadsheetNamespace);
					writer.WriteAttributeString("xmlns", "r", null, RelationshipNamespace);
					writer.WriteStartElement("sheets", SpreadsheetNamespace);
					writer.WriteStartElement("sheet", SpreadsheetNamespace);
					writer.WriteAttributeString("name", sheetName);
					writer.WriteAttributeString("sheetId", "1");
					writer.WriteAttributeString("id", RelationshipNamespace, sheetRelationship.Id);
					writer.WriteEndElement();
					writer.WriteEndElement();
					writer.WriteEndElement();
				}
				using (XmlWriter writer = CreateWriter(styles))
					WriteStyles(writer);
				using (XmlWriter writer = CreateWriter(sheet))
					WriteSheet(writer, x, y, rows, merges);
			}
			buffer.WriteTo(stream);
		}

		/// <summary>
		/// A visible control with a size goes to the sheet; on a page that continues the one
		/// before, the controls of the page header stay out when the page bands are left out.
		/// </summary>
		private bool IsExported(ReportControl control, PageCollection pages)
		{
			if (!control.Visible || control.Size.Width <= 0 || control.Size.Height <= 0)
				return false;
			Page page = control.Page;
			int index = pages.IndexOf(page);
			if (!withoutPageBand || index <= 0 || page.Name != pages[index - 1].Name)
				return true;
			ContentParameters content;
			if (page.Document == null || !page.Document.PageContent.TryGetValue(page.Document.Pages.IndexOf(page), out content) || content.HeaderSize <= 0)
				return true;
			return control.Location.Y < content.HeaderYLocation || control.Location.Y >= content.HeaderYLocation + content.HeaderSize;
		}

		private void AddLine(DoubleCollection lines, double value)
		{
			if (!lines.Contains(value, accuracy))
				lines.Add(value);
		}

		private static XmlWriter CreateWriter(PackagePart part)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = new UTF8Encoding(false);
			return XmlWriter.Create(part.GetStream(FileMode.Create, FileAccess.Write), settings);
		}

		/// <summary>
		/// The name of a cell from its row and column from 0, e.g. B3 for row 2, column 1.
		/// </summary>
		private static string CellName(int row, int column)
		{
			string name = string.Empty;
			for (int c = column + 1; c > 0; c = (c - 1) / 26)
				name = (char)('A' + (c - 1) % 26) + name;
			return name + (row + 1).ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Two cell formats: 0 plain, 1 with the text wrapped.
		/// </summary>
		private static void WriteStyles(XmlWriter writer)
		{
			writer.WriteStartElement("styleSheet", SpreadsheetNamespace);
			writer.WriteRaw("<fonts count=\"1\"><font><sz val=\"11\"/><name val=\"Calibri\"/></font></fonts>" +
				"<fills count=\"2\"><fill><patternFill patternType=\"none\"/></fill><fill><patternFill patternType=\"gray125\"/></fill></fills>" +
				"<borders count=\"1\"><border><left/><right/><top/><bottom/><diagonal/></border></borders>" +
				"<cellStyleXfs count=\"1\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\"/></cellStyleXfs>" +
				"<cellXfs count=\"2\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\"/>" +
				"<xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyAlignment=\"1\"><alignment wrapText=\"1\" vertical=\"top\"/></xf></cellXfs>");
			writer.WriteEndElement();
		}

		private void WriteSheet(XmlWriter writer, DoubleCollection x, DoubleCollection y, SortedList rows, ArrayList merges)
		{
			writer.WriteStartElement("worksheet", SpreadsheetNamespace);
			if (x.Count > 1)
			{
				writer.WriteStartElement("cols", SpreadsheetNamespace);
				for (int c = 0; c < x.Count - 1; c++)
				{
					writer.WriteStartElement("col", SpreadsheetNamespace);
					writer.WriteAttributeString("min", (c + 1).ToString(CultureInfo.InvariantCulture));
					writer.WriteAttributeString("max", (c + 1).ToString(CultureInfo.InvariantCulture));
					writer.WriteAttributeString("width", Math.Round((x[c + 1] - x[c]) / UnitsPerCharacter, 2).ToString(CultureInfo.InvariantCulture));
					writer.WriteAttributeString("customWidth", "1");
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			writer.WriteStartElement("sheetData", SpreadsheetNamespace);
			for (int r = 0; r < y.Count - 1; r++)
			{
				writer.WriteStartElement("row", SpreadsheetNamespace);
				writer.WriteAttributeString("r", (r + 1).ToString(CultureInfo.InvariantCulture));
				writer.WriteAttributeString("ht", Math.Round((y[r + 1] - y[r]) / UnitsPerPoint, 2).ToString(CultureInfo.InvariantCulture));
				writer.WriteAttributeString("customHeight", "1");
				SortedList row = (SortedList)rows[r];
				if (row != null)
					foreach (DictionaryEntry entry in row)
						WriteCell(writer, CellName(r, (int)entry.Key), (ReportControl)entry.Value);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			if (merges.Count > 0)
			{
				writer.WriteStartElement("mergeCells", SpreadsheetNamespace);
				writer.WriteAttributeString("count", merges.Count.ToString(CultureInfo.InvariantCulture));
				foreach (string range in merges)
				{
					writer.WriteStartElement("mergeCell", SpreadsheetNamespace);
					writer.WriteAttributeString("ref", range);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// A text box whose text reads as a number in the current culture is written as a number;
		/// other text as an inline string; a control without text as an empty cell.
		/// </summary>
		private static void WriteCell(XmlWriter writer, string name, ReportControl control)
		{
			string text = null;
			if (control is AdvancedText)
				text = ((AdvancedText)control).GetFormattedText().ToString();
			else if (control is TextControl)
				text = ((TextControl)control).Text;
			writer.WriteStartElement("c", SpreadsheetNamespace);
			writer.WriteAttributeString("r", name);
			double number;
			if (string.IsNullOrEmpty(text))
			{
			}
			else if (control is GarteTo.Reporting.DOM.TextBox && double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
			{
				writer.WriteElementString("v", SpreadsheetNamespace, number.ToString("R", CultureInfo.InvariantCulture));
			}
			else
			{
				writer.WriteAttributeString("s", text.IndexOf('\n') >= 0 ? "1" : "0");
				writer.WriteAttributeString("t", "inlineStr");
				writer.WriteStartElement("is", SpreadsheetNamespace);
				writer.WriteStartElement("t", SpreadsheetNamespace);
				if (text.Trim().Length != text.Length)
					writer.WriteAttributeString("xml", "space", null, "preserve");
				writer.WriteString(text);
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
	}
}
