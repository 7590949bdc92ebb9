using System;
using System.Globalization;
using System.IO;

using ZenroRo.Eeprom.Common.My.Resources;
using System.Text;

namespace ZenroRo.Eeprom.Common
{
    /// <summary>
    /// This class implements a reader for Extended Intel HEX files.
    /// </summary>
    public class IntelHexReader : IDisposable
    {
        #region Declarations

        #region Private

        private bool disposedValue;
        /// <summary>
        /// The states follow the order of the fields within a record.
        /// </summary>
        private enum LineState  // define all possible states while reading a line
        {
            Start = 0,
            Length,
            Address,
            Type,
            Data,
            Checksum,
            NewLine
        }

        /// <summary>
        /// The length field is two hex digits, so 255 is its largest value.
        /// </summary>
        private const int MaxDataBytes = 255;

        private const char LineStartChar = ':';

        private Stream stream;           // data source
        private bool ownsStream;         // indicates if the owner of the stream instance
        private bool eofFound;           // indicates whether the EOF record was seen.

        private ushort _address;         // Address field of current line
        private uint _extAddress;        // extended Address
        private LineState awaiting;      // indicates which field the reader expects next
        private int numDataRead;         // counts how many data fields have been read
        private int lineLength;          // count of data bytes for the current line
        private RecordType lineType;     // Type field of current line
        /// <summary>
        /// This holds the running sum for the current record. It is reset at each ':' and only its
        /// remainder modulo 256 is checked.
        /// </summary>
        private int checksum;            // accumulates bytes read

        /// <summary>
        /// This holds the characters of the field being read. Four characters covers the widest
        /// field, the address.
        /// </summary>
        private StringBuilder buffer;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a reader for the provide file path.
        /// Recommended, because internally the reader uses 'Read' mode for the FileStream.
        /// </summary>
        /// <param name="fileName">data source path</param>
        public IntelHexReader(string fileName)
        {
            this.awaiting = LineState.Start;
            this.buffer = new StringBuilder(4);

            // An empty path also raises ArgumentNullException.
            if (String.IsNullOrEmpty(fileName))
                throw new ArgumentNullException("fileName");

            // FileShare.Read lets other readers open the file while it is being read.
            this.stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            this.ownsStream = true;
        }

        /// <summary>
        /// Creates a reader for the provided stream object.
        /// </summary>
        /// <param name="stream">data source, must support reading</param>
        public IntelHexReader(Stream stream) : this(stream, true) { }

        /// <summary>
        /// Creates a reader for the provide stream object.
        /// </summary>
        /// <param name="stream">data source, must support reading</param>
        /// <param name="ownsStream">if true, 'Close'ing the reader will close the stream as well.</param>
        public IntelHexReader(Stream stream, bool ownsStream)
        {
            this.awaiting = LineState.Start;
            this.buffer = new StringBuilder(4);

            if (stream == null)
                throw new ArgumentNullException("stream");
            if (!stream.CanRead)
                throw new ArgumentException("Cannot read from the provided stream.", "stream");

            // When ownsStream is false, the caller stays responsible for closing the stream.
            this.stream = stream;
            this.ownsStream = ownsStream;
        }

        #endregion

        #region Destructor

