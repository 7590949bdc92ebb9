using System;
using System.Collections;
using System.IO;
using GarteTo.Framework.Drawing;
using GarteTo.Writers.Excel.BiffRecords;

namespace GarteTo.Writers.Excel
{
    /// <summary>
    /// A worksheet written as an Excel 97-2003 workbook (BIFF8 in a compound document). Rows and
    /// columns are 1-based; a cell can span several rows and columns, which are then merged.
    /// </summary>
    public class ExcelSheet
    {
        /// <summary>
        /// XF 0-14 are style XFs, 15 the default cell XF; the cell styles follow.
        /// </summary>
        private const int                       FirstCellFormat = 16;
        private const int                       FirstCustomNumberFormat = 164;
        private const int                       DefaultFontHeight = 200;
        private const int                       AutomaticColor = 0x7FFF;

        private string                          name;
        private Hashtable                       cells = new Hashtable();
        private ArrayList                       styles = new ArrayList();
        private Hashtable                       styleIndexes = new Hashtable();
        private ArrayList                       mergedRanges = new ArrayList();
        private ArrayList                       links = new ArrayList();
        private Hashtable                       columnWidths = new Hashtable();
        private ArrayList                       pageBreaks = new ArrayList();
        private Margins                         margins = new Margins(1, 1, 0.75, 0.75);

