using System;
using System.Collections;
using System.Drawing;
using System.IO;

namespace GarteTo.Writers.Excel.BiffRecords
{
    #region BofRecord
    /// <summary>
    /// Beginning of the workbook globals (0x0005) or of a worksheet (0x0010), BIFF8.
    /// </summary>
    internal class BofRecord : BiffRecord
    {
        /// <summary>
        /// Sub-stream type values for the constructor: 0x0005 opens the workbook globals, 0x0010 a
        /// worksheet.
        /// </summary>
        public const int                        Globals = 0x0005;
        public const int                        Worksheet = 0x0010;

        private int                             type;

        public BofRecord(int type)
        {
            this.type = type;
        }

        public override int IdRecord
        {
            get { return 0x0809; }
        }

        public override int Length
        {
            // Length counts the 4-byte record header plus the data: four 2-byte and two 4-byte
            // fields, 4 + 16 = 20.
            get { return 20; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            // 0x0600 marks the record as BIFF8.
            writer.Write((UInt16)0x0600);
            writer.Write((UInt16)type);
            writer.Write((UInt16)0x0DBB);
            writer.Write((UInt16)0x07CC);
            writer.Write((UInt32)0);
            writer.Write((UInt32)0x06);
        }
    }
    #endregion

    #region EofRecord
    internal class EofRecord : BiffRecord
    {
        public override int IdRecord
        {
            get { return 0x000A; }
        }

        public override int Length
        {
            // A bare 4-byte header; the record has no data.
            get { return 4; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
        }
    }
    #endregion

    #region CodepageRecord
    /// <summary>
    /// Code page 1200: strings are UTF-16.
    /// </summary>
    internal class CodepageRecord : BiffRecord
    {
        public override int IdRecord
        {
            get { return 0x0042; }
        }

        public override int Length
        {
            // 4-byte header plus the 2-byte code page.
            get { return 6; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            writer.Write((UInt16)1200);
        }
    }
    #endregion

    #region Window1Record
    /// <summary>
    /// Workbook window: position, size, visible tabs, first sheet active.
    /// </summary>
    internal class Window1Record : BiffRecord
    {
        public override int IdRecord
        {
            get { return 0x003D; }
        }

        public override int Length
        {
            // 4-byte header plus nine 2-byte fields, 4 + 18 = 22.
            get { return 22; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            writer.Write((UInt16)0);
            writer.Write((UInt16)0);
            writer.Write((UInt16)0x3000);
            writer.Write((UInt16)0x1E00);
            writer.Write((UInt16)0x0038);
            // Sheet 0 is the active sheet and the first tab shown, with one tab selected.
            writer.Write((UInt16)0);
            writer.Write((UInt16)0);
            writer.Write((UInt16)1);
            writer.Write((UInt16)0x0258);
        }
    }
    #endregion

    #region FontRecord
    internal class FontRecord : BiffRecord
    {
        private string                          name;
        private int                             height;
        private bool                            bold;
        private bool                            italic;
        private bool                            underline;
        private bool                            strikeout;
        private int                             colorIndex;

        /// <summary>
        /// height is in twips; colorIndex is a palette index, 0x7FFF for the automatic colour.
        /// </summary>
        public FontRecord(string name, int height, bool bold, bool italic, bool underline, bool strikeout, int colorIndex)
        {
            this.name = name;
            this.height = height;
            this.bold = bold;
            this.italic = italic;
            this.underline = underline;
            this.strikeout = strikeout;
            this.colorIndex = colorIndex;
        }

        public override int IdRecord
        {
            get { return 0x0031; }
        }

        public override int Length
        {
            // The fields before the name take 14 bytes, so the name counts as 2 bytes plus 2 per
            // character; Length must match what WriteRecord writes.
            get { return 4 + 16 + 2 * name.Length; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            writer.Write((UInt16)height);
            // Only italic (0x02) and strikeout (0x08) are option flags.
            writer.Write((UInt16)((italic ? 0x02 : 0) | (strikeout ? 0x08 : 0)));
            writer.Write((UInt16)colorIndex);
            // Boldness goes in the weight field instead: 700 bold, 400 normal.
            writer.Write((UInt16)(bold ? 700 : 400));
            writer.Write((UInt16)0);
            writer.Write((byte)(underline ? 1 : 0));
            writer.Write((byte)0);
            writer.Write((byte)1);
            writer.Write((byte)0);
            WriteShortString(writer, name);
        }
    }
    #endregion

    #region FormatRecord
    /// <summary>
    /// Number format string under its index.
    /// </summary>
    internal class FormatRecord : BiffRecord
    {
        private int                             index;
        private string                          format;

        public FormatRecord(int index, string format)
        {
            this.index = index;
            this.format = format;
        }

        public override int IdRecord
        {
            get { return 0x041E; }
        }

        public override int Length
        {
            // The index takes 2 bytes, so the string counts as 3 bytes plus 2 per character.
            get { return 4 + 5 + 2 * format.Length; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            writer.Write((UInt16)index);
            WriteString(writer, format);
        }
    }
    #endregion

