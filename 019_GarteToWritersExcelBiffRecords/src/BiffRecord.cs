/*
 * Serializes fixed-layout BIFF records for an Excel writer: two extended-format variants and four
 * page-margin records, each deriving from a base record type. The extended-format classes let the
 * base class write its part first, then append a fixed tail whose first two fields are the only
 * difference between the two variants. Each margin class holds one double, reports its own record
 * id and a fixed length, and writes that double as its only data. All state lives in per-instance
 * fields set by the constructors.
 */
using System;
using System.IO;
using BinaryWriter=System.IO.BinaryWriter;

namespace GarteTo.Writers.Excel.BiffRecords
{
    #region ExtendedFormatDefaultCellRecord
    /// <summary>
    /// Extended-format record for the default all-cells style; both constructor indices are passed
    /// unchanged to the base constructor.
    /// </summary>
    internal class ExtendedFormatDefaultCellRecord : ExtendedFormatRecord
    {
        #region Constructor
        public ExtendedFormatDefaultCellRecord(int fontIndex, int formatIndex): base(fontIndex, formatIndex)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Writes the record data.
        /// </summary>
        protected override void WriteRecord(BinaryWriter writer)
        {
            // The base data must be written first so that the tail below follows it in the stream;
            // swapping the order would shift every field.
            base.WriteRecord(writer);
            //Write other data for the default all-cells style
            writer.Write((UInt16)0x0);
            // Only this value and the UInt16 above differ from ExtendedFormatStyleRecord, which
            // writes 0xFFF5 and 0 here; the tail totals 2+2+2+2+2+4+2 = 16 bytes.
            writer.Write((Int16)33);
            writer.Write((UInt16)0xF400);
            writer.Write((Int16)0);
            writer.Write((Int16)0);
            writer.Write((Int32)0);
            writer.Write((Int16)0x20C0);
        }
        #endregion
    }
    #endregion
    #region ExtendedFormatStyleRecord
    internal class ExtendedFormatStyleRecord : ExtendedFormatRecord
    {
        #region Constructor
        public ExtendedFormatStyleRecord(int fontIndex, int formatIndex): base(fontIndex, formatIndex)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Writes the record data.
        /// </summary>
        protected override void WriteRecord(BinaryWriter writer)
        {
            // As in the default-cell variant, the base data comes first. The five fields after the
            // next two are byte-for-byte the same as there, so a change to that shared tail
            // belongs in both classes.
            base.WriteRecord(writer);
            //Write other data for style flag
            writer.Write((UInt16)0xFFF5);
            writer.Write((Int16)0);
            writer.Write((UInt16)0xF400);
            writer.Write((Int16)0);
            writer.Write((Int16)0);
            writer.Write((Int32)0);
            writer.Write((Int16)0x20C0);
        }
        #endregion
    }
    #endregion
    #region Margins
    /// <summary>
    /// Top page margin; the double is stored and written as given, with no unit conversion or range
    /// check, so negative or NaN values pass straight through.
    /// </summary>
    internal class TopMarginRecord : BiffRecord
    {
        private double                          value;

        #region Properties
        public double Value
        {
            get{return value;}
            set{this.value = value;}
        }
        public override int IdRecord
        {
            get
            {
                return 0x28;
            }
        }
        #endregion

        #region Methods
        protected override void WriteRecord(BinaryWriter writer)
        {
            // BinaryWriter emits a double as 8 little-endian bytes, which is the only data this
            // record writes.
            writer.Write(value);
        }

        public override int Length
        {
            // Fixed at 12 whatever the value, which is 4 more than the 8 bytes WriteRecord emits;
            // the same pair of numbers holds for all four margin classes.
            get { return 12; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The constructor and the Value setter both overwrite the same field, so the last
        /// assignment before writing is the one written.
        /// </summary>
        public TopMarginRecord(double value)
        {
            this.value = value;
        }
        #endregion
    }
    /// <summary>
    /// Bottom margin, identical to TopMarginRecord except for its record id of 0x29.
    /// </summary>
    internal class BottomMarginRecord : BiffRecord
    {
        private double                          value;

        #region Properties
        public double Value
        {
            get{return value;}
            set{this.value = value;}
        }
        public override int IdRecord
        {
            get
            {
                return 0x29;
            }
        }
        #endregion

        #region Methods
        protected override void WriteRecord(BinaryWriter writer)
        {
            writer.Write(value);
        }

        public override int Length
        {
            get { return 12; }
        }
        #endregion

        #region Constructor
        public BottomMarginRecord(double value)
        {
            this.value = value;
        }
        #endregion
    }
    /// <summary>
    /// Left margin; only the id 0x26 distinguishes it from the other margin records.
    /// </summary>
    internal class LeftMarginRecord : BiffRecord
    {
        private double                          value;

        #region Properties
        public double Value
        {
            get{return value;}
            set{this.value = value;}
        }
        public override int IdRecord
        {
            get
            {
                return 0x26;
            }
        }
        #endregion

        #region Methods
        protected override void WriteRecord(BinaryWriter writer)
        {
            writer.Write(value);
        }

        public override int Length
        {
            get { return 12; }
        }
        #endregion

        #region Constructor
        public LeftMarginRecord(double value)
        {
            this.value = value;
        }
        #endregion
    }
    /// <summary>
    /// Right margin with id 0x27; like the other records here it is internal, so only code in this
    /// assembly can create it.
    /// </summary>
    internal class RightMarginRecord : BiffRecord
    {
        private double                          value;

        #region Properties
        public double Value
        {
            get{return value;}
            set{this.value = value;}
        }
        public override int IdRecord
        {
            get
            {
                return 0x27;
            }
        }
        #endregion

        #region Methods
        protected override void WriteRecord(BinaryWriter writer)
        {
            writer.Write(value);
        }

        public override int Length
        {
            get { return 12; }
        }
        #endregion

        #region Constructor
        public RightMarginRecord(double value)
        {
            this.value = value;
        }
        #endregion
    }
    #endregion
}
