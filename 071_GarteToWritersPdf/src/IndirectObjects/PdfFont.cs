/*
 * Builds a simple TrueType font that gives each character a code in the order it is first used.
 * Text is then written as hex strings of those codes, and the dictionary lists a Differences
 * encoding and widths in that same order.
 */
using System.Text;
using GarteTo.Framework.Drawing;
using GarteTo.Writers.Pdf.Utilities;

namespace GarteTo.Writers.Pdf.IndirectObjects
{
	internal class PdfFont : PdfBaseFont
	{
		private const int MinChar = 0;

		internal PdfFont(PdfWriter writer, FontDescriptor font)
			: base(writer, font)
		{
		}

		internal override void AddChar(char c)
		{
			// Each new character gets the next free code, so the third distinct character gets 2;
			// repeated characters keep their first code.
			if (!IndexByChars.Contains(c)) IndexByChars.Add(c, IndexByChars.Keys.Count);
		}

		internal override string GetCodingText(string text)
		{
			var s = new StringBuilder();
			foreach (char c in text)
			{
				// Characters must be added with AddChar first; code 10 is written as "0a".
				s.Append(((int) (IndexByChars[c])).ToString("x").PadLeft(2, '0'));
			}
			return "<" + s + ">";
		}

		internal override void WriteBody(ExtendedStreamWriter writer)
		{
			writer.WriteLine("<<");
			WriteFontHeader(writer, "TrueType");
			var chars = GetUseCharsSortedByIndex();
			WriteCharIndexBounds(writer, chars);
			writer.WriteLine("/Encoding <</Differences");
			WriteArray(writer, GetDifferences(chars));
			writer.WriteLine("/Type /Encoding");
			writer.WriteLine(">>");
			writer.WriteLine("/Widths ");
			WriteArray(writer, GetWidths(chars, Font));
			WriteFontDescriptor(writer, -1);
			writer.WriteLine(">>");
		}
	}
}
