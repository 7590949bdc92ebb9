using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using GarteTo.Framework.Drawing;

namespace GarteTo.Writers.Pdf.Utilities
{
	/// <summary>
	/// Reads a TrueType font file and writes the subset of it that a PDF document embeds. The file
	/// of a font is the one fontconfig (fc-match) chooses for its family and style, the same one
	/// GDI+ draws with under Mono. Glyphs of the subset are renumbered: glyph 0 stays .notdef and
	/// glyph i + 1 is the glyph of the i-th character in use.
	/// </summary>
	internal class FontFile
	{
		#region Fields

		private const int ArgsAreWords = 0x0001;
		private const int HaveScale = 0x0008;
		private const int MoreComponents = 0x0020;
		private const int HaveXYScale = 0x0040;
		private const int HaveTwoByTwo = 0x0080;

		// tables of the font file: tag -> { offset, length }
		private Hashtable tables = new Hashtable();
		private ExtendedStreamReader reader;
		private int unitsPerEm;
		private int numGlyphs;
		private int numberOfHMetrics;
		private bool longLoca;
		private byte[] cmap;
		private int cmapOffset;
		private int cmapFormat;

		// fonts of the custom folders: "family|bold|italic" in lower case -> { file, index }
		private static Hashtable customFonts = new Hashtable();

		#endregion

		private FontFile(Stream stream, int index)
		{
			reader = new ExtendedStreamReader(stream);
			long start = 0;
			if (reader.ReadString(4) == "ttcf")
			{
				// A font collection lists the offsets of its fonts after its own header.
				reader.Skip(4);
				int count = reader.ReadInt();
				if (index >= count)
				{
					index = 0;
				}
				reader.Skip(index * 4);
				start = reader.ReadInt();
			}
			reader.Position = start + 4;
			int numTables = reader.ReadUInt16();
			reader.Skip(6);
			for (int i = 0; i < numTables; i++)
			{
				string tag = reader.ReadString(4);
				reader.Skip(4);
				int offset = reader.ReadInt();
				int length = reader.ReadInt();
				tables[tag] = new int[] {offset, length};
			}
			if (!tables.ContainsKey("glyf"))
			{
				throw new ApplicationException("Font has no TrueType outlines");
			}

			BufferManipulator head = new BufferManipulator(ReadTable("head"));
			head.Position = 18;
			unitsPerEm = head.ReadUnsignedShort();
			head.Position = 50;
			longLoca = head.ReadShort() == 1;

			BufferManipulator maxp = new BufferManipulator(ReadTable("maxp"));
			maxp.Position = 4;
			numGlyphs = maxp.ReadUnsignedShort();

			BufferManipulator hhea = new BufferManipulator(ReadTable("hhea"));
			hhea.Position = 34;
			numberOfHMetrics = hhea.ReadUnsignedShort();

			FindCharacterMap();
		}

		#region Methods

		/// <summary>
		/// Gives each character the glyph index it gets in the subset written by WriteFont for
		/// the same string.
		/// </summary>
		internal static Hashtable GetCharIndexes(string useChars)
		{
			Hashtable indexes = new Hashtable();
			for (int i = 0; i < useChars.Length; i++)
			{
				indexes[useChars[i]] = i + 1;
			}
			return indexes;
		}

		/// <summary>
		/// Writes the subset of the font holding the glyphs of the characters in use. Characters
		/// of the private use area get their glyphs only when embedPrivateCharacters is set.
		/// </summary>
		internal static void WriteFont(FontDescriptor font, string useChars, Stream output, bool embedPrivateCharacters, Hashtable parameters)
		{
			int index;
			using (FileStream stream = Open(font, out index))
			{
				FontFile file = new FontFile(stream, index);
				ArrayList glyphs = new ArrayList();
				glyphs.Add(0);
				foreach (char c in useChars)
				{
					bool privateChar = c >= '\uE000' && c <= '\uF8FF';
					glyphs.Add(privateChar && !embedPrivateCharacters ? 0 : file.GetGlyph(c));
				}
				file.WriteSubset(glyphs, output);
			}
		}

