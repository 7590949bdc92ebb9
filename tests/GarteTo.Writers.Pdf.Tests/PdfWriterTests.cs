using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using GarteTo.Framework.Drawing;
using GarteTo.Writers.Pdf;
using Xunit;

namespace GarteTo.Writers.Pdf.Tests
{
	public class PdfWriterTests
	{
		// Fonts come from fontconfig: fonts-dejavu-core provides this family.
		private static readonly FontDescriptor Font = new FontDescriptor("DejaVu Sans", 12);

		/// <summary>
		/// Compressed and plain output must decode to the same text; Pdf.Stream inflates when
		/// needed.
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void WritesTwoPagesWithTextAndLine(bool compress)
		{
			PdfWriter writer = new PdfWriter("Test");
			writer.Compress = compress;
			writer.NewPage(new SizeF(300, 200));
			writer.SetLineStyle(new BorderLine(LineStyle.Solid, Color.Red, 2));
			writer.DrawLine(new PointF(10, 10), new PointF(290, 10));
			// The parentheses must be escaped inside the Tj string, and é needs a mapping beyond
			// ASCII.
			writer.OutText("Hello (é)", new VectorRectangle(10, 100, 280, 50), new VectorRectangle(0, 0, 280, 50), Font, Color.Black, 0);
			writer.NewPage(new SizeF(300, 200));
			writer.OutText("World", new VectorRectangle(10, 100, 280, 50), new VectorRectangle(0, 0, 280, 50), Font, Color.Black, 0);
			Pdf pdf = Pdf.Save(writer);

			Assert.Contains("/Count 2", pdf.Find("/Type /Pages"));
			// The trailing newline keeps "/Type /Pages" out of the match.
			List<int> pages = pdf.FindAll("/Type /Page\n");
			Assert.Equal(2, pages.Count);
			string first = pdf.Content(pages[0]);
			Assert.Contains("10 10 m 290 10 l S", first);
			Assert.Equal("Hello (é)", pdf.DecodeText(first));
			Assert.Equal("World", pdf.DecodeText(pdf.Content(pages[1])));
		}

		[Fact]
		public void EmbedsWorkingTrueTypeSubset()
		{
			PdfWriter writer = new PdfWriter("Test");
			writer.NewPage(new SizeF(300, 200));
			// é is a composite glyph in DejaVu Sans: its parts must come along, renumbered.
			writer.OutText("Aé", new VectorRectangle(0, 0, 300, 200), new VectorRectangle(0, 0, 300, 200), Font, Color.Black, 0);
			Pdf pdf = Pdf.Save(writer);

			// TrueType table directory: table count at offset 4, then 16-byte records from offset
			// 12 with the table's offset at +8.
			byte[] font = pdf.Stream(int.Parse(Regex.Match(pdf.Find("/FontFile2"), @"/FontFile2 (\d+) 0 R").Groups[1].Value));
			Dictionary<string, int> tables = new Dictionary<string, int>();
			for (int i = 0; i < ReadUInt16(font, 4); i++)
			{
				tables[Encoding.ASCII.GetString(font, 12 + i * 16, 4)] = (int)ReadUInt32(font, 12 + i * 16 + 8);
			}
			// Glyph 0, A, é and at least one part of é give more than 3 glyphs.
			int numGlyphs = ReadUInt16(font, tables["maxp"] + 4);
			Assert.True(numGlyphs > 3);
			// loca is read with 4-byte entries. Each glyph from 1 on must have data, so the subset
			// has no empty slots.
			uint glyf = (uint)tables["glyf"], loca = (uint)tables["loca"];
			for (int g = 1; g < numGlyphs; g++)
			{
				uint start = ReadUInt32(font, (int)loca + g * 4);
				Assert.True(ReadUInt32(font, (int)loca + g * 4 + 4) > start, "glyph " + g + " is empty");
				// A negative contour count marks a composite; its first part's index sits at +12
				// and must fall inside the subset.
				if ((short)ReadUInt16(font, (int)(glyf + start)) < 0)
				{
					Assert.True(ReadUInt16(font, (int)(glyf + start + 12)) < numGlyphs);
				}
			}
			// The composite é and the parts it names.
			Assert.True((short)ReadUInt16(font, (int)(glyf + ReadUInt32(font, (int)loca + 8))) < 0);
		}

