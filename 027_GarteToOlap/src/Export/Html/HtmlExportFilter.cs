/*
 * Exports a data cube as an HTML table, either as a full page or as a fragment to embed. The grid
 * is built twice. The first pass goes into a TableTracer, which records the row and column layout
 * and widths. The second goes through an HtmlTableBulder that fills an HtmlTable sized from that
 * trace, with optional header and footer rows. Style sheet cell styles map to named CSS classes
 * written in the page head; fragments have no head, so their cells get inline styles instead.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections;

namespace GarteTo.Olap.Export.Html
{
	internal class HtmlExportFilter : ExportFilter
	{
		/// <summary>
		/// Pairs a CSS class name with the declarations built for one cell style; table cells look
		/// it up by their CellStyle.
		/// </summary>
		internal class HtmlStyle
		{
			public readonly string Name;
			public readonly string Style;
			
			public HtmlStyle(string name, string style)
			{
				Name = name;
				Style = style;
			}
		};

		/// <summary>
		/// Initializes a new instance of the <see cref="HtmlExportFilter"/> class.
		/// </summary>
		/// <param name="dataCube">The data cube.</param>
		public HtmlExportFilter(DataCube dataCube)
			:base(dataCube)
		{ }

		/// <summary>
		/// Exports to the specified stream.
		/// </summary>
		/// <param name="stream">The stream.</param>
		public override void Export(Stream stream)
		{
			Export(stream, false);
		}

		/// <summary>
		/// Exports to the specified stream.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="isHtmlFragment">if set to <c>true</c> produce HTML-fragment.</param>
		public void Export(Stream stream, bool isHtmlFragment)
		{
			// UTF-8 matches the charset written in the head; disposing the StreamWriter also
			// closes the stream passed in.
			using(StreamWriter streamWriter = new StreamWriter(stream, Encoding.UTF8))
			{
				HtmlWriter writer    = new HtmlWriter(streamWriter);
				Hashtable  allStyles = GetStyles(DataCube.StyleSheet);

				if(!isHtmlFragment)
				{
					writer.WriteOpenTag("html");
					WriteHeader(writer, allStyles, DataCube.Caption, "GarteTo.Olap.DataCube");
					writer.WriteOpenTag("body");
				}

				WriteTable(writer, allStyles, isHtmlFragment);

				if(!isHtmlFragment)
				{
					writer.WriteCloseTag("body");
					writer.WriteCloseTag("html");
				}
			}
		}

		/// <summary>
		/// Keys are the CellStyle objects, so a cell whose style equals a style sheet entry finds
		/// that class name.
		/// </summary>
		private Hashtable GetStyles(StyleSheet styleSheet)
		{
			Hashtable styles = new Hashtable();
			
			AddStyle(styles, styleSheet.XDimensionStyle,     new HtmlStyle("XDimension", HtmlWriter.GetStyle(styleSheet.XDimensionStyle,     styleSheet.DimensionBorder)));
			AddStyle(styles, styleSheet.YDimensionStyle,     new HtmlStyle("YDimension", HtmlWriter.GetStyle(styleSheet.YDimensionStyle,     styleSheet.DimensionBorder)));
			AddStyle(styles, styleSheet.EvenRowFactStyle,    new HtmlStyle("EvenFact",   HtmlWriter.GetStyle(styleSheet.EvenRowFactStyle,    styleSheet.FactBorder)));
			AddStyle(styles, styleSheet.OddRowFactStyle,     new HtmlStyle("OddFact",    HtmlWriter.GetStyle(styleSheet.OddRowFactStyle,     styleSheet.FactBorder)));
			AddStyle(styles, styleSheet.TotalStyle,          new HtmlStyle("Total",      HtmlWriter.GetStyle(styleSheet.TotalStyle,          styleSheet.FactBorder)));
			AddStyle(styles, styleSheet.GroupTotalStyle,     new HtmlStyle("GroupTotal", HtmlWriter.GetStyle(styleSheet.GroupTotalStyle,     styleSheet.FactBorder)));
			AddStyle(styles, styleSheet.MainTotalStyle,      new HtmlStyle("MainTotal",  HtmlWriter.GetStyle(styleSheet.MainTotalStyle,      styleSheet.FactBorder)));
			AddStyle(styles, styleSheet.TableCaptionStyle,   new HtmlStyle("TableCaption", HtmlWriter.GetStyle(styleSheet.TableCaptionStyle, CellBorder.Black)));
			AddStyle(styles, styleSheet.FieldCaptionStyle,   new HtmlStyle("FieldCaption", HtmlWriter.GetStyle(styleSheet.FieldCaptionStyle, styleSheet.DimensionBorder)));

			return styles;
		}

		private void AddStyle(Hashtable styles, CellStyle cellStyle, HtmlStyle htmlstyle)
		{
			// When two entries share an equal style, the first added keeps its name and border. If
			// the even and odd fact styles are equal, only EvenFact is kept.
			if(!styles.ContainsKey(cellStyle))
				styles.Add(cellStyle, htmlstyle);
		}

		private void WriteStyles(HtmlWriter writer, Hashtable styles)
		{
			writer.WriteOpenTag("style");
			writer.WtiteAttribute("type", "text/css");

			foreach(HtmlStyle style in styles.Values)
				writer.WriteStyle(style.Name, style.Style);

			writer.WriteCloseTag("style");
		}

		private void WriteHeader(HtmlWriter writer, Hashtable styles, string title, string generator)
		{
			writer.WriteOpenTag("head");
			
			writer.WriteOpenTag("title");
			writer.WriteText(title);
			writer.WriteCloseTag("title");
			
			writer.WriteOpenTag("meta");
			writer.WtiteAttribute("name", "Generator");
			writer.WtiteAttribute("content", generator);
			writer.WriteCloseTag("meta");

			writer.WriteOpenTag("meta");
			writer.WtiteAttribute("http-equiv", "Content-Type");
			writer.WtiteAttribute("content", "text/html;");
			writer.WtiteAttribute("charset", "UTF-8");
			writer.WriteCloseTag("meta");

			WriteStyles(writer, styles);

			writer.WriteCloseTag("head");
		}

		private void WriteTable(HtmlWriter writer, Hashtable styles, bool isHtmlFragment)
		{
			Grid grid = new Grid(this.DataCube);
			grid.Size = new Size(Int32.MaxValue, Int32.MaxValue);

			TableTracer tracer = new TableTracer();
			// Layout-only pass: the tracer it fills gives the table size, the column widths and
			// every cell position used later.
			grid.Build(tracer, Point.Empty);
			bool noHeader = Header == null;

			// Extra rows beyond the traced ones: one always, plus one each for a header and a
			// footer. For example, 10 traced rows with both give 13.
			int rowCount = 1;
			int baseShift = 0;
			if(!noHeader)
			{
				rowCount++;
				baseShift++;
			}
			bool noFooter = Footer == null;
			if(!noFooter)
				rowCount++;

			// Tracer column 0 is left out: table column i takes the width of tracer column i + 1.
			HtmlTable table = new HtmlTable(tracer.RowCount + rowCount, tracer.ColumnCount - 1);
			table.RowHeight = grid.RowHeight;

			int generalWidth = 0;

			for(int i = 0; i < tracer.ColumnCount - 1; i++)
			{
				int curColWidth = tracer.GetColumnWidth(i + 1);
				generalWidth += curColWidth;
				table.SetColumnWidth(i, curColWidth);
			}
			
			HtmlTableBulder builder = new HtmlTableBulder(table, tracer);
			
			if(!noHeader)
			{
				grid.BuildHeader(builder, Point.Empty, Header);
			}

			// The header is built while the shift is still 0. The table body then starts at shift
			// 2 with a header, or 1 without.
			builder.Shift = baseShift + 1; 
			grid.Build(builder, Point.Empty);
			
			if(Footer != null)
			{
				grid.BuildFooter(builder, Point.Empty, Footer);
			}

			table.Write(writer, styles, isHtmlFragment);
		}
	}
}