        #region Link
        /// <summary>
        /// A hyperlink and/or tooltip on a range of cells.
        /// </summary>
        private class Link
        {
            public CellRange                    Range;
            public string                       Url;
            public string                       Tooltip;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ExcelSheet"/> class.
        /// </summary>
        /// <param name="name">Name of the sheet tab.</param>
        public ExcelSheet(string name)
        {
            this.name = name;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the page margins in inches; Excel's 1 inch top and bottom and 0.75 inch
        /// left and right by default.
        /// </summary>
        public Margins Margins
        {
            get{return margins;}
            set{margins = value;}
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sets the width of a column in characters (widths of the digit 0 of the default font).
        /// </summary>
        public void SetColumnWidth(int column, double width)
        {
            columnWidths[column - 1] = (int)Math.Round(width * 256);
        }

        /// <summary>
        /// Writes text into a cell spanning rowSpan rows and colSpan columns.
        /// </summary>
        public void WriteCell(int row, int col, int rowSpan, int colSpan, string text, CellStyle style)
        {
            PutCell(row, col, rowSpan, colSpan, text, style);
        }

        /// <summary>
        /// Writes a number into a cell spanning rowSpan rows and colSpan columns.
        /// </summary>
        public void WriteCell(int row, int col, int rowSpan, int colSpan, double value, CellStyle style)
        {
            PutCell(row, col, rowSpan, colSpan, value, style);
        }

        /// <summary>
        /// Writes a cell with a style and no value spanning rowSpan rows and colSpan columns.
        /// </summary>
        public void WriteEmptyCell(int row, int col, int rowSpan, int colSpan, CellStyle style)
        {
            PutCell(row, col, rowSpan, colSpan, null, style);
        }

        /// <summary>
        /// Links the cells of a block spanning rowSpan rows and colSpan columns to a URL.
        /// </summary>
        public void WriteHyperlink(int row, int col, int rowSpan, int colSpan, string url)
        {
            GetLink(row, col, rowSpan, colSpan).Url = url;
        }

        /// <summary>
        /// Shows a tooltip over the cells of a block spanning rowSpan rows and colSpan columns. It
        /// is the tooltip of the block's hyperlink; a block with no hyperlink gets one to its own
        /// first cell.
        /// </summary>
        public void WriteTooltip(int row, int col, int rowSpan, int colSpan, string text)
        {
            GetLink(row, col, rowSpan, colSpan).Tooltip = text;
        }

        /// <summary>
        /// Starts a new printed page at the row.
        /// </summary>
        public void AddPageBreak(int row)
        {
            pageBreaks.Add(row - 1);
        }

        /// <summary>
        /// Writes the workbook of this sheet into the stream.
        /// </summary>
        public void Save(Stream stream)
        {
            Save(stream, new ExcelSheet[] {this});
        }

        /// <summary>
        /// Writes a workbook of the sheets, in their order, into the stream; the first is shown.
        /// </summary>
        public static void Save(Stream stream, IList sheets)
        {
            MemoryStream workbook = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(workbook);

            // Sheet records first: the strings of their cells make up the SST, the styles of each
            // sheet follow those of the sheets before it.
            ArrayList strings = new ArrayList();
            Hashtable stringIndexes = new Hashtable();
            int stringCount = 0;
            ArrayList styles = new ArrayList();
            ArrayList sheetRecords = new ArrayList();
            foreach (ExcelSheet sheet in sheets)
            {
                sheetRecords.Add(sheet.GetSheetRecords(FirstCellFormat + styles.Count, sheetRecords.Count == 0, strings, stringIndexes, ref stringCount));
                styles.AddRange(sheet.styles);
            }

            ArrayList globals = new ArrayList();
            globals.Add(new BofRecord(BofRecord.Globals));
            globals.Add(new CodepageRecord());
            globals.Add(new Window1Record());
            for (int i = 0; i < 4; i++)
                globals.Add(new FontRecord("Arial", DefaultFontHeight, false, false, false, false, AutomaticColor));
            AddStyleRecords(globals, styles);
            ArrayList boundSheets = new ArrayList();
            foreach (ExcelSheet sheet in sheets)
                boundSheets.Add(new BoundSheetRecord(sheet.name));
            globals.AddRange(boundSheets);
            globals.Add(new SharedStringsRecord(strings, stringCount));
            globals.Add(new EofRecord());

            int position = 0;
            foreach (BiffRecord record in globals)
                position += record.Length;
            for (int i = 0; i < sheetRecords.Count; i++)
            {
                ((BoundSheetRecord)boundSheets[i]).Position = position;
                foreach (BiffRecord record in (ArrayList)sheetRecords[i])
                    position += record.Length;
            }

            foreach (BiffRecord record in globals)
                record.Write(writer);
            foreach (ArrayList records in sheetRecords)
                foreach (BiffRecord record in records)
                    record.Write(writer);
            writer.Flush();

            CompoundDocument.Write(stream, "Workbook", workbook.ToArray());
        }

        /// <summary>
        /// Builds the records of the sheet; its styles have the XF indexes from firstFormat on.
        /// </summary>
        private ArrayList GetSheetRecords(int firstFormat, bool selected, ArrayList strings, Hashtable stringIndexes, ref int stringCount)
        {
            ArrayList sheet = new ArrayList();
            sheet.Add(new BofRecord(BofRecord.Worksheet));
            if (pageBreaks.Count > 0)
                sheet.Add(new HorizontalPageBreaksRecord(pageBreaks));
            sheet.Add(new LeftMarginRecord(margins.Left));
            sheet.Add(new RightMarginRecord(margins.Right));
            sheet.Add(new TopMarginRecord(margins.Top));
            sheet.Add(new BottomMarginRecord(margins.Bottom));
            int[] columns = new int[columnWidths.Count];
            columnWidths.Keys.CopyTo(columns, 0);
            Array.Sort(columns);
            foreach (int column in columns)
                sheet.Add(new ColumnInfoRecord(column, (int)columnWidths[column]));
            sheet.AddRange(GetCellRecords(firstFormat, strings, stringIndexes, ref stringCount));
            sheet.Add(new Window2Record(selected));
            for (int i = 0; i < mergedRanges.Count; i += MergedCellsRecord.MaxRanges)
                sheet.Add(new MergedCellsRecord(mergedRanges.GetRange(i, Math.Min(MergedCellsRecord.MaxRanges, mergedRanges.Count - i))));
            foreach (Link link in links)
            {
                sheet.Add(new HyperlinkRecord(link.Range, link.Url, link.Url == null ? GetLocation(link.Range) : null));
                if (link.Tooltip != null)
                    sheet.Add(new HyperlinkTooltipRecord(link.Range, link.Tooltip));
            }
            sheet.Add(new EofRecord());
            return sheet;
        }

        private void PutCell(int row, int col, int rowSpan, int colSpan, object value, CellStyle style)
        {
            int index = GetStyleIndex(style);
            int lastRow = row - 1 + Math.Max(rowSpan, 1) - 1;
            int lastColumn = col - 1 + Math.Max(colSpan, 1) - 1;
            for (int r = row - 1; r <= lastRow; r++)
            {
                for (int c = col - 1; c <= lastColumn; c++)
                    cells[(r << 8) | c] = new Cell(r, c, index, null);
            }
            cells[((row - 1) << 8) | (col - 1)] = new Cell(row - 1, col - 1, index, value);
            if (lastRow > row - 1 || lastColumn > col - 1)
                mergedRanges.Add(new CellRange(row - 1, lastRow, col - 1, lastColumn));
        }

        private int GetStyleIndex(CellStyle style)
        {
            string key = style.Key;
            object index = styleIndexes[key];
            if (index == null)
            {
                index = styles.Count;
                styles.Add(style);
                styleIndexes[key] = index;
            }
            return (int)index;
        }

        private Link GetLink(int row, int col, int rowSpan, int colSpan)
        {
            CellRange range = new CellRange(row - 1, row - 1 + Math.Max(rowSpan, 1) - 1, col - 1, col - 1 + Math.Max(colSpan, 1) - 1);
            foreach (Link link in links)
            {
                if (link.Range.Equals(range))
                    return link;
            }
            Link newLink = new Link();
            newLink.Range = range;
            links.Add(newLink);
            return newLink;
        }

        /// <summary>
        /// Builds DIMENSIONS and, row by row, a ROW record followed by the row's cell records.
        /// </summary>
        private ArrayList GetCellRecords(int firstFormat, ArrayList strings, Hashtable stringIndexes, ref int stringCount)
        {
            ArrayList records = new ArrayList();
            int[] keys = new int[cells.Count];
            cells.Keys.CopyTo(keys, 0);
            Array.Sort(keys);

            int firstRow = 0, lastRow = -1, firstColumn = 0, lastColumn = -1;
            if (keys.Length > 0)
            {
                firstRow = keys[0] >> 8;
                lastRow = keys[keys.Length - 1] >> 8;
                firstColumn = 255;
                foreach (int key in keys)
                {
                    firstColumn = Math.Min(firstColumn, key & 0xFF);
                    lastColumn = Math.Max(lastColumn, key & 0xFF);
                }
            }
            records.Add(new DimensionsRecord(firstRow, lastRow + 1, firstColumn, lastColumn + 1));

            int start = 0;
            while (start < keys.Length)
            {
                int row = keys[start] >> 8;
                int end = start;
                while (end < keys.Length && (keys[end] >> 8) == row)
                    end++;
                records.Add(new RowRecord(row, keys[start] & 0xFF, (keys[end - 1] & 0xFF) + 1));
                for (int i = start; i < end; i++)
                {
                    Cell cell = (Cell)cells[keys[i]];
                    int format = firstFormat + cell.Style;
                    if (cell.Value is string)
                    {
                        object index = stringIndexes[cell.Value];
                        if (index == null)
                        {
                            index = strings.Count;
                            strings.Add(cell.Value);
                            stringIndexes[cell.Value] = index;
                        }
                        stringCount++;
                        records.Add(new LabelSstRecord(cell.Row, cell.Column, format, (int)index));
                    }
                    else if (cell.Value is double)
                        records.Add(new NumberRecord(cell.Row, cell.Column, format, (double)cell.Value));
                    else
                        records.Add(new BlankRecord(cell.Row, cell.Column, format));
                }
                start = end;
            }
            return records;
        }

        /// <summary>
        /// Adds the FONT, FORMAT, XF, STYLE and PALETTE records of the cell styles.
        /// </summary>
        private static void AddStyleRecords(ArrayList globals, ArrayList styles)
        {
            ColorPalette palette = new ColorPalette();
            Hashtable fontIndexes = new Hashtable();
            Hashtable formatIndexes = new Hashtable();
            ArrayList formats = new ArrayList();
            ArrayList formatRecords = new ArrayList();

            foreach (CellStyle style in styles)
            {
                string fontKey = style.FontKey;
                object fontIndex = fontIndexes[fontKey];
                if (fontIndex == null)
                {
                    // Font index 4 does not exist: the fifth FONT record has index 5.
                    fontIndex = fontIndexes.Count + 5;
                    fontIndexes[fontKey] = fontIndex;
                    FontDescriptor font = style.Font;
                    globals.Add(new FontRecord(font.FamilyName, (int)Math.Round(font.Size * 20),
                        font.Bold == FontStyleMode.On, font.Italic == FontStyleMode.On,
                        font.Underline == FontStyleMode.On, font.Strikeout == FontStyleMode.On,
                        style.ForeColor.A == 0 ? AutomaticColor : palette.GetIndex(style.ForeColor)));
                }
                string format = style.TextFormat;
                if (format != null && format.Length > 0 && format != "General" && formatIndexes[format] == null)
                {
                    formatIndexes[format] = FirstCustomNumberFormat + formatRecords.Count;
                    formatRecords.Add(new FormatRecord(FirstCustomNumberFormat + formatRecords.Count, format));
                }
            }
            globals.AddRange(formatRecords);

            for (int i = 0; i < 15; i++)
                globals.Add(new ExtendedFormatStyleRecord(0, 0));
            globals.Add(new ExtendedFormatDefaultCellRecord(0, 0));
            foreach (CellStyle style in styles)
            {
                object formatIndex = style.TextFormat == null ? null : formatIndexes[style.TextFormat];
                globals.Add(new ExtendedFormatCellRecord((int)fontIndexes[style.FontKey],
                    formatIndex == null ? 0 : (int)formatIndex, style.Alignment, style.Rotation,
                    new CellBorder(style.Border, palette),
                    style.BackColor.A == 0 ? -1 : palette.GetIndex(style.BackColor)));
            }
            globals.Add(new StyleRecord());
            globals.Add(new PaletteRecord(palette.Colors));
        }

        /// <summary>
        /// Reference to the first cell of a range on this sheet, such as 'Sheet1'!B3.
        /// </summary>
        private string GetLocation(CellRange range)
        {
            string column = range.FirstColumn < 26 ? "" : ((char)('A' + range.FirstColumn / 26 - 1)).ToString();
            column += (char)('A' + range.FirstColumn % 26);
            return "'" + name.Replace("'", "''") + "'!" + column + (range.FirstRow + 1);
        }
        #endregion
    }
}