		[Fact]
		public void KeepsGlyphIndexBytesAbove127()
		{
			StringBuilder text = new StringBuilder();
			// 145 Cyrillic characters push glyph indices past 127, so string bytes of 0x80 and
			// above must survive.
			for (char c = '\u0410'; c <= '\u04A0'; c++)
			{
				text.Append(c);
			}
			PdfWriter writer = new PdfWriter("Test");
			writer.NewPage(new SizeF(300, 200));
			writer.OutText(text.ToString(), new VectorRectangle(0, 0, 300, 200), new VectorRectangle(0, 0, 300, 200), Font, Color.Black, 0);
			Pdf pdf = Pdf.Save(writer);

			Assert.Equal(text.ToString(), pdf.DecodeText(pdf.Content(pdf.FindAll("/Type /Page\n")[0])));
		}

		[Fact]
		public void NamesCharactersOfFontsNotEmbedded()
		{
			PdfWriter writer = new PdfWriter("Test");
			writer.EmbeddedFonts = false;
			writer.NewPage(new SizeF(300, 200));
			writer.OutText("Hi!", new VectorRectangle(0, 0, 300, 200), new VectorRectangle(0, 0, 300, 200), Font, Color.Black, 0);
			Pdf pdf = Pdf.Save(writer);

			string font = pdf.Object(pdf.FindAll("/Subtype /TrueType")[0]);
			// Without embedding, codes 0, 1, 2 are given in order of first use. The Differences
			// and Widths follow that order, and H is wider than i.
			Assert.Contains("/Differences\n[0  /H  /i  /exclam ]", font);
			Match widths = Regex.Match(font, @"/Widths \n\[(\d+) (\d+) (\d+) \]");
			Assert.True(widths.Success);
			Assert.True(int.Parse(widths.Groups[1].Value) > int.Parse(widths.Groups[2].Value));
			Assert.Contains("<000102> Tj", pdf.Content(pdf.FindAll("/Type /Page\n")[0]));
		}

		[Fact]
		public void PlacesImagesAsJpegObjects()
		{
			PdfWriter writer = new PdfWriter("Test");
			writer.NewPage(new SizeF(300, 200));
			using (Bitmap image = new Bitmap(40, 20))
			{
				image.SetResolution(96, 96);
				writer.DrawImage(image, new PointF(10, 20), new SizeF(80, 40));
				Pdf pdf = Pdf.Save(writer);

				int num = pdf.FindAll("/Subtype /Image")[0];
				Assert.Contains("/Width 40", pdf.Object(num));
				// A JPEG stream starts with the 0xFF of its start-of-image marker.
				Assert.Equal(0xFF, pdf.Stream(num)[0]);
				Assert.Contains("/XObject << /I" + num + " " + num + " 0 R", pdf.Object(pdf.FindAll("/Type /Page\n")[0]));
				// The matrix scales the unit image to 80 × 40 and moves it to 10,20.
				Assert.Contains("80 0 0 40 10 20 cm /I" + num + " Do", pdf.Content(pdf.FindAll("/Type /Page\n")[0]));
			}
		}

		private static int ReadUInt16(byte[] data, int offset)
		{
			// TrueType data is big-endian.
			return (data[offset] << 8) | data[offset + 1];
		}

		private static uint ReadUInt32(byte[] data, int offset)
		{
			return (uint)((data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3]);
		}

		/// <summary>
		/// The objects of a saved PDF file, found through its cross-reference table.
		/// </summary>
		private class Pdf
		{
			private readonly string text;
			private readonly Dictionary<int, int> offsets = new Dictionary<int, int>();

			private Pdf(byte[] data)
			{
				// Latin-1 maps each byte to one char, so string offsets equal byte offsets and
				// GetBytes restores binary streams.
				text = Encoding.GetEncoding("iso-8859-1").GetString(data);
				int xref = int.Parse(Regex.Match(text, @"startxref\n(\d+)").Groups[1].Value);
				Match entries = Regex.Match(text.Substring(xref), @"^xref\n0 (\d+)\n");
				Assert.True(entries.Success);
				// Entry 0 is the free-list head and is skipped. Each entry is 20 bytes, its first
				// 10 digits the object's offset.
				for (int i = 1; i < int.Parse(entries.Groups[1].Value); i++)
				{
					int offset = int.Parse(text.Substring(xref + entries.Length + i * 20, 10));
					// Every entry points at the header of its object.
					Assert.StartsWith(i + " 0 obj\n", text.Substring(offset));
					offsets[i] = offset;
				}
			}