		/// <summary>
		/// Returns the advance widths of the characters in thousandths of an em.
		/// </summary>
		internal static object[] GetWidths(string chars, FontDescriptor font)
		{
			int index;
			using (FileStream stream = Open(font, out index))
			{
				FontFile file = new FontFile(stream, index);
				byte[] hmtx = file.ReadTable("hmtx");
				object[] widths = new object[chars.Length];
				for (int i = 0; i < chars.Length; i++)
				{
					widths[i] = (int)Math.Round(file.GetAdvance(hmtx, file.GetGlyph(chars[i])) * 1000.0 / file.unitsPerEm);
				}
				return widths;
			}
		}

		/// <summary>
		/// Records the TrueType fonts of the folder, and of its subfolders when asked, by the
		/// family and style their name tables give.
		/// </summary>
		internal static void AddFolder(string path, bool includeSubfolders)
		{
			foreach (string fileName in Directory.GetFiles(path, "*.*", includeSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
			{
				string extension = Path.GetExtension(fileName).ToLowerInvariant();
				if (extension != ".ttf" && extension != ".ttc" && extension != ".otf")
				{
					continue;
				}
				using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
				{
					ExtendedStreamReader reader = new ExtendedStreamReader(stream);
					int count = 1;
					if (reader.ReadString(4) == "ttcf")
					{
						reader.Skip(4);
						count = reader.ReadInt();
					}
					for (int index = 0; index < count; index++)
					{
						stream.Position = 0;
						FontFile file;
						try
						{
							file = new FontFile(stream, index);
						}
						catch (ApplicationException)
						{
							// An OpenType font of PostScript outlines cannot be embedded here.
							continue;
						}
						string style = file.ReadName(2).ToLowerInvariant();
						lock (customFonts)
						{
							customFonts[FontKey(file.ReadName(1), style.Contains("bold"), style.Contains("italic") || style.Contains("oblique"))] = new object[] {fileName, index};
						}
					}
				}
			}
		}

		private static string FontKey(string family, bool bold, bool italic)
		{
			return (family + "|" + bold + "|" + italic).ToLowerInvariant();
		}

		/// <summary>
		/// Returns the name of the font's name table with the id (1 family, 2 style), from the
		/// Windows Unicode record or the Macintosh one.
		/// </summary>
		private string ReadName(int nameId)
		{
			BufferManipulator name = new BufferManipulator(ReadTable("name"));
			name.Position = 2;
			int count = name.ReadUnsignedShort();
			int strings = name.ReadUnsignedShort();
			string result = string.Empty;
			for (int i = 0; i < count; i++)
			{
				name.Position = 6 + i * 12;
				int platform = name.ReadUnsignedShort();
				name.Skip(4);
				int id = name.ReadUnsignedShort();
				int length = name.ReadUnsignedShort();
				int offset = name.ReadUnsignedShort();
				if (id == nameId && (platform == 3 || (platform == 1 && result.Length == 0)))
				{
					name.Position = strings + offset;
					result = platform == 3 ? name.ReadUnicodeString(length) : name.ReadString(length);
					if (platform == 3)
					{
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Opens the file of the family and style from the custom folders, else the TrueType file
		/// fontconfig matches for them; index is the number of the font inside a collection.
		/// </summary>
		private static FileStream Open(FontDescriptor font, out int index)
		{
			object[] custom;
			lock (customFonts)
			{
				custom = (object[])customFonts[FontKey(font.FamilyName, font.Bold == FontStyleMode.On, font.Italic == FontStyleMode.On)];
			}
			if (custom != null)
			{
				index = (int)custom[1];
				return new FileStream((string)custom[0], FileMode.Open, FileAccess.Read);
			}
			string pattern = font.FamilyName + ":fontformat=TrueType";
			if (font.Bold == FontStyleMode.On)
			{
				pattern += ":weight=bold";
			}
			if (font.Italic == FontStyleMode.On)
			{
				pattern += ":slant=italic";
			}
			ProcessStartInfo info = new ProcessStartInfo("fc-match", "-f \"%{file}\\n%{index}\" \"" + pattern.Replace("\"", "") + "\"");
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			string[] result;
			using (Process process = Process.Start(info))
			{
				result = process.StandardOutput.ReadToEnd().Split('\n');
				process.WaitForExit();
			}
			index = result.Length > 1 && result[1].Length > 0 ? int.Parse(result[1]) : 0;
			return new FileStream(result[0], FileMode.Open, FileAccess.Read);
		}

		private byte[] ReadTable(string tag)
		{
			int[] entry = (int[])tables[tag];
			if (entry == null)
			{
				return null;
			}
			reader.Position = entry[0];
			return reader.Read(entry[1]);
		}

		/// <summary>
		/// Picks the Unicode subtable of the cmap table: format 4 for the basic plane, or
		/// format 12.
		/// </summary>
		private void FindCharacterMap()
		{
			cmap = ReadTable("cmap");
			BufferManipulator buffer = new BufferManipulator(cmap);
			buffer.Position = 2;
			int count = buffer.ReadUnsignedShort();
			for (int i = 0; i < count; i++)
			{
				int platform = buffer.ReadUnsignedShort();
				int encoding = buffer.ReadUnsignedShort();
				int offset = buffer.ReadInt();
				if (platform == 0 || (platform == 3 && (encoding == 1 || encoding == 10)))
				{
					int position = buffer.Position;
					buffer.Position = offset;
					int format = buffer.ReadUnsignedShort();
					buffer.Position = position;
					if ((format == 4 && cmapFormat != 4) || (format == 12 && cmapFormat == 0))
					{
						cmapFormat = format;
						cmapOffset = offset;
					}
				}
			}
		}

		/// <summary>
		/// Returns the glyph of the character in the font file, or 0 when it has none.
		/// </summary>
		private int GetGlyph(char c)
		{
			BufferManipulator buffer = new BufferManipulator(cmap);
			if (cmapFormat == 4)
			{
				buffer.Position = cmapOffset + 6;
				int segCount = buffer.ReadUnsignedShort() / 2;
				int endCodes = cmapOffset + 14;
				int startCodes = endCodes + segCount * 2 + 2;
				int deltas = startCodes + segCount * 2;
				int rangeOffsets = deltas + segCount * 2;
				for (int i = 0; i < segCount; i++)
				{
					buffer.Position = endCodes + i * 2;
					if (c > buffer.ReadUnsignedShort())
					{
						continue;
					}
					buffer.Position = startCodes + i * 2;
					int start = buffer.ReadUnsignedShort();
					if (c < start)
					{
						return 0;
					}
					buffer.Position = deltas + i * 2;
					int delta = buffer.ReadUnsignedShort();
					buffer.Position = rangeOffsets + i * 2;
					int rangeOffset = buffer.ReadUnsignedShort();
					if (rangeOffset == 0)
					{
						return (c + delta) & 0xFFFF;
					}
					// The range offset counts from its own place in the array to the glyph id.
					buffer.Position = rangeOffsets + i * 2 + rangeOffset + (c - start) * 2;
					int glyph = buffer.ReadUnsignedShort();
					return glyph == 0 ? 0 : (glyph + delta) & 0xFFFF;
				}
			}
			else if (cmapFormat == 12)
			{
				buffer.Position = cmapOffset + 12;
				int groups = buffer.ReadInt();
				for (int i = 0; i < groups; i++)
				{
					int start = buffer.ReadInt();
					int end = buffer.ReadInt();
					int glyph = buffer.ReadInt();
					if (c >= start && c <= end)
					{
						return glyph + c - start;
					}
				}
			}
			return 0;
		}

		private int GetAdvance(byte[] hmtx, int glyph)
		{
			BufferManipulator buffer = new BufferManipulator(hmtx);
			// Glyphs past the last long metric share its advance width.
			buffer.Position = Math.Min(glyph, numberOfHMetrics - 1) * 4;
			return buffer.ReadUnsignedShort();
		}

		private int GetLeftSideBearing(byte[] hmtx, int glyph)
		{
			BufferManipulator buffer = new BufferManipulator(hmtx);
			buffer.Position = glyph < numberOfHMetrics ? glyph * 4 + 2 : numberOfHMetrics * 4 + (glyph - numberOfHMetrics) * 2;
			return buffer.ReadShort();
		}

		/// <summary>
		/// Writes a font of the given glyphs, in that order, adding the glyphs that composite
		/// glyphs are built of at the end.
		/// </summary>
		private void WriteSubset(ArrayList glyphs, Stream output)
		{
			byte[] loca = ReadTable("loca");
			byte[] glyf = ReadTable("glyf");
			byte[] hmtx = ReadTable("hmtx");
			BufferManipulator locaBuffer = new BufferManipulator(loca);

			// old glyph index -> new glyph index
			Hashtable newIndexes = new Hashtable();
			for (int i = 0; i < glyphs.Count; i++)
			{
				if (!newIndexes.ContainsKey(glyphs[i]))
				{
					newIndexes[glyphs[i]] = i;
				}
			}

			MemoryStream glyphData = new MemoryStream();
			ArrayList offsets = new ArrayList();
			for (int i = 0; i < glyphs.Count; i++)
			{
				int glyph = (int)glyphs[i];
				offsets.Add((int)glyphData.Length);
				if (glyph >= numGlyphs)
				{
					continue;
				}
				int start = GetLocation(locaBuffer, glyph);
				int length = GetLocation(locaBuffer, glyph + 1) - start;
				if (length <= 0)
				{
					continue;
				}
				byte[] data = new byte[length];
				Array.Copy(glyf, start, data, 0, length);
				BufferManipulator buffer = new BufferManipulator(data);
				if (buffer.ReadShort() < 0)
				{
					// A composite glyph: each component names a glyph that the subset must hold
					// too, under its new index.
					buffer.Position = 10;
					int flags;
					do
					{
						flags = buffer.ReadUnsignedShort();
						int component = buffer.ReadUnsignedShort();
						if (!newIndexes.ContainsKey(component))
						{
							newIndexes[component] = glyphs.Count;
							glyphs.Add(component);
						}
						buffer.Position -= 2;
						buffer.WriteUInt16((int)newIndexes[component]);
						buffer.Skip((flags & ArgsAreWords) != 0 ? 4 : 2);
						if ((flags & HaveScale) != 0)
						{
							buffer.Skip(2);
						}
						else if ((flags & HaveXYScale) != 0)
						{
							buffer.Skip(4);
						}
						else if ((flags & HaveTwoByTwo) != 0)
						{
							buffer.Skip(8);
						}
					}
					while ((flags & MoreComponents) != 0);
				}
				glyphData.Write(data, 0, length);
				// Every glyph starts on a four-byte boundary.
				glyphData.Write(new byte[3], 0, (4 - length % 4) % 4);
			}
			offsets.Add((int)glyphData.Length);
			int count = glyphs.Count;

			Hashtable newTables = new Hashtable();
			MemoryStream table = new MemoryStream();
			ExtendedStreamWriter writer = new ExtendedStreamWriter(table);
			foreach (int offset in offsets)
			{
				writer.Write(offset);
			}
			newTables["loca"] = table.ToArray();
			newTables["glyf"] = glyphData.ToArray();

			table = new MemoryStream();
			writer = new ExtendedStreamWriter(table);
			foreach (int glyph in glyphs)
			{
				int source = glyph < numGlyphs ? glyph : 0;
				writer.Write((ushort)GetAdvance(hmtx, source));
				writer.Write((short)GetLeftSideBearing(hmtx, source));
			}
			newTables["hmtx"] = table.ToArray();

			byte[] head = ReadTable("head");
			BufferManipulator headBuffer = new BufferManipulator(head);
			headBuffer.Position = 8;
			headBuffer.WriteUInt16(0);
			headBuffer.WriteUInt16(0);
			headBuffer.Position = 50;
			headBuffer.WriteUInt16(1);
			newTables["head"] = head;

			byte[] hhea = ReadTable("hhea");
			BufferManipulator hheaBuffer = new BufferManipulator(hhea);
			hheaBuffer.Position = 34;
			hheaBuffer.WriteUInt16(count);
			newTables["hhea"] = hhea;

			byte[] maxp = ReadTable("maxp");
			BufferManipulator maxpBuffer = new BufferManipulator(maxp);
			maxpBuffer.Position = 4;
			maxpBuffer.WriteUInt16(count);
			newTables["maxp"] = maxp;

			foreach (string tag in new string[] {"cvt ", "fpgm", "prep"})
			{
				if (tables.ContainsKey(tag))
				{
					newTables[tag] = ReadTable(tag);
				}
			}

			WriteTables(newTables, output);
		}

		private int GetLocation(BufferManipulator loca, int glyph)
		{
			if (longLoca)
			{
				loca.Position = glyph * 4;
				return loca.ReadInt();
			}
			loca.Position = glyph * 2;
			return loca.ReadUnsignedShort() * 2;
		}

		/// <summary>
		/// Writes the table directory, sorted by tag, and the tables, then sets the checksum
		/// adjustment of the head table.
		/// </summary>
		private static void WriteTables(Hashtable newTables, Stream output)
		{
			string[] tags = new string[newTables.Count];
			newTables.Keys.CopyTo(tags, 0);
			Array.Sort(tags, StringComparer.Ordinal);

			MemoryStream font = new MemoryStream();
			ExtendedStreamWriter writer = new ExtendedStreamWriter(font);
			int entrySelector = (int)Math.Floor(Math.Log(tags.Length, 2));
			int searchRange = (1 << entrySelector) * 16;
			writer.Write(0x00010000);
			writer.Write((ushort)tags.Length);
			writer.Write((ushort)searchRange);
			writer.Write((ushort)entrySelector);
			writer.Write((ushort)(tags.Length * 16 - searchRange));

			int offset = 12 + tags.Length * 16;
			int headOffset = 0;
			foreach (string tag in tags)
			{
				byte[] data = (byte[])newTables[tag];
				writer.Write(tag);
				writer.Write(CheckSum(data));
				writer.Write(offset);
				writer.Write(data.Length);
				if (tag == "head")
				{
					headOffset = offset;
				}
				offset += (data.Length + 3) & ~3;
			}
			foreach (string tag in tags)
			{
				byte[] data = (byte[])newTables[tag];
				writer.Write(data);
				writer.Fill((4 - data.Length % 4) % 4);
			}

			byte[] result = font.ToArray();
			uint adjustment = unchecked(0xB1B0AFBA - CheckSum(result));
			BufferManipulator buffer = new BufferManipulator(result);
			buffer.Position = headOffset + 8;
			buffer.WriteUInt16((int)(adjustment >> 16));
			buffer.WriteUInt16((int)(adjustment & 0xFFFF));
			output.Write(result, 0, result.Length);
		}

		private static uint CheckSum(byte[] data)
		{
			uint sum = 0;
			for (int i = 0; i < data.Length; i++)
			{
				sum = unchecked(sum + (uint)(data[i] << (8 * (3 - i % 4))));
			}
			return sum;
		}

		#endregion
	}
}