    #region StyleRecord
    /// <summary>
    /// The built-in Normal style, on style XF 0.
    /// </summary>
    internal class StyleRecord : BiffRecord
    {
        public override int IdRecord
        {
            get { return 0x0293; }
        }

        public override int Length
        {
            get { return 8; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            // Bit 15 marks a built-in style; the low bits hold XF index 0.
            writer.Write((UInt16)0x8000);
            writer.Write((byte)0);
            writer.Write((byte)0xFF);
        }
    }
    #endregion

    #region PaletteRecord
    /// <summary>
    /// The 56 colours of palette indexes 8 to 63.
    /// </summary>
    internal class PaletteRecord : BiffRecord
    {
        private Color[]                         colors;

        public PaletteRecord(Color[] colors)
        {
            this.colors = colors;
        }

        public override int IdRecord
        {
            get { return 0x0092; }
        }

        public override int Length
        {
            // 4-byte header, 2-byte count, 4 bytes per colour; the count comes from colors.Length.
            get { return 4 + 2 + 4 * colors.Length; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            writer.Write((UInt16)colors.Length);
            foreach (Color color in colors)
            {
                writer.Write(color.R);
                writer.Write(color.G);
                writer.Write(color.B);
                // The fourth byte of each colour is always 0, so any alpha is dropped.
                writer.Write((byte)0);
            }
        }
    }
    #endregion

    #region BoundSheetRecord
    /// <summary>
    /// Name of a visible worksheet and the stream offset of its BOF record.
    /// </summary>
    internal class BoundSheetRecord : BiffRecord
    {
        private string                          name;
        private int                             position;

        public BoundSheetRecord(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Stays 0 until set; it must hold the offset of the sheet's BOF record before this record
        /// is written.
        /// </summary>
        public int Position
        {
            get{return position;}
            set{position = value;}
        }

        public override int IdRecord
        {
            get { return 0x0085; }
        }

        public override int Length
        {
            // The offset and two flag bytes take 6 bytes, so the name counts as 2 bytes plus 2 per
            // character.
            get { return 4 + 8 + 2 * name.Length; }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            writer.Write((UInt32)position);
            writer.Write((byte)0);
            writer.Write((byte)0);
            WriteShortString(writer, name);
        }
    }
    #endregion

    #region SharedStringsRecord
    /// <summary>
    /// SST record holding the cell strings; data past 8224 bytes goes on in CONTINUE records, a
    /// string cut between two records starting the next one with its option byte again.
    /// </summary>
    internal class SharedStringsRecord : BiffRecord
    {
        private const int                       MaxData = 8224;

        private ArrayList                       parts = new ArrayList();

        public SharedStringsRecord(IList strings, int total)
        {
            MemoryStream part = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(part);
            // total counts every string cell; strings.Count counts the unique strings listed here.
            writer.Write((UInt32)total);
            writer.Write((UInt32)strings.Count);
            foreach (string text in strings)
            {
                // The length and option byte stay in one record with the first character.
                if (part.Length + 5 > MaxData)
                {
                    // 5 = 2 length bytes, 1 option byte and 2 bytes for the first character; with
                    // 8220 bytes used, 8225 > 8224 moves the string to a new part.
                    parts.Add(part.ToArray());
                    part = new MemoryStream();
                    writer = new BinaryWriter(part);
                }
                writer.Write((UInt16)text.Length);
                // Option 1: characters are stored as 2-byte UTF-16. An empty string is just its
                // length and this byte.
                writer.Write((byte)1);
                int position = 0;
                while (position < text.Length)
                {
                    // Room is counted in whole characters; an odd last byte stays unused, e.g.
                    // 8223 bytes used gives 0.
                    int room = (MaxData - (int)part.Length) / 2;
                    if (room == 0)
                    {
                        parts.Add(part.ToArray());
                        part = new MemoryStream();
                        writer = new BinaryWriter(part);
                        writer.Write((byte)1);
                        // After the repeated option byte, (8224 - 1) / 2 = 4111 characters fit.
                        room = (MaxData - 1) / 2;
                    }
                    int count = Math.Min(room, text.Length - position);
                    WriteChars(writer, text.Substring(position, count));
                    position += count;
                }
            }
            // Each part is written to before it is stored, and with no strings the first part
            // still holds the 8 count bytes, so parts is never empty and no part exceeds 8224
            // bytes.
            parts.Add(part.ToArray());
        }

        public override int IdRecord
        {
            get { return 0x00FC; }
        }

        public override int Length
        {
            get
            {
                // Each part carries its own 4-byte header.
                int length = 0;
                foreach (byte[] data in parts)
                    length += 4 + data.Length;
                return length;
            }
        }

        public override void Write(BinaryWriter writer)
        {
            for (int i = 0; i < parts.Count; i++)
            {
                byte[] data = (byte[])parts[i];
                // The first part goes out as the SST record, each later part as a CONTINUE record
                // (0x003C) with its own length.
                writer.Write((UInt16)(i == 0 ? IdRecord : 0x003C));
                writer.Write((UInt16)data.Length);
                writer.Write(data);
            }
        }

        protected override void WriteRecord(BinaryWriter writer)
        {
            writer.Write((byte[])parts[0]);
        }
    }
    #endregion
}
