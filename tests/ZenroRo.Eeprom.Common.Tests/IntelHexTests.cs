/*
 * Tests the Intel HEX reader and writer. A written file must read back byte for byte. Address
 * records are skipped, both line endings are accepted, and records with a bad checksum, a non-hex
 * digit, no start code, or a missing End-of-File record throw FileFormatException. The helper
 * turns record lines into an ASCII stream ending in a newline.
 */
using System;
using System.IO;
using System.Text;
using Xunit;
using ZenroRo.Eeprom.Common;

namespace ZenroRo.Eeprom.Common.Tests
{
    public class IntelHexTests
    {
        private static MemoryStream Hex(params string[] lines)
        {
            return new MemoryStream(Encoding.ASCII.GetBytes(string.Join(Environment.NewLine, lines) + Environment.NewLine));
        }

        [Fact]
        public void WrittenFileReadsBackTheSameBytes()
        {
            byte[] data = new byte[40];
            for (int i = 0; i < data.Length; i++)
                data[i] = (byte)(i * 7 + 3);
            // GetTempFileName creates an empty file, which the writer fills. The finally block
            // removes it even when an assertion fails.
            string file = Path.GetTempFileName();
            try
            {
                // The writer is disposed before the file is read, so all records are on disk.
                using (IntelHexWriter writer = new IntelHexWriter(file))
                    writer.Write(data);
                string[] lines = File.ReadAllLines(file);
                // The 40 bytes fill three data records, and the fourth line must be the
                // End-of-File record.
                Assert.Equal(4, lines.Length);
                Assert.Equal(":00000001FF", lines[3]);
                Assert.Equal(data, IntelHexReader.ReadFile(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AddressRecordsAreAcceptedAndSkipped()
        {
            // A segment (02) and a linear (04) address record with nonzero values carry no data.
            MemoryStream stream = Hex(":020000021200EA", ":0200000400FFFB", ":0300000041424337", ":00000001FF");
            // Only the data record's three bytes come back. Its checksum: 03+41+42+43 = C9, and
            // 100−C9 = 37.
            Assert.Equal(new byte[] { 0x41, 0x42, 0x43 }, IntelHexReader.ReadStream(stream));
        }

        [Theory]
        [InlineData("\r\n")]
        [InlineData("\n")]
        public void RecordsEndingInCrLfOrLfAreRead(string newLine)
        {
            MemoryStream stream = new MemoryStream(Encoding.ASCII.GetBytes(":0300000041424337" + newLine + ":00000001FF" + newLine));
            Assert.Equal(new byte[] { 0x41, 0x42, 0x43 }, IntelHexReader.ReadStream(stream));
        }

        [Theory]
        [InlineData(":0300000041424338")]   // checksum off by one
        [InlineData(":03000000414243+7")]   // not a hex digit
        [InlineData("0300000041424337")]   // no start code
        public void MalformedRecordIsRejected(string badLine)
        {
            // A valid record (01+41 = 42, checksum 100−42 = BE) comes before the bad line, so the
            // error must come from the bad record itself.
            MemoryStream stream = Hex(":0100000041BE", badLine, ":00000001FF");
            Assert.Throws<FileFormatException>(() => IntelHexReader.ReadStream(stream));
        }

        [Fact]
        public void FileWithoutEofRecordIsRejected()
        {
            // Valid data with no closing record must still be rejected, and the message must name
            // the missing End-of-File record.
            MemoryStream stream = Hex(":0100000041BE");
            FileFormatException ex = Assert.Throws<FileFormatException>(() => IntelHexReader.ReadStream(stream));
            Assert.Contains("End-of-File", ex.Message);
        }
    }
}