        // This code added by Visual Basic to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                // The stream is disposed only when the reader owns it.
                if (disposing && this.stream != null)
                {
                    // dispose managed state (managed objects).
                    if (this.ownsStream)
                        this.stream.Dispose();
                }
            }
            // The reader counts as disposed even when called with disposing false, so later reads
            // throw ObjectDisposedException.
            this.disposedValue = true;
        }

        // This code added by Visual Basic to correctly implement the disposable pattern.
        public void Dispose()
        {
            // do not change this code.  Put cleanup code in Dispose(ByVal disposing As Boolean) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Every public read method calls this first.
        /// </summary>
        private void CheckDisposed()
        {
            if (this.disposedValue)
            {
                throw new ObjectDisposedException("IntelHexReader");
            }
        }

        #endregion

        #region Shared Methods

        /// <summary>
        /// Reads an entire Intel HEX-encoded binary file.
        /// </summary>
        /// <param name="fileName">path to the data file</param>
        /// <returns>A byte array containing the file data</returns>
        public static byte[] ReadFile(String fileName)
        {
            // The reader owns the file stream, so the file is closed when this returns.
            using (var rdr = new IntelHexReader(fileName))
            {
                return rdr.ReadToEnd();
            }
        }

        /// <summary>
        /// Reads an Intel HEX-encoded binary from the provided Stream.
        /// </summary>
        /// <param name="stream">Stream that contains the encoded binary data</param>
        /// <returns>A byte array containing the stream data</returns>
        public static byte[] ReadStream(Stream stream)
        {
            // The reader does not own the stream, so the caller's stream stays open after the
            // reader is disposed.
            using (IntelHexReader rdr = new IntelHexReader(stream, false))
            {
                return rdr.ReadToEnd();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This has the same effect as Dispose(true).
        /// </summary>
        public void Close()
        {
            this.Dispose(true);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The 16-, 20- or 24-bit address portion of the current record.
        /// </summary>
        private ushort Address
        {
            get { return this._address; }
        }

        /// <summary>
        /// The 32-bit extended address of the reader.
        /// </summary>
        private uint ExtendedAddress
        {
            get { return this._extAddress; }
        }

        #endregion

        #region Read Methods

        /// <summary>
        /// Reads and returns the next valid 8-bit data value in the stream. By default only Data
        /// records (type: 00) are considered valid, however additional record types can be
        /// included using the 'IncludeRecordTypes' flag. End-of-File records (type: 01) always
        /// mark the end of data, regardless of record type inclusions.
        /// <para>-----</para>
        /// <para>As each line record in an HEX file is read, the data fields are processed
        ///       and validated to ensure the data in the file is in the expected format.
        ///       A 'FileFormatException' will be thrown if an invalid value is read.</para>
        /// </summary>
        /// <returns>Returns the next byte in the stream, or -1 if the end of the file has been reached.</returns>
        public int Read()
        {
            CheckDisposed();
            // Position and Length need a seekable stream, although the constructors check only
            // CanRead.
            if (stream.Position >= stream.Length)
                return -1;

            do
            {
                var curByte = stream.ReadByte();
                if (curByte < 0)
                {
                    if (this.eofFound)
                        return -1;
                    else
                        throw new FileFormatException(Resources.IntelHexUnexpectedEofMessage);
                }

                var result = ProcessByte(curByte);

                if (result >= 0)
                    return result;
            } while (stream.Position < stream.Length);

            // Running out of input before an EOF record means the file was cut short.
            if (!eofFound)
                throw new FileFormatException(Resources.IntelHexUnexpectedEofMessage);
            else
                return -1;
        }

        /// <summary>
        /// Reads a set number of bytes as provided by a byte array.
        /// </summary>
        /// <param name="buffer">array to place the read data into</param>
        /// <param name="index">start location in the buffer that the read data will be placed</param>
        /// <param name="count">number of data bytes to read</param>
        /// <returns>Returns the total count of data bytes read.</returns>
        public int ReadBlock(int[] buffer, int index, int count)
        {
            int read = 0;

            CheckDisposed();

            if (buffer == null)
                throw new ArgumentNullException("buffer");
            // The index must lie inside the buffer even when count is zero, so an empty buffer
            // always throws.
            if (index < 0 || index >= buffer.Length)
                throw new ArgumentOutOfRangeException("index", Resources.InvalidIndexMessage);
            if (count < 0)
                throw new ArgumentOutOfRangeException("count", Resources.NegativeCountMessage);
            if (buffer.Length - index < count)
                throw new ArgumentException(Resources.InvalidIndexCountCombinationMessage);

            if (stream.Position >= stream.Length)
            {
                if (this.eofFound)
                    return 0;
                else
                    throw new FileFormatException(Resources.IntelHexUnexpectedEofMessage);
            }

            while (read < count && stream.Position < stream.Length)
            {
                var curByte = stream.ReadByte();
                if (curByte < 0)
                {
                    if (this.eofFound)
                        break;
                    else
                        throw new FileFormatException(Resources.IntelHexUnexpectedEofMessage);
                }

                curByte = ProcessByte(curByte);

                if (curByte >= 0)
                {
                    // A return value of -1 from ProcessByte means the character completed no data
                    // byte, so nothing is stored.
                    buffer[index + read] = curByte;
                    read++;
                }
            }

            // Once the stream is exhausted, a missing EOF record is reported even when some bytes
            // were returned.
            if (stream.Position >= stream.Length)
            {
                if (!this.eofFound) // if EOF record not reached, file was corrupt
                    throw new FileFormatException(Resources.IntelHexUnexpectedEofMessage);
            }

            return read;
        }

        /// <summary>
        /// Returns an array containing all data from the next line in the file.
        /// </summary>
        /// <returns></returns>
        public byte[] ReadLine()
        {
            CheckDisposed();

            // The length field is one byte, so a line holds at most 255 data bytes.
            var bytes = new byte[MaxDataBytes + 1];

            int curByte, index = 0;

            if (stream.Position >= stream.Length)
            {
                if (this.eofFound)
                    return new byte[] { };
                else
                    throw new FileFormatException(Resources.IntelHexUnexpectedEofMessage);
            }

            do
            {
                curByte = stream.ReadByte();
                if (curByte < 0)
                {
                    if (this.eofFound)
                        break;
                    else
                        throw new FileFormatException(Resources.IntelHexUnexpectedEofMessage);
                }

                curByte = ProcessByte(curByte);

                if (curByte >= 0)
                {
                    bytes[index] = (byte)curByte;
                    index++;
                }
            } while (stream.Position < stream.Length && awaiting != LineState.Start);

            if (stream.Position >= stream.Length)
            {
                if (!this.eofFound) // if EOF record not reached, file was corrupt
                    throw new FileFormatException(Resources.IntelHexUnexpectedEofMessage);
            }

            // This trims the result to the bytes actually decoded.
            var result = new byte[index];
            Array.Copy(bytes, result, result.Length);
            return result;
        }

        /// <summary>
        /// Reads and returns all remaining data from the stream.
        /// </summary>
        public byte[] ReadToEnd()
        {
            CheckDisposed();

            int curByte, index = 0;

            // Every data byte takes two characters in the file, so half the remaining length is an
            // upper bound on the decoded size. For example, 100 remaining characters give a
            // 50-byte array.
            var bytes = new byte[(int)((stream.Length - stream.Position) / 2)];
            // The whole rest of the stream is read in one call and decoded from memory.
            var buffer = new byte[(int)(stream.Length - stream.Position)];

            var bytesRead = stream.Read(buffer, 0, buffer.Length);
            if (bytesRead <= 0)
            {
                if (this.eofFound)
                    return new byte[] { };
                else
                    throw new FileFormatException(Resources.IntelHexUnexpectedEofMessage);
            }

            foreach (var value in buffer)
            {
                curByte = ProcessByte(value);

                if (curByte >= 0)
                {
                    bytes[index] = (byte)curByte;
                    index++;
                }
            }

            if (stream.Position >= stream.Length)
            {
                if (!this.eofFound) // if EOF record not reached, file was corrupt
                    throw new FileFormatException(Resources.IntelHexUnexpectedEofMessage);
            }

            var result = new byte[index];
            Array.Copy(bytes, result, result.Length);
            return result;
        }

        #endregion

        #region Private Methods

        /// Check the received byte, and process appropriately
        private int ProcessByte(int curByte)
        {
            char chValue;

            // only allow valid digits, except when looking for a new line or start of line
            if (awaiting == LineState.Start || awaiting == LineState.NewLine ||
                (curByte >= Convert.ToInt32('0') && curByte <= Convert.ToInt32('9')) ||
                (curByte >= Convert.ToInt32('A') && curByte <= Convert.ToInt32('Z')) ||
                (curByte >= Convert.ToInt32('a') && curByte <= Convert.ToInt32('z'))
               )
                chValue = Convert.ToChar(curByte);
            else
                throw new FileFormatException(Resources.NotIntelHexFormatMessage);

            // add to string value
            this.buffer.Append(chValue);
            // Each handler waits until the buffer holds its field's full digit count, then parses
            // it, adds it to the checksum and clears the buffer through NextState.
            switch (awaiting)
            {
                case LineState.Start:
                    {
                        this.ProcessStart(chValue);
                        break;
                    }
                case LineState.Length:
                    {
                        this.ProcessLength();
                        break;
                    }
                case LineState.Address:
                    {
                        this.ProcessAddress();
                        break;
                    }
                case LineState.Type:
                    {
                        this.ProcessType();
                        break;
                    }
                case LineState.Data:
                    {
                        var result = this.ProcessData();
                        if (result >= 0)
                            return result;
                        break;
                    }
                case LineState.Checksum:
                    {
                        this.ProcessChecksum();
                        break;
                    }
                case LineState.NewLine:
                    {
                        this.ProcessNewLine(chValue);
                        break;
                    }
                default:
                    {
                        throw new InvalidOperationException("IntelHexReader entered undefined state while reading file.");
                    }
            }
            return -1;
        }

        // read data from the ':'
        private void ProcessStart(char value)
        {
            switch (value)
            {
                case LineStartChar:
                    {
                        // A ':' begins a new record, so the data count and the checksum restart
                        // here.
                        this.numDataRead = 0;
                        this.checksum = 0;
                        this.NextState(LineState.Length);
                        break;
                    }

                // Stray line-ending characters between records are skipped.
                case '\r':
                case '\n':
                    {
                        // read past new lines looking for ':'
                        break;
                    }
                default:
                    {
                        throw new FileFormatException(Resources.NotIntelHexFormatMessage);
                    }
            }
        }
        private void ProcessLength()
        {
            if (this.buffer.Length >= 2) // two hex digits per byte
            {
                this.lineLength = this.ParseHexInt32(this.buffer);
                this.checksum += this.lineLength;
                this.NextState(LineState.Address);
            }
        }

        private void ProcessAddress()
        {
            if (this.buffer.Length >= 4) // 4-digit (hex) address
            {
                // The address is four hex digits, and both of its bytes count toward the checksum.
                this._address = ushort.Parse(this.buffer.ToString(), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
                this.checksum += ByteSplitter.LowByte(this._address);
                this.checksum += ByteSplitter.HighByte(this._address);
                this.NextState(LineState.Type);
            }
        }

        private void ProcessType()
        {
            if (this.buffer.Length >= 2) // hex digits
            {
                // The type is taken as a number without a range check. Only Data, LinearAddress
                // and SegmentAddress are decoded in the Data state.
                this.lineType = (RecordType)this.ParseHexInt32(this.buffer); // should be 0x00 - 0x05
                this.checksum += (int)this.lineType;
                // A record with zero data bytes, such as the EOF record, goes straight to its
                // checksum.
                if (this.lineLength > 0)
                {
                    this.NextState(LineState.Data);
                }
                else
                {
                    this.NextState(LineState.Checksum);
                }
            }
        }

        // Reads <numBytes> number of bytes from the buffer.
        private int ProcessData()
        {
            switch (this.lineType)
            {
                case RecordType.Data:
                    // Each data byte is returned as soon as its two digits arrive, so callers
                    // receive bytes before the line's checksum has been checked.
                    if (this.buffer.Length >= 2)
                    {
                        var data = this.ParseHexInt32(this.buffer);
                        this.checksum += data;
                        this.buffer.Remove(0, this.buffer.Length);
                        this.numDataRead += 1;

                        // The state is set directly rather than through NextState because the
                        // buffer was already cleared above.
                        if (this.numDataRead >= this.lineLength)
                            this.awaiting = LineState.Checksum;

                        return data;
                    }
                    break;

                case RecordType.LinearAddress:
                    {
                        if (this.buffer.Length >= 4) // should be a 32-bit address
                        {
                            // Four hex digits give the upper 16 bits of a 32-bit address, so
                            // "0800" gives 0x08000000.
                            this._extAddress = Convert.ToUInt32(this.ParseHexInt64(this.buffer) << 16);

                            this.checksum += ByteSplitter.LowByte(ByteSplitter.HighWord(this._extAddress));
                            this.checksum += ByteSplitter.HighByte(ByteSplitter.HighWord(this._extAddress));

                            this.NextState(LineState.Checksum);
                        }
                        break;

                    }
                case RecordType.SegmentAddress:
                    {
                        if (this.buffer.Length >= 4) // should be a 20-bit address
                        {
                            // Four hex digits shifted left by 4 give a 20-bit address, so "1200"
                            // gives 0x00012000.
                            this._extAddress = Convert.ToUInt32(this.ParseHexInt64(this.buffer) << 4);

                            this.checksum += ByteSplitter.LowByte((ushort)(this._extAddress >> 4));
                            this.checksum += ByteSplitter.HighByte((ushort)(this._extAddress >> 4));

                            this.NextState(LineState.Checksum);
                        }
                        break;
                    }
            }
            return -1;
        }

        private void ProcessChecksum()
        {
            if (this.buffer.Length >= 2) // two hex digits
            {
                this.checksum += this.ParseHexInt32(this.buffer);
                this.NextState(LineState.NewLine);

                // The sum of every byte in the record plus the checksum byte must be a multiple of
                // 256. For ":0100000041BE", 01+00+00+00+41 = 0x42 and 0x42+0xBE = 0x100, so the
                // remainder is 0. The state moves to NewLine before this test, so a failing line
                // leaves the reader expecting a line ending.
                if ((this.checksum % 256) != 0)
                {
                    // == 256 would work but the spec states it must stop at % 256
                    throw new FileFormatException(Resources.IntelHexInvalidChecksumMessage);
                }

                if (this.lineType == RecordType.EOF)
                {
                    // Moving to the end of the stream makes every read loop stop, so nothing after
                    // the EOF record is read, not even its line ending.
                    this.stream.Position = this.stream.Length;
                    this.eofFound = true;
                }
            }
        }

        private void ProcessNewLine(char value)
        {
            if (value != '\r' && value != '\n')
                throw new FileFormatException(Resources.NotIntelHexFormatMessage);

            // A record ends with "\n" or "\r\n", whatever the host's newline: with "\r\n", the
            // '\r' waits in the buffer and the '\n' completes it. Any other character throws.
            if (value == '\n')
                this.NextState(LineState.Start);
        }

        // Changes the current state, and clears all data necessary for continuting to the next state.
        private void NextState(LineState state)
        {
            this.buffer.Remove(0, this.buffer.Length);      // clear contents
            this.awaiting = state;                          // set new state
        }

        // converts a hexadecimal-formatted string into an int
        private int ParseHexInt32(StringBuilder value)
        {
            return int.Parse(value.ToString(), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
        }

        // converts a hexadecimal-formatted string into a long
        private long ParseHexInt64(StringBuilder value)
        {
            return long.Parse(value.ToString(), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
