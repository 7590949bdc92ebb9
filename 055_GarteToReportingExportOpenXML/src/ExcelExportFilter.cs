using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Security;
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
	/// Exports the pages of a rendered document to an Excel Open XML workbook (.xlsx), to one sheet
	/// or split as <see cref="SplitSettings"/> says: the pages follow one another down a sheet, the
	/// edges of the controls give the sheet's columns and rows, each text control fills the cells
	/// it covers, merged, and each picture lies over its cells.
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
		private const string DrawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing";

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
		private SheetSplittingOptions splitSettings = SheetSplittingOptions.None;
		private bool exportWithoutPageDelimeters;
		private bool exportAsData;
		private int pictureQuality = 100;
		private int resolution = 96;

		/// <summary>
		/// Registers the factory once per process.
		/// </summary>
		static ExcelExportFilter()
		{
			ExportFilters.Add(OpenXMLExportFilterFactory.Factory);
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

		/// <summary>
		/// Gets or sets which pages start a new sheet: none, each page, or each page on which a
		/// group of the report starts. The sheets are named after SheetName and numbered.
		/// </summary>
		[DefaultValue(SheetSplittingOptions.None), ExportOption(Options.SplitSettings), Category("Filter Options")]
		public SheetSplittingOptions SplitSettings
		{
			get { return splitSettings; }
			set { splitSettings = value; }
		}

		/// <summary>
		/// Gets or sets whether the pages on a sheet simply follow each other (true) or each starts
		/// a new printed page of the sheet (false).
		/// </summary>
		[DefaultValue(false), ExportOption(Options.ExportWithoutPageDelimeters), Category("Filter Options")]
		public bool ExportWithoutPageDelimeters
		{
			get { return exportWithoutPageDelimeters; }
			set { exportWithoutPageDelimeters = value; }
		}

		/// <summary>
		/// Gets or sets whether only the values go to the cells, for tools that explore data:
		/// no merged cells and no pictures.
		/// </summary>
		[DefaultValue(false), ExportOption(Options.ExportAsData), Category("Filter Options")]
		public bool ExportAsData
		{
			get { return exportAsData; }
			set { exportAsData = value; }
		}

		/// <summary>
		/// Gets or sets the JPEG quality of the pictures, from 0 to 100.
		/// </summary>
		[DefaultValue(100), ExportOption(Options.PictureQuality), Category("Filter Options")]
		public int PictureQuality
		{
			get { return pictureQuality; }
			set { pictureQuality = value; }
		}

		/// <summary>
		/// Gets or sets the resolution, in pixels per inch, the pictures are painted at.
		/// </summary>
		[DefaultValue(96), ExportOption(Options.CustomResolution), Category("Filter Options")]
		public int Resolution
		{
			get { return resolution; }
			set { resolution = value; }
		}

		public override ExportFilterFactory GetFactory()
		{
			return OpenXMLExportFilterFactory.Factory;
		}

		protected override void ExportDocument(Document document, Stream stream)
		{
			// The pages of each sheet: split by pages, each page starts a sheet; split by groups,
			// each page on which a group of the report starts.
			PageCollection pages = SelectPages(document.Pages);
			ArrayList sheets = new ArrayList();
			foreach (Page page in pages)
			{
				if (sheets.Count == 0 || (splitSettings & SheetSplittingOptions.PerPages) != 0 ||
					((splitSettings & SheetSplittingOptions.PerGroups) != 0 && StartsGroup(page)))
					sheets.Add(new PageCollection());
				((PageCollection)sheets[sheets.Count - 1]).Add(page);
			}
			if (sheets.Count == 0)
				sheets.Add(new PageCollection());

			// A package is read while it is written: it is built in memory, then copied out.
			MemoryStream buffer = new MemoryStream();
			using (Package package = Package.Open(buffer, FileMode.Create, FileAccess.ReadWrite))
			{
				PackagePart workbook = package.CreatePart(new Uri("/xl/workbook.xml", UriKind.Relative), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml");
				package.CreateRelationship(workbook.Uri, TargetMode.Internal, RelationshipNamespace + "/officeDocument");
				PackagePart styles = package.CreatePart(new Uri("/xl/styles.xml", UriKind.Relative), "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml");
				workbook.CreateRelationship(new Uri("styles.xml", UriKind.Relative), TargetMode.Internal, RelationshipNamespace + "/styles");

				using (XmlWriter writer = CreateWriter(workbook))
				{
					writer.WriteStartElement("workbook", SpreadsheetNamespace);
					writer.WriteAttributeString("xmlns", "r", null, RelationshipNamespace);
					writer.WriteStartElement("sheets", SpreadsheetNamespace);
					for (int i = 1; i <= sheets.Count; i++)
					{
						PackagePart sheet = package.CreatePart(new Uri("/xl/worksheets/sheet" + i + ".xml", UriKind.Relative), "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml");
						PackageRelationship sheetRelationship = workbook.CreateRelationship(new Uri("worksheets/sheet" + i + ".xml", UriKind.Relative), TargetMode.Internal, RelationshipNamespace + "/worksheet");
						writer.WriteStartElement("sheet", SpreadsheetNamespace);
						writer.WriteAttributeString("name", sheets.Count == 1 ? sheetName : sheetName + " " + i);
						writer.WriteAttributeString("sheetId", i.ToString(CultureInfo.InvariantCulture));
						writer.WriteAttributeString("id", RelationshipNamespace, sheetRelationship.Id);
						writer.WriteEndElement();
						ExportSheet(package, sheet, (PageCollection)sheets[i - 1], i);
					}
					writer.WriteEndElement();
					writer.WriteEndElement();
				}
				using (XmlWriter writer = CreateWriter(styles))
					WriteStyles(writer);
			}
			buffer.WriteTo(stream);
		}

		/// <summary>
		/// True when a band that marks a group of the report starts on the page.
		/// </summary>
		private static bool StartsGroup(Page page)
		{
			ContentParameters content;
			return page.Document != null && page.Document.PageContent.TryGetValue(page.Document.Pages.IndexOf(page), out content) && content.Groups.Count > 0;
		}

		/// <summary>
		/// Lays the pages out on the sheet and writes it, with its pictures.
		/// </summary>
		private void ExportSheet(Package package, PackagePart sheet, PageCollection pages, int sheetNumber)
		{
			ExcelSpanTracer tracer = new ExcelSpanTracer();
			tracer.WithoutPageBand = withoutPageBand;
			tracer.ShiftOnHeader = shiftOnHeader;
			tracer.Trace(pages, delegate(ReportControl control) { return IsExported(control, pages); }, null);

			// Each page starts below the lowest control of the pages before it.
			ArrayList bounds = new ArrayList();
			ArrayList pageTops = new ArrayList();
			double pageTop = 0, bottom = 0;
			Page lastPage = null;
			foreach (ReportControl control in tracer.Controls)
			{
				VectorRectangle rect = control.Bounds;
				if (control.Page != lastPage)
				{
					pageTop = bottom;
					lastPage = control.Page;
					pageTops.Add(double.MaxValue);
				}
				rect = new VectorRectangle(rect.X, pageTop + rect.Y - (double)tracer.ControlPage[control], rect.Width, rect.Height);
				bottom = Math.Max(bottom, rect.Bottom);
				pageTops[pageTops.Count - 1] = Math.Min((double)pageTops[pageTops.Count - 1], rect.Top);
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

			// The row each page after the first starts at begins a printed page.
			ArrayList breaks = new ArrayList();
			for (int i = 1; i < pageTops.Count && !exportWithoutPageDelimeters; i++)
				breaks.Add(y.GetClosestIndex((double)pageTops[i]));

			SortedList rows = new SortedList();
			ArrayList merges = new ArrayList();
			Hashtable taken = new Hashtable();
			StringBuilder pictures = new StringBuilder();
			PackagePart drawing = null;
			int pictureCount = 0;
			for (int i = 0; i < tracer.Controls.Count; i++)
			{
				VectorRectangle rect = (VectorRectangle)bounds[i];
				int left = x.GetClosestIndex(rect.Left), right = x.GetClosestIndex(rect.Right);
				int top = y.GetClosestIndex(rect.Top), bottomRow = y.GetClosestIndex(rect.Bottom);
				if (tracer.Controls[i] is Picture && !exportAsData)
				{
					if (drawing == null)
						drawing = package.CreatePart(new Uri("/xl/drawings/drawing" + sheetNumber + ".xml", UriKind.Relative), "application/vnd.openxmlformats-officedocument.drawing+xml");
					AddPicture(package, drawing, pictures, ++pictureCount, (ReportControl)tracer.Controls[i], left, top, right, bottomRow);
					continue;
				}
				if (right <= left || bottomRow <= top || taken.ContainsKey(CellName(top, left)))
					continue;
				for (int r = top; r < bottomRow; r++)
					for (int c = left; c < right; c++)
						taken[CellName(r, c)] = true;
				SortedList row = (SortedList)rows[top];
				if (row == null)
					rows[top] = row = new SortedList();
				row[left] = tracer.Controls[i];
				if (!exportAsData && (right - left > 1 || bottomRow - top > 1))
					merges.Add(CellName(top, left) + ":" + CellName(bottomRow - 1, right - 1));
			}

			string drawingId = null;
			if (drawing != null)
			{
				drawingId = sheet.CreateRelationship(drawing.Uri, TargetMode.Internal, RelationshipNamespace + "/drawing").Id;
				using (XmlWriter writer = CreateWriter(drawing))
					writer.WriteRaw("<xdr:wsDr xmlns:xdr=\"" + DrawingNamespace + "\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"" +
						RelationshipNamespace + "\">" + pictures + "</xdr:wsDr>");
			}
			using (XmlWriter writer = CreateWriter(sheet))
				WriteSheet(writer, x, y, rows, merges, breaks, drawingId);
		}

		/// <summary>
		/// Paints the picture at the resolution into a JPEG of the picture quality and anchors it
		/// to the cells from left, top to right, bottom.
		/// </summary>
		private void AddPicture(Package package, PackagePart drawing, StringBuilder pictures, int number, ReportControl control, int left, int top, int right, int bottom)
		{
			VectorRectangle rect = control.Bounds;
			PackagePart image = package.CreatePart(new Uri(drawing.Uri.OriginalString.Replace(".xml", "_image" + number + ".jpeg"), UriKind.Relative), "image/jpeg");
			using (Bitmap bitmap = new Bitmap(Math.Max(1, (int)(rect.Width * resolution / 300)), Math.Max(1, (int)(rect.Height * resolution / 300))))
			{
				bitmap.SetResolution(resolution, resolution);
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					// Document units are 1/300 inch: the picture paints at its place, moved to the
					// corner of the bitmap, over white, as JPEG has no transparency.
					graphics.PageUnit = GraphicsUnit.Document;
					graphics.FillRectangle(Brushes.White, 0, 0, (float)rect.Width, (float)rect.Height);
					PaintArguments args = new PaintArguments(graphics, rect);
					args.Offset = new Vector(-rect.X, -rect.Y);
					control.Paint(args);
				}
				EncoderParameters parameters = new EncoderParameters(1);
				parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)pictureQuality);
				using (Stream output = image.GetStream(FileMode.Create, FileAccess.Write))
					bitmap.Save(output, Array.Find(ImageCodecInfo.GetImageEncoders(), delegate(ImageCodecInfo codec) { return codec.MimeType == "image/jpeg"; }), parameters);
			}
			string id = drawing.CreateRelationship(image.Uri, TargetMode.Internal, RelationshipNamespace + "/image").Id;
			pictures.AppendFormat(CultureInfo.InvariantCulture, "<xdr:twoCellAnchor><xdr:from><xdr:col>{0}</xdr:col><xdr:colOff>0</xdr:colOff><xdr:row>{1}</xdr:row><xdr:rowOff>0</xdr:rowOff></xdr:from>" +
				"<xdr:to><xdr:col>{2}</xdr:col><xdr:colOff>0</xdr:colOff><xdr:row>{3}</xdr:row><xdr:rowOff>0</xdr:rowOff></xdr:to>" +
				"<xdr:pic><xdr:nvPicPr><xdr:cNvPr id=\"{4}\" name=\"{5}\"/><xdr:cNvPicPr/></xdr:nvPicPr>" +
				"<xdr:blipFill><a:blip r:embed=\"{6}\"/><a:stretch><a:fillRect/></a:stretch></xdr:blipFill>" +
				"<xdr:spPr><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></xdr:spPr></xdr:pic><xdr:clientData/></xdr:twoCellAnchor>",
				left, top, right, bottom, number + 1, SecurityElement.Escape(control.Name), id);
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

		private void WriteSheet(XmlWriter writer, DoubleCollection x, DoubleCollection y, SortedList rows, ArrayList merges, ArrayList breaks, string drawingId)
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
			if (breaks.Count > 0)
			{
				// A break lies above the row of its id, counted from 0.
				writer.WriteStartElement("rowBreaks", SpreadsheetNamespace);
				writer.WriteAttributeString("count", breaks.Count.ToString(CultureInfo.InvariantCulture));
				writer.WriteAttributeString("manualBreakCount", breaks.Count.ToString(CultureInfo.InvariantCulture));
				foreach (int row in breaks)
				{
					writer.WriteStartElement("brk", SpreadsheetNamespace);
					writer.WriteAttributeString("id", row.ToString(CultureInfo.InvariantCulture));
					writer.WriteAttributeString("max", "16383");
					writer.WriteAttributeString("man", "1");
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			if (drawingId != null)
			{
				writer.WriteStartElement("drawing", SpreadsheetNamespace);
				writer.WriteAttributeString("r", "id", RelationshipNamespace, drawingId);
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
