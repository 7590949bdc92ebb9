/*
 * Writes the body of a CIDFontType2 font dictionary whose widths come from the used characters and
 * whose descriptor points at an embedded font file object. Only WriteBody is usable on this type;
 * registering characters and encoding text both throw.
 */
using System;
using GarteTo.Framework.Drawing;
using GarteTo.Writers.Pdf.Utilities;

namespace GarteTo.Writers.Pdf.IndirectObjects
{
	internal class PdfDescendantFont : PdfBaseFont
	{
		private readonly PdfEmbeddedFontFile fontFile;

		internal PdfDescendantFont(PdfWriter writer, FontDescriptor font, PdfEmbeddedFontFile fontFile)
			: base(writer, font)
		{
			this.fontFile = fontFile;
		}

		internal override void AddChar(char c)
		{
			throw new ApplicationException("Wrong execute");
		}

		internal override string GetCodingText(string text)
		{
			throw new ApplicationException("Wrong execute");
		}

		internal override void WriteBody(ExtendedStreamWriter writer)
		{
			writer.WriteLine("<<");
			WriteFontHeader(writer, "CIDFontType2");
			var chars = GetUseCharsSortedByIndex();
			// With no used characters, the /DW and /W entries are left out altogether.
			if (chars.Length > 0)
			{
				writer.WriteLine("/DW 1000");
				// /W starts at the lowest used index, and the widths that follow apply to
				// consecutive indices from there; any index not listed falls back to /DW 1000.
				writer.WriteLine("/W [" + IndexByChars[chars[0]]);
				WriteArray(writer, GetWidths(chars, Font));
				writer.WriteLine("]");
			}
			WriteFontDescriptor(writer, fontFile.Num);
			writer.WriteLine("/CIDSystemInfo <<");
			writer.WriteLine("/Registry " + PdfWriter.FormatString(Num, "Adobe"));
			writer.WriteLine("/Ordering " + PdfWriter.FormatString(Num, "Identity"));
			writer.WriteLine("/Supplement 0");
			writer.WriteLine(">>");
			writer.WriteLine(">>");
		}
	}
}
