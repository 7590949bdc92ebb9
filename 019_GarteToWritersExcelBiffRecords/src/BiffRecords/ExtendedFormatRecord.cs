using System;
using System.IO;

namespace GarteTo.Writers.Excel.BiffRecords
{
    /// <summary>
    /// XF record: the font and number format indexes, followed by the 16 bytes each kind of
    /// extended format writes itself.
    /// </summary>
    internal abstract class ExtendedFormatRecord : BiffRecord
    {
        private int                             fontIndex;
        private int                             formatIndex;

        #region Constructor
        protected ExtendedFormatRecord(int fontIndex, int formatIndex)
        {
            this.fontIndex = fontIndex;
            this.formatIndex = formatIndex;
        }
        #endregion

        #region Properties
        public override int IdRecord
        {
            get
            {
                return 0xE0;
            }
        }

        /// <summary>
        /// 4-byte header, 4 bytes of indexes and the 16-byte tail.
        /// </summary>
        public override int Length
        {
            get { return 24; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Writes the font index and the number format index.
        /// </summary>
        protected override void WriteRecord(BinaryWriter writer)
        {
            writer.Write((UInt16)fontIndex);
            writer.Write((UInt16)formatIndex);
        }
        #endregion
    }

    /// <summary>
    /// Cell XF of a cell style: alignment, rotation, borders and a solid fill, every attribute
    /// marked as set in this XF.
    /// </summary>
    internal class ExtendedFormatCellRecord : ExtendedFormatRecord
    {
        private int                             alignment;
        private int                             rotation;
        private CellBorder                      border;
        private int                             fillColor;

        #region Constructor
        /// <summary>
        /// fillColor is a palette index, or -1 for no fill.
        /// </summary>
        public ExtendedFormatCellRecord(int fontIndex, int formatIndex, int alignment, int rotation, CellBorder border, int fillColor): base(fontIndex, formatIndex)
        {
            this.alignment = alignment;
            this.rotation = rotation;
            this.border = border;
            this.fillColor = fillColor;
        }
        #endregion

        #region Methods
        protected override void WriteRecord(BinaryWriter writer)
        {
            base.WriteRecord(writer);
            // Locked cell whose parent is style XF 0.
            writer.Write((UInt16)0x0001);
            writer.Write((byte)alignment);
            writer.Write((byte)rotation);
            // No indent; the format, font, alignment, border, fill and protection of this XF are used.
            writer.Write((UInt16)0xFC00);
            writer.Write((UInt32)(border.Left.Style | (border.Right.Style << 4) | (border.Top.Style << 8) | (border.Bottom.Style << 12)
                | (border.Left.ColorIndex << 16) | (border.Right.ColorIndex << 23)));
            int pattern = fillColor < 0 ? 0 : 1;
            writer.Write((UInt32)(border.Top.ColorIndex | (border.Bottom.ColorIndex << 7) | (pattern << 26)));
            writer.Write((UInt16)((fillColor < 0 ? 0x40 : fillColor) | (0x41 << 7)));
        }
        #endregion
    }
}