			public static Pdf Save(PdfWriter writer)
			{
				using (MemoryStream stream = new MemoryStream())
				{
					writer.Save(stream);
					return new Pdf(stream.ToArray());
				}
			}

			public string Object(int num)
			{
				int start = offsets[num];
				return text.Substring(start, text.IndexOf("endobj", start) - start);
			}

			public string Find(string key)
			{
				return Object(FindAll(key)[0]);
			}

			public List<int> FindAll(string key)
			{
				List<int> nums = new List<int>();
				foreach (int num in offsets.Keys)
				{
					if (Object(num).Contains(key))
					{
						nums.Add(num);
					}
				}
				return nums;
			}

			/// <summary>
			/// Returns the stream data of the object, inflated when it is compressed.
			/// </summary>
			public byte[] Stream(int num)
			{
				string obj = Object(num);
				// Data starts after the 7 characters of "stream\n".
				int start = obj.IndexOf("stream\n") + 7;
				int length = int.Parse(Regex.Match(obj, @"/Length (\d+)").Groups[1].Value);
				// /Length must end the data just where endstream follows, allowing only newlines
				// between.
				Assert.StartsWith("endstream", obj.Substring(start + length).TrimStart('\n'));
				byte[] data = Encoding.GetEncoding("iso-8859-1").GetBytes(obj.Substring(start, length));
				if (!obj.Contains("/FlateDecode"))
				{
					return data;
				}
				// Skips the 2-byte zlib header, since DeflateStream reads raw deflate. Every
				// compressed stream read here must carry /Length1 equal to its inflated size.
				using (DeflateStream inflate = new DeflateStream(new MemoryStream(data, 2, data.Length - 2), CompressionMode.Decompress))
				using (MemoryStream result = new MemoryStream())
				{
					inflate.CopyTo(result);
					Assert.Equal(int.Parse(Regex.Match(obj, @"/Length1 (\d+)").Groups[1].Value), (int)result.Length);
					return result.ToArray();
				}
			}

			public string Content(int page)
			{
				int contents = int.Parse(Regex.Match(Object(page), @"/Contents (\d+) 0 R").Groups[1].Value);
				return Encoding.GetEncoding("iso-8859-1").GetString(Stream(contents));
			}

			/// <summary>
			/// Decodes the two-byte codes of the Tj strings through the ToUnicode maps.
			/// </summary>
			public string DecodeText(string content)
			{
				Dictionary<int, char> map = new Dictionary<int, char>();
				foreach (int num in FindAll("/ToUnicode"))
				{
					int cmap = int.Parse(Regex.Match(Object(num), @"/ToUnicode (\d+) 0 R").Groups[1].Value);
					string ranges = Encoding.ASCII.GetString(Stream(cmap));
					// Only single-code ranges are read: the end code is ignored and the start maps
					// to one char.
					foreach (Match m in Regex.Matches(ranges, @"<([0-9A-F]{4})><[0-9A-F]{4}><([0-9A-F]{4})>"))
					{
						map[int.Parse(m.Groups[1].Value, NumberStyles.HexNumber)] = (char)int.Parse(m.Groups[2].Value, NumberStyles.HexNumber);
					}
				}
				StringBuilder result = new StringBuilder();
				foreach (Match m in Regex.Matches(content, @"\(((?:\\.|[^\\)])*)\) Tj", RegexOptions.Singleline))
				{
					// Only the \r \n \t \b \f escapes are translated; any other escaped char
					// stands for itself, as with \( \) \\.
					string s = Regex.Replace(m.Groups[1].Value, @"\\(.)", e => e.Groups[1].Value == "r" ? "\r" : e.Groups[1].Value == "n" ? "\n" : e.Groups[1].Value == "t" ? "\t" : e.Groups[1].Value == "b" ? "\b" : e.Groups[1].Value == "f" ? "\f" : e.Groups[1].Value, RegexOptions.Singleline);
					for (int i = 0; i + 1 < s.Length; i += 2)
					{
						// Codes are two bytes, high byte first.
						result.Append(map[(s[i] << 8) | s[i + 1]]);
					}
				}
				return result.ToString();
			}
		}
	}
}
