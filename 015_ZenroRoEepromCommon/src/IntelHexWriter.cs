using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace ZenroRo.Eeprom.Common
{
    /// <summary>
    /// This class implements a writer for Intel HEX files, in the format read by
    /// <see cref="IntelHexReader"/>.
    /// </summary>
    public class IntelHexWriter : IDisposable
    {
        /// <summary>
        /// The number of data bytes written on each data record.
        /// </summary>
        private const int BytesPerLine = 16;

        private StreamWriter writer;

        /// <summary>
        /// Creates a writer for the file path provided; an existing file is replaced.
        /// </summary>
        /// <param name="fileName">data destination path</param>
        public IntelHexWriter(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
                throw new ArgumentNullException("fileName");
            this.writer = new StreamWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None), Encoding.ASCII);
        }

        /// <summary>
        /// Writes the data as data records from address 0, followed by the End-of-File record.
        /// An Extended Linear Address record starts each 64 KB block after the first.
        /// </summary>
        /// <param name="data">the bytes to write</param>
        public void Write(byte[] data)
        {
            if (this.writer == null)
                throw new ObjectDisposedException("IntelHexWriter");
            if (data == null)
                throw new ArgumentNullException("data");

            for (int position = 0; position < data.Length; position += BytesPerLine)
            {
                if (position > 0 && (position & 0xFFFF) == 0)
                    WriteRecord(0, RecordType.LinearAddress, new byte[] { (byte)(position >> 24), (byte)(position >> 16) }, 0, 2);
                WriteRecord((ushort)position, RecordType.Data, data, position, Math.Min(BytesPerLine, data.Length - position));
            }
            WriteRecord(0, RecordType.EOF, data, 0, 0);
            this.writer.Flush();
        }

        // writes one record: ':', length, address, type, data and checksum
        private void WriteRecord(ushort address, RecordType type, byte[] data, int index, int count)
        {
            var line = new StringBuilder(11 + count * 2);
            int checksum = count + ByteSplitter.HighByte(address) + ByteSplitter.LowByte(address) + (int)type;
            line.Append(':');
            line.Append(count.ToString("X2", CultureInfo.InvariantCulture));
            line.Append(address.ToString("X4", CultureInfo.InvariantCulture));
            line.Append(((int)type).ToString("X2", CultureInfo.InvariantCulture));
            for (int i = index; i < index + count; i++)
            {
                line.Append(data[i].ToString("X2", CultureInfo.InvariantCulture));
                checksum += data[i];
            }
            line.Append(((byte)(0x100 - (checksum & 0xFF))).ToString("X2", CultureInfo.InvariantCulture));
            this.writer.WriteLine(line.ToString());
        }

        /// <summary>
        /// Closes the file.
        /// </summary>
        public void Dispose()
        {
            if (this.writer != null)
            {
                this.writer.Dispose();
                this.writer = null;
            }
            GC.SuppressFinalize(this);
        }
    }
}
