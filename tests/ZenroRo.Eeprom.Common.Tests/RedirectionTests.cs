using System;
using System.IO;
using System.Text;
using Xunit;
using ZenroRo.Eeprom.Common.Redirection;

namespace ZenroRo.Eeprom.Common.Tests
{
    public class RedirectionTests
    {
        [Fact]
        public void WrittenTableReadsBackTheSameBytes()
        {
            byte[] table = new byte[256];
            // One entry per byte value, reversed so that no entry equals its index.
            for (int i = 0; i < table.Length; i++)
                table[i] = (byte)(255 - i);
            MemoryStream stream = new MemoryStream();
            using (BinaryRedirectionWriter writer = new BinaryRedirectionWriter(stream, false))
                writer.WriteValues(table);
            // Setting Position on a closed MemoryStream throws, so this holds only if the writer
            // built with false leaves the stream open.
            stream.Position = 0;
            using (BinaryRedirectionReader reader = new BinaryRedirectionReader(stream, true))
                Assert.Equal(table, reader.ReadToEnd());
        }

        [Fact]
        public void BadLineIsRejectedWithItsLineNumber()
        {
            MemoryStream stream = new MemoryStream(Encoding.ASCII.GetBytes("1=>2\n2=>3\n3=>300\n"));
            using (BinaryRedirectionReader reader = new BinaryRedirectionReader(stream, true))
            {
                InvalidRedirectionException ex = Assert.Throws<InvalidRedirectionException>(() => reader.ReadToEnd());
                Assert.Equal(3, ex.LineNumber);
            }
        }

        [Fact]
        public void TableIsFoundByATitleWithAFolderPart()
        {
            // A unique folder name keeps concurrent runs apart.
            string folder = Path.Combine(Path.GetTempPath(), "eep_dir_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            byte[] table = new byte[256];
            table[3] = 7;
            using (BinaryRedirectionWriter writer = new BinaryRedirectionWriter(Path.Combine(folder, Path.Combine("sub", "map.brt"))))
                writer.WriteValues(table);
            // RedirectionManager is a shared singleton; its directory is restored in finally so
            // other tests see it unchanged.
            string saved = RedirectionManager.Instance.Directory;
            try
            {
                RedirectionManager.Instance.Directory = folder;
                // The table is written as sub/map.brt and looked up by the title without its
                // extension, keeping the folder part.
                Assert.Equal(table, RedirectionManager.Instance.GetTable(Path.Combine("sub", "map")));
            }
            finally
            {
                RedirectionManager.Instance.Directory = saved;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void JobTableFallsBackToTheOldFormat()
        {
            string file = Path.Combine(Path.GetTempPath(), "eep_old_" + Guid.NewGuid().ToString("N") + ".brt");
            // A quoted header line, then one line per entry whose second field is the index and
            // fourth the value: 5 → 9, 6 → 10.
            File.WriteAllText(file, "\"CE DATA FILE\"\n\"A\",5,\"B\",9\n\"A\",6,\"B\",10\n");
            try
            {
                RedirectionManager.Instance.LoadJobTable(file);
                // The table is looked up by the same full path given to LoadJobTable.
                byte[] table = RedirectionManager.Instance.GetTable(file);
                Assert.Equal(9, table[5]);
                Assert.Equal(10, table[6]);
                // Indexes not listed in the file stay 0.
                Assert.Equal(0, table[7]);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
