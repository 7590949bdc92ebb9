using System;
using System.IO;

namespace GarteTo.Writers.Excel.BiffRecords
{
    /// <summary>
    /// One record of a BIFF8 stream: a 2-byte record number, a 2-byte data size and the data.
    /// </summary>
    internal abstract class BiffRecord
    {
        #region Properties
        /// <summary>
        /// Record number written in the record header.
        /// </summary>
        public abstract int IdRecord
        {
            get;
        }

        /// <summary>
        /// Whole record length in bytes, the 4-byte header included.
        /// </summary>
        public abstract int Length
        {
            get;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Writes the record header and the record data.
        /// </summary>
        public virtual void Write(BinaryWriter writer)
        {
            writer.Write((UInt16)IdRecord);
            writer.Write((UInt16)(Length - 4));
            WriteRecord(writer);
        }

        /// <summary>
        /// Writes the record data.
        /// </summary>
        protected abstract void WriteRecord(BinaryWriter writer);

        /// <summary>
        /// Writes a string as 16-bit characters with an 8-bit length (ShortXLUnicodeString).
        /// </summary>
        protected static void WriteShortString(BinaryWriter writer, string text)
        {
            writer.Write((byte)text.Length);
            writer.Write((byte)1);
            WriteChars(writer, text);
        }

        /// <summary>
        /// Writes a string as 16-bit characters with a 16-bit length (XLUnicodeString).
        /// </summary>
        protected static void WriteString(BinaryWriter writer, string text)
        {
            writer.Write((UInt16)text.Length);
            writer.Write((byte)1);
            WriteChars(writer, text);
        }

        /// <summary>
        /// Writes the characters of a string as UTF-16.
        /// </summary>
        protected static void WriteChars(BinaryWriter writer, string text)
        {
            foreach (char c in text)
                writer.Write((UInt16)c);
        }
        #endregion
    }
}
