using System;
using System.Collections;
using System.IO;

namespace GarteTo.Writers.Excel.BiffRecords
{
    #region DimensionsRecord
    /// <summary>
    /// Used area of the sheet: first row, last row + 1, first column, last column + 1.
    /// </summary>
    internal class DimensionsRecord : BiffRecord
    {
        /// <summary>
        /// Rows are written as 32-bit values here, but as 16-bit values in the row and cell records
        /// below.
        /// </summary>
        private int                             firstRow;
        private int                             lastRow;
        private int                             firstColumn;
        private int                             lastColumn;

        /// <summary>
        /// lastRow and lastColumn are one past the last used; rows 0 to 4 and columns 0 to 2 give
        /// 0, 5, 0, 3.
        /// </summary>
        public DimensionsRecord(int firstRow, int lastRow, int firstColumn, int lastColumn)
        {
            this.firstRow = firstRow;
            this.lastRow = lastRow;
            this.firstColumn = firstColumn;
            this.lastColumn = lastColumn;
        }

        public override int IdRecord
        {
            get { return 0x0200; }
        }

        /// <summary>
        /// Length is 4 more than the bytes WriteRecord writes: 18 = 4 + 4 + 4 + 2 + 2 + 2. Every
        /// record here keeps this rule, so change both together.
        /// </summary>
        public override int Length
        {
            get { return 18; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            writer.Write((UInt32)firstRow);
            writer.Write((UInt32)lastRow);
            writer.Write((UInt16)firstColumn);
            writer.Write((UInt16)lastColumn);
            // Trailing zero word, counted in the 18.
            writer.Write((UInt16)0);
        }
    }
    #endregion

    #region ColumnInfoRecord
    /// <summary>
    /// Width of one column in 1/256 of the width of the digit zero of the default font.
    /// </summary>
    internal class ColumnInfoRecord : BiffRecord
    {
        private int                             column;
        private int                             width;

        /// <summary>
        /// Width is in 1/256 units, so ten zero digits wide is 2560. Values above 65535 wrap in the
        /// 16-bit cast.
        /// </summary>
        public ColumnInfoRecord(int column, int width)
        {
            this.column = column;
            this.width = width;
        }

        public override int IdRecord
        {
            get { return 0x007D; }
        }

        public override int Length
        {
            // 16 = 4 + 6 × 2.
            get { return 16; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            // The same column is written as first and last, so each record covers one column.
            writer.Write((UInt16)column);
            writer.Write((UInt16)column);
            writer.Write((UInt16)width);
            writer.Write((UInt16)15);
            writer.Write((UInt16)0);
            writer.Write((UInt16)0);
        }
    }
    #endregion

    #region RowRecord
    /// <summary>
    /// Row of default height holding the columns firstColumn to lastColumn - 1.
    /// </summary>
    internal class RowRecord : BiffRecord
    {
        private int                             row;
        private int                             firstColumn;
        private int                             lastColumn;

        public RowRecord(int row, int firstColumn, int lastColumn)
        {
            this.row = row;
            this.firstColumn = firstColumn;
            this.lastColumn = lastColumn;
        }

        public override int IdRecord
        {
            get { return 0x0208; }
        }

        public override int Length
        {
            // 20 = 4 + 6 × 2 + 4.
            get { return 20; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            // The casts are unchecked, so a row or column above 65535 wraps silently; row 65536 is
            // written as 0.
            writer.Write((UInt16)row);
            writer.Write((UInt16)firstColumn);
            writer.Write((UInt16)lastColumn);
            writer.Write((UInt16)0x00FF);
            writer.Write((UInt16)0);
            writer.Write((UInt16)0);
            writer.Write((UInt32)0x0100);
        }
    }
    #endregion

    #region Cell records
    /// <summary>
    /// Cell holding the index of its string in the SST record.
    /// </summary>
    internal class LabelSstRecord : BiffRecord
    {
        private int                             row;
        private int                             column;
        private int                             format;
        private int                             index;

