using System;
using System.IO;
using System.Text;

namespace GarteTo.Writers.Excel
{
    /// <summary>
    /// Writes one stream into an OLE2 compound document (version 3, 512-byte sectors): header,
    /// the stream's sectors (or, under 4096 bytes, the mini stream and its mini FAT), the
    /// directory, the FAT and, past 109 FAT sectors, the DIFAT sectors.
    /// </summary>
    internal class CompoundDocument
    {
        private const int                       SectorSize = 512;
        private const int                       MiniSectorSize = 64;
        private const int                       MiniStreamCutoff = 4096;
        private const uint                      FreeSector = 0xFFFFFFFF;
        private const uint                      EndOfChain = 0xFFFFFFFE;
        private const uint                      FatSector = 0xFFFFFFFD;
        private const uint                      DifatSector = 0xFFFFFFFC;
        private const uint                      NoStream = 0xFFFFFFFF;

        /// <summary>
        /// Writes a compound document holding the data as the stream named streamName.
        /// </summary>
        public static void Write(Stream output, string streamName, byte[] data)
        {
            // Exactly 4096 bytes already goes in regular sectors.
            bool mini = data.Length < MiniStreamCutoff;
            int dataSectors = mini ? 0 : Count(data.Length, SectorSize);
            int miniSectors = mini ? Count(data.Length, MiniSectorSize) : 0;
            int miniStreamSectors = Count(miniSectors * MiniSectorSize, SectorSize);
            int miniFatSectors = Count(miniSectors * 4, SectorSize);
            // One sector holds the four 128-byte directory entries written below.
            int directorySectors = 1;

            int fatSectors = 0;
            int difatSectors = 0;
            // The FAT has to list its own sectors and the DIFAT sectors, so it is resized until
            // stable: 300 data sectors and the directory need 3 FAT sectors, and 304 sectors still
            // need 3.
            while (true)
            {
                int total = dataSectors + miniStreamSectors + miniFatSectors + directorySectors + fatSectors + difatSectors;
                int needFat = Count(total, SectorSize / 4);
                // The header lists the first 109 FAT sectors; each DIFAT sector lists 127 more
                // plus the next DIFAT sector.
                int needDifat = needFat > 109 ? Count(needFat - 109, SectorSize / 4 - 1) : 0;
                if (needFat == fatSectors && needDifat == difatSectors)
                    break;
                fatSectors = needFat;
                difatSectors = needDifat;
            }

            // Sectors follow in this order, the same order they are written below.
            int miniStreamStart = dataSectors;
            int miniFatStart = miniStreamStart + miniStreamSectors;
            int directoryStart = miniFatStart + miniFatSectors;
            int fatStart = directoryStart + directorySectors;
            int difatStart = fatStart + fatSectors;

            uint[] fat = new uint[fatSectors * SectorSize / 4];
            for (int i = 0; i < fat.Length; i++)
                fat[i] = FreeSector;
            // A count of 0 leaves the table untouched.
            Chain(fat, 0, dataSectors);
            Chain(fat, miniStreamStart, miniStreamSectors);
            Chain(fat, miniFatStart, miniFatSectors);
            Chain(fat, directoryStart, directorySectors);
            for (int i = 0; i < fatSectors; i++)
                fat[fatStart + i] = FatSector;
            for (int i = 0; i < difatSectors; i++)
                fat[difatStart + i] = DifatSector;

            BinaryWriter writer = new BinaryWriter(output);

            // Header
            writer.Write(new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 });
            writer.Write(new byte[16]);
            writer.Write((UInt16)0x003E);
            writer.Write((UInt16)0x0003);
            writer.Write((UInt16)0xFFFE);
            // Sector shifts: 2^9 = 512-byte sectors, 2^6 = 64-byte mini sectors.
            writer.Write((UInt16)9);
            writer.Write((UInt16)6);
            writer.Write(new byte[6]);
            writer.Write((UInt32)0);
            writer.Write((UInt32)fatSectors);
            writer.Write((UInt32)directoryStart);
            writer.Write((UInt32)0);
            writer.Write((UInt32)MiniStreamCutoff);
            writer.Write(miniFatSectors > 0 ? (UInt32)miniFatStart : EndOfChain);
            writer.Write((UInt32)miniFatSectors);
            writer.Write(difatSectors > 0 ? (UInt32)difatStart : EndOfChain);
            writer.Write((UInt32)difatSectors);
            for (int i = 0; i < 109; i++)
                writer.Write(i < fatSectors ? (UInt32)(fatStart + i) : FreeSector);

            // Stream data, whole sectors, or the mini stream in whole sectors
            writer.Write(data);
            int written = data.Length;
            if (mini)
                written = Pad(writer, written, miniSectors * MiniSectorSize);
            Pad(writer, written, (dataSectors + miniStreamSectors) * SectorSize);

            // Mini FAT
            if (miniFatSectors > 0)
            {
                uint[] miniFat = new uint[miniFatSectors * SectorSize / 4];
                for (int i = 0; i < miniFat.Length; i++)
                    miniFat[i] = FreeSector;
                Chain(miniFat, 0, miniSectors);
                foreach (uint entry in miniFat)
                    writer.Write(entry);
            }

            // Directory: root entry, the stream, two empty entries
            WriteEntry(writer, "Root Entry", 5, 1, mini ? (uint)miniStreamStart : EndOfChain, mini ? miniSectors * MiniSectorSize : 0);
            // Start 0 is the first regular or first mini sector, both of which begin the file's
            // data.
            WriteEntry(writer, streamName, 2, NoStream, 0, data.Length);
            // Two empty entries fill the directory sector out to 512 bytes.
            WriteEntry(writer, "", 0, NoStream, 0, 0);
            WriteEntry(writer, "", 0, NoStream, 0, 0);

            foreach (uint entry in fat)
                writer.Write(entry);

            // DIFAT sectors: 127 FAT sector numbers, then the next DIFAT sector
            for (int i = 0; i < difatSectors; i++)
            {
                for (int j = 0; j < SectorSize / 4 - 1; j++)
                {
                    // DIFAT numbering continues after the header's 109 entries.
                    int index = 109 + i * (SectorSize / 4 - 1) + j;
                    writer.Write(index < fatSectors ? (UInt32)(fatStart + index) : FreeSector);
                }
                writer.Write(i + 1 < difatSectors ? (UInt32)(difatStart + i + 1) : EndOfChain);
            }
            writer.Flush();
        }

        private static int Count(int length, int size)
        {
            // Rounds up; a length of 0 gives 0.
            return (length + size - 1) / size;
        }

        private static void Chain(uint[] table, int start, int count)
        {
            for (int i = 0; i < count; i++)
                table[start + i] = i + 1 < count ? (uint)(start + i + 1) : EndOfChain;
        }

        private static int Pad(BinaryWriter writer, int written, int length)
        {
            if (length > written)
                writer.Write(new byte[length - written]);
            return Math.Max(written, length);
        }

        private static void WriteEntry(BinaryWriter writer, string name, int type, uint child, uint start, int size)
        {
            byte[] nameBytes = new byte[64];
            // The name and its terminating zero must fit the 64 bytes, so at most 31 characters.
            Encoding.Unicode.GetBytes(name, 0, name.Length, nameBytes, 0);
            writer.Write(nameBytes);
            // Byte length including the terminating zero: "Root Entry" gives 22; empty entries
            // give 0.
            writer.Write((UInt16)(name.Length == 0 ? 0 : 2 * (name.Length + 1)));
            writer.Write((byte)type);
            writer.Write((byte)(type == 0 ? 0 : 1));
            writer.Write(NoStream);
            writer.Write(NoStream);
            writer.Write(child);
            writer.Write(new byte[16]);
            writer.Write((UInt32)0);
            writer.Write((UInt64)0);
            writer.Write((UInt64)0);
            writer.Write(type == 0 ? 0 : start);
            writer.Write((UInt64)size);
        }
    }
}