        public LabelSstRecord(int row, int column, int format, int index)
        {
            this.row = row;
            this.column = column;
            this.format = format;
            this.index = index;
        }

        public override int IdRecord
        {
            get { return 0x00FD; }
        }

        public override int Length
        {
            // 14 = 4 + 2 + 2 + 2 + 4. The string index is 32-bit, so it may exceed the 16-bit
            // limit on rows and columns.
            get { return 14; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            writer.Write((UInt16)row);
            writer.Write((UInt16)column);
            writer.Write((UInt16)format);
            writer.Write((UInt32)index);
        }
    }

    internal class NumberRecord : BiffRecord
    {
        private int                             row;
        private int                             column;
        private int                             format;
        private double                          value;

        public NumberRecord(int row, int column, int format, double value)
        {
            this.row = row;
            this.column = column;
            this.format = format;
            this.value = value;
        }

        public override int IdRecord
        {
            get { return 0x0203; }
        }

        public override int Length
        {
            get { return 18; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            writer.Write((UInt16)row);
            writer.Write((UInt16)column);
            writer.Write((UInt16)format);
            // BinaryWriter writes the double as 8 little-endian bytes, giving 18 = 4 + 6 + 8.
            writer.Write(value);
        }
    }

    /// <summary>
    /// Cell with a format and no value.
    /// </summary>
    internal class BlankRecord : BiffRecord
    {
        private int                             row;
        private int                             column;
        private int                             format;

        public BlankRecord(int row, int column, int format)
        {
            this.row = row;
            this.column = column;
            this.format = format;
        }

        public override int IdRecord
        {
            get { return 0x0201; }
        }

        public override int Length
        {
            // 10 = 4 + 6.
            get { return 10; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            writer.Write((UInt16)row);
            writer.Write((UInt16)column);
            writer.Write((UInt16)format);
        }
    }
    #endregion

    #region Window2Record
    /// <summary>
    /// Sheet window: gridlines, headers and zero values shown; the selected sheet is the one
    /// shown.
    /// </summary>
    internal class Window2Record : BiffRecord
    {
        private bool                            selected;

        public Window2Record(bool selected)
        {
            this.selected = selected;
        }

        public override int IdRecord
        {
            get { return 0x023E; }
        }

        public override int Length
        {
            // 22 = 4 + 7 × 2 + 4.
            get { return 22; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            // The two values differ only by 0x0600, which is set when the sheet is selected.
            writer.Write((UInt16)(selected ? 0x06B6 : 0x00B6));
            writer.Write((UInt16)0);
            writer.Write((UInt16)0);
            writer.Write((UInt16)0x40);
            writer.Write((UInt16)0);
            writer.Write((UInt16)0);
            writer.Write((UInt16)0);
            writer.Write((UInt32)0);
        }
    }
    #endregion

    #region HorizontalPageBreaksRecord
    /// <summary>
    /// Page breaks above the given rows, across all columns.
    /// </summary>
    internal class HorizontalPageBreaksRecord : BiffRecord
    {
        private IList                           rows;

        public HorizontalPageBreaksRecord(IList rows)
        {
            this.rows = rows;
        }

        public override int IdRecord
        {
            get { return 0x001B; }
        }

        public override int Length
        {
            // Each break takes 6 bytes, so 3 breaks give 4 + 2 + 18 = 24. Length and WriteRecord
            // both read rows.Count, so the list must not change between the two.
            get { return 4 + 2 + 6 * rows.Count; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            writer.Write((UInt16)rows.Count);
            // Items must be boxed ints; any other type throws InvalidCastException here.
            foreach (int row in rows)
            {
                writer.Write((UInt16)row);
                writer.Write((UInt16)0);
                writer.Write((UInt16)0xFF);
            }
        }
    }
    #endregion

    #region MergedCellsRecord
    /// <summary>
    /// Up to 1026 merged ranges.
    /// </summary>
    internal class MergedCellsRecord : BiffRecord
    {
        public const int                        MaxRanges = 1026;

        private IList                           ranges;

        public MergedCellsRecord(IList ranges)
        {
            this.ranges = ranges;
        }

        public override int IdRecord
        {
            get { return 0x00E5; }
        }

        public override int Length
        {
            // At MaxRanges this is 4 + 2 + 8 × 1026 = 8214. Nothing here checks the count, so
            // callers keep it at or below MaxRanges.
            get { return 4 + 2 + 8 * ranges.Count; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            writer.Write((UInt16)ranges.Count);
            // Each range must write the 8 bytes that Length counts per range, and every item must
            // be a CellRange.
            foreach (CellRange range in ranges)
                range.Write(writer);
        }
    }
    #endregion

    #region HyperlinkRecord
    /// <summary>
    /// HLINK record: a URL, or with no URL a link to the first cell of its own range on the
    /// sheet (which carries a tooltip).
    /// </summary>
    internal class HyperlinkRecord : BiffRecord
    {
        private static readonly Guid            StdLink = new Guid("79EAC9D0-BAF9-11CE-8C82-00AA004BA90B");
        private static readonly Guid            UrlMoniker = new Guid("79EAC9E0-BAF9-11CE-8C82-00AA004BA90B");

        private CellRange                       range;
        private string                          url;
        private string                          location;

        public HyperlinkRecord(CellRange range, string url, string location)
        {
            this.range = range;
            this.url = url;
            this.location = location;
        }

        public override int IdRecord
        {
            get { return 0x01B8; }
        }

        public override int Length
        {
            get
            {
                // A 3-character URL gives 4 + 8 + 16 + 8 + 16 + 4 + 8 = 64. That is header, range,
                // StdLink, two 32-bit words, UrlMoniker, size, then two bytes per character plus a
                // two-byte terminator.
                if (url != null)
                    return 4 + 8 + 16 + 8 + 16 + 4 + 2 * (url.Length + 1);
                // With no URL, location must not be null; a 3-character location gives 48.
                return 4 + 8 + 16 + 8 + 4 + 2 * (location.Length + 1);
            }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            range.Write(writer);
            writer.Write(StdLink.ToByteArray());
            writer.Write((UInt32)2);
            if (url != null)
            {
                // Has a moniker, absolute.
                writer.Write((UInt32)0x03);
                writer.Write(UrlMoniker.ToByteArray());
                // The URL size is in bytes and includes the terminator, while the location count
                // below is in characters.
                writer.Write((UInt32)(2 * (url.Length + 1)));
                WriteChars(writer, url);
                writer.Write((UInt16)0);
            }
            else
            {
                // Has a location in this workbook only.
                writer.Write((UInt32)0x08);
                // Character count including the terminator, not bytes.
                writer.Write((UInt32)(location.Length + 1));
                WriteChars(writer, location);
                writer.Write((UInt16)0);
            }
        }
    }

    /// <summary>
    /// HLINKTOOLTIP record: the tooltip of the HLINK record written just before it.
    /// </summary>
    internal class HyperlinkTooltipRecord : BiffRecord
    {
        private CellRange                       range;
        private string                          text;

        public HyperlinkTooltipRecord(CellRange range, string text)
        {
            this.range = range;
            this.text = text;
        }

        public override int IdRecord
        {
            get { return 0x0800; }
        }

        public override int Length
        {
            get { return 4 + 10 + 2 * (text.Length + 1); }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            // The body repeats the record id before the range; the 10 in Length is these 2 bytes
            // plus the 8-byte range.
            writer.Write((UInt16)IdRecord);
            range.Write(writer);
            WriteChars(writer, text);
            writer.Write((UInt16)0);
        }
    }
    #endregion
}
