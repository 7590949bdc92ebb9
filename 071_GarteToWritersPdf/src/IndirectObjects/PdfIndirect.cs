/*
 * Writes PDF indirect objects: each PdfIndirect takes its object number from the PdfWriter when it
 * is constructed, and WriteIndirect wraps the subclass's WriteBody between an "N 0 obj" header and
 * "endobj". Stream data goes through WriteStream, which applies byte replacements recorded in the
 * writer, optional Flate compression and encryption keyed by object number. An embedded font is
 * written as a Type0 font with Identity-H encoding plus three companion objects (font file,
 * ToUnicode CMap, descendant font) that share its char-to-index table. GetCodingText reports one
 * AddReplacements entry per emitted byte, and WriteStream reads the writer's replacements back by
 * byte position. Images are resampled, encoded as JPEG and written as DCTDecode image XObjects.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Globalization;
using System.Runtime.InteropServices;

using GarteTo.Framework.Drawing;
using GarteTo.Writers.Pdf;
using GarteTo.Writers.Pdf.Utilities;
using GarteTo.Framework.Logging;

namespace GarteTo.Writers.Pdf.IndirectObjects
{
	/// <summary>
	/// Base for every numbered indirect object; subclasses supply only what goes between the header
	/// and "endobj" through WriteBody.
	/// </summary>
	internal abstract class PdfIndirect
	{
		#region Fields (1) 

		private int num;
		private PdfWriter pdfWriter;

		#endregion Fields 

		#region Properties (2) 

		internal int Num 
		{	
			get { return num; }
		}
		internal PdfWriter PdfWriter
		{	get { return pdfWriter; }
		}
		#endregion Properties 

		#region Methods (4) 

		// Internal Methods (4) 

		internal PdfIndirect(PdfWriter pdfWriter)
		{
			this.pdfWriter = pdfWriter;
			// Numbers are taken at construction, so they follow creation order, not write order;
			// objects created inside a subclass constructor get higher numbers than the object
			// itself.
			num = PdfWriter.GetNextNum();
		}

		internal virtual void WriteIndirect(ExtendedStreamWriter writer)
		{
            // SetXRef gets the writer before any of this object's text is written.
            PdfWriter.SetXRef(writer, num);
			// The generation number is always 0.
			writer.WriteLine(num.ToString() + " 0 obj");
			WriteBody(writer);
			writer.WriteLine("endobj");
		}

		internal void WriteStream(ExtendedStreamWriter writer, byte[] buff)
		{
			WriteStream(writer, buff, num);
		}

		/// <summary>
		/// Writes the stream of the object numbered objectNum, encrypted when the document is.
		/// </summary>
		internal void WriteStream(ExtendedStreamWriter writer, byte[] buff, int objectNum)
		{
			// For each byte position i of the buffer, a replacement other than -1 overwrites that
			// byte with the recorded value; positions recorded as -1 keep their byte.
			if (PdfWriter.GetReplacementCount() > 0)
			{
				for (int i = 0; i < buff.Length; i++)
				{
					int k = PdfWriter.GetReplacement(i);
					if (k != -1){
						Logger.WriteDebug(String.Format("WS {0} : {1} -> {2}", i, buff[i], k));
						// The caller's array is changed in place, so it also carries the replaced
						// bytes afterwards.
						buff[i] = (byte)k;	
					}
				}				
			}
			
			
			if (PdfWriter.Compress)
			{
				ZipBuffer comp = new ZipBuffer(buff);
				// Encryption runs on the compressed bytes, under objectNum rather than always this
				// object's own number.
				PdfWriter.Encrypt(objectNum, comp.CompressedBuffer, comp.CompressedLength);

				// /Length is the compressed size and /Length1 the size before compression.
				writer.WriteLine("<< /Filter /FlateDecode /Length " +
				                 comp.CompressedLength + " /Length1 " + comp.UncompressedLength + " >>");
				writer.WriteLine("stream");

				// Outside culture ID 1 only the first CompressedLength bytes go out; with culture
				// ID 1 the whole CompressedBuffer array is written.
				if (PdfWriter.GetCultureID() != 1)
				{
					writer.Write(comp.CompressedBuffer, 0, comp.CompressedLength);
				}
				else
				{
					writer.Write(comp.CompressedBuffer);
				}
				
				writer.WriteLine("endstream");
			}
			else
			{
				// Without compression the raw buffer is encrypted in place and its full length is
				// declared.
				PdfWriter.Encrypt(objectNum, buff, buff.Length);
				writer.WriteLine("<<");
				writer.WriteLine("/Length " + buff.Length.ToString());
				writer.WriteLine(">>");
				writer.WriteLine("stream");
				writer.Write(buff);
				writer.WriteLine("endstream");
			}
		}
		
		/// <summary>
		/// Writes everything between the "N 0 obj" line and "endobj", including any stream.
		/// </summary>
		internal abstract void WriteBody(ExtendedStreamWriter writer);

		#endregion Methods 
	}

	/// <summary>
	/// Shared logic for font objects: font naming, glyph widths, /Differences arrays, font
	/// descriptors and the char-to-index table that subclasses fill.
	/// </summary>
	internal abstract class PdfBaseFont: PdfIndirect, IDisposable
	{
		private FontDescriptor font;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct ABCFloat
        {
            public float abcfA, abcfB, abcfC;
        }

        [DllImport("gdi32.dll")]
        private static extern bool GetCharABCWidthsFloatW(IntPtr hdc, uint iFirstChar, uint iLastChar, [Out] ABCFloat[] lpABCF);

        [DllImport("Gdi32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("Gdi32.dll", CharSet = CharSet.Unicode)]
        private static extern bool DeleteObject(IntPtr hdc);

        /// <summary>
        /// Maps each used char to its integer index in the font; the setter lets the whole table be
        /// replaced by a recalculated one or shared with another object.
        /// </summary>
        private Hashtable indexByChars = new Hashtable();
        internal Hashtable IndexByChars {
            get { return indexByChars; }
            set { indexByChars = value; }
        }

		public PdfBaseFont(PdfWriter writer, FontDescriptor font) : base(writer)
		{
			this.font = font;
		}

        public FontDescriptor Font
        {
            get { return font; }
        }

        /// <summary>
        /// Example: family "Times New Roman" with Bold and Italic on gives
        /// "TimesNewRoman,BoldItalic"; Italic alone gives "TimesNewRoman,Italic".
        /// </summary>
        internal static string FontName(FontDescriptor f)
        {
            string result;
            using (Font font = f.GetFont())
            {
                result = font.Name.Replace(" ", "");

            }
            if (f.Bold == FontStyleMode.On)
            {
                result += ",Bold";
            }

            if (f.Italic == FontStyleMode.On)
            {
                if (f.Bold == FontStyleMode.On)
                {
                    result += "Italic";
                }
                else
                {
                    result += ",Italic";
                }
            }
            return result;
        }

        internal string FullName
        {
            get { return FontName(Font); }
        }

		abstract internal void AddChar(char c);
		abstract internal string GetCodingText(string text);

		protected static string GetLink(int links)
		{
			// Example: 7 gives "7 0 R", a reference to object 7, generation 0.
			return links.ToString() + " 0 R";
		}

		/// <summary>
		/// Floats use the invariant culture so 0.5 is never written as "0,5"; every item, including
		/// the last, is followed by a space.
		/// </summary>
		protected void WriteArray(ExtendedStreamWriter writer, object[] array)
		{
			writer.Write("[");
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] is float) 
				{
					writer.Write(((float)array[i]).ToString(CultureInfo.InvariantCulture) + " ");
				} 
				else 
				{
					writer.Write(array[i].ToString() + " ");
				}
			}		
			writer.Write("]");
		}
		
		protected object[] GetWidths(String useCharsSortByIndex, FontDescriptor fontDescriptor)
		{
			// gdi32 is not there under Mono: the widths come from the font file.
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				return FontFile.GetWidths(useCharsSortByIndex, fontDescriptor);
			}
			// Widths are measured through GDI on a 2048-size font so rounding of pixel widths
			// stays small next to the result.
			object[] widths = new object[useCharsSortByIndex.Length];
            using (Graphics graphics = PdfWriter.GetTempGraphics())
            {
                using (Font font = new Font(fontDescriptor.FamilyName, 2048, PdfWriter.GetFontStyle(fontDescriptor)))
                {
                    // k turns pixel widths into thousandths of an em: font.Height in pixels
                    // matches the line spacing in design units. Example: Height 2500 px, line
                    // spacing 2500, em height 2048, glyph 1250 px wide gives
                    // 1250*2500*1000/(2500*2048), about 610.
                    double k = font.FontFamily.GetLineSpacing(font.Style) * 1000f / (font.Height * font.FontFamily.GetEmHeight(font.Style));
                    IntPtr dc = graphics.GetHdc();
                    IntPtr fhandle = font.ToHfont();
                    // The font handle is selected into the DC, the previous object is restored
                    // afterwards, and only then is the handle deleted and the DC released, since a
                    // GDI object must not be deleted while selected.
                    IntPtr df = SelectObject(dc, fhandle);
                    for (int i = 0; i < useCharsSortByIndex.Length; ++i)
                    {
                        ABCFloat[] abc = new ABCFloat[1];
                        GetCharABCWidthsFloatW(dc, useCharsSortByIndex[i], useCharsSortByIndex[i], abc);
                        // A+B+C is the glyph's full advance width, scaled by k and rounded.
                        widths[i] = (int)Math.Round((abc[0].abcfA + abc[0].abcfB + abc[0].abcfC) * k);
                    }
                    SelectObject(dc, df);
                    DeleteObject(fhandle);
                    graphics.ReleaseHdc(dc);
                }
            }
			return widths;
		}

		protected object[] GetDifferences(String useCharsSortByIndex)
		{
			// Result layout: the first char's index as a string, then " /" plus GetCharName for
			// every char, e.g. index 32 and chars "AB" give "32", " /" + name of 'A', " /" + name
			// of 'B'.
			object[] differences = new object[useCharsSortByIndex.Length + 1];
			if (useCharsSortByIndex.Length > 0)
			{
				differences[0] = (IndexByChars[useCharsSortByIndex[0]]).ToString();
				int j = 1;				
				foreach (char c in useCharsSortByIndex)
				{
					differences[j++] = " /" + PdfWriter.GetCharName(c);
				}
			}
			return differences;
		}

		
		/// <summary>
		/// fontFileNum below 0 leaves out /FontFile2, so no font program is linked.
		/// </summary>
		protected void WriteFontDescriptor(ExtendedStreamWriter writer, int fontFileNum)
		{
            using (Font font = Font.GetFont())
            {
                writer.WriteLine("/FontDescriptor ");
                writer.WriteLine("<<");
                writer.WriteLine("/Type /FontDescriptor");
                writer.WriteLine("/FontName /" + GetJapaneseFontName(FullName));
                writer.WriteLine("/Flags 32");
                writer.WriteLine("/FontBBox [0 0 0 0]");
                writer.WriteLine("/CapHeight " + font.FontFamily.GetEmHeight(font.Style));
                writer.WriteLine("/Ascent " + font.FontFamily.GetCellAscent(font.Style));
                writer.WriteLine("/Descent " + font.FontFamily.GetCellDescent(font.Style));
                writer.WriteLine("/StemV 0");
                writer.WriteLine("/XHeight 519");
                if (fontFileNum >= 0)
                {
                    writer.WriteLine("/FontFile2 " + GetLink(fontFileNum));
                }
                writer.WriteLine(">>");
            }
		}

		protected void WriteFontHeader(ExtendedStreamWriter writer, string subType)
		{
			writer.WriteLine("/Type /Font");
			writer.WriteLine("/Subtype /" + subType);
			// /Name uses the object number, so each font object has a distinct resource name.
			writer.WriteLine("/Name /F" + Num);
			writer.WriteLine("/BaseFont /" + GetJapaneseFontName(FullName));
		}
		
		protected string GetJapaneseFontName(string FontName)
		{
			// some jap. fonts require to escape font name
			if (PdfWriter.GetCultureID() != 1)
			{
				return FontName;	
			}
			else
			{
				byte[] buffer = System.Text.Encoding.GetEncoding("shift-jis").GetBytes(FontName);
				string result = "";
				for (int i = 0; i < buffer.Length; i++)
				{
					result = result + "#" + String.Format("{0:X2}", (int)buffer[i]);
				}
				return result;
			}
		}
		
		/// <summary>
		/// Expects the string sorted by index, so its first and last chars carry the lowest and
		/// highest index; an empty string writes neither key.
		/// </summary>
		protected void WriteCharIndexBounds(ExtendedStreamWriter writer, String useCharsSortByIndex)
		{
			if (useCharsSortByIndex.Length > 0)
			{
				writer.WriteLine("/FirstChar " + IndexByChars[useCharsSortByIndex[0]].ToString());
				writer.WriteLine("/LastChar " + IndexByChars[useCharsSortByIndex[useCharsSortByIndex.Length - 1]].ToString());
			}
		}

		/// <summary>
		/// Array.Sort orders chars by their index; e.g. {'b':1, 'a':0} gives "ab".
		/// </summary>
		protected string GetUseCharsSortedByIndex()
		{
			char[] chars = new char[IndexByChars.Count];
			int[] indexes = new int[IndexByChars.Count];

			int i = 0;			
			foreach (char c in IndexByChars.Keys)
			{
				chars[i] = c;
				indexes[i++] = (int)IndexByChars[c];
			}

			Array.Sort(indexes, chars);

			return new String(chars);
		}

		#region IDisposable Members

		/// <summary>
		/// Only drops the font reference; nothing else is released.
		/// </summary>
		public void Dispose() {
			if (font != null) {
				font = null;
			}
		}

		#endregion
	}

	/// <summary>
	/// Writes the ToUnicode CMap that maps each two-byte code of the embedded font back to its
	/// Unicode char.
	/// </summary>
	internal class PDFCMap: PdfIndirect
	{
		private PdfEmbeddedFont font;

		public PDFCMap(PdfWriter writer, PdfEmbeddedFont font) : base(writer)
		{
			this.font = font;
		}

		internal override void WriteBody(ExtendedStreamWriter writer)
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();

			buffer.Append("/CIDInit /ProcSet findresource begin");
			buffer.Append("\n12 dict begin");
			buffer.Append("\nbegincmap");
			buffer.Append("\n/CIDSystemInfo");
			buffer.Append("\n<< /Registry (Adobe)");
			buffer.Append("\n/Ordering (UCS)");
			buffer.Append("\n/Supplement 0");
			buffer.Append("\n>> def");
			buffer.Append("\n/CMapName /Adobe-Identity-UCS def");
			buffer.Append("\n/CMapType 2 def");

			buffer.Append("\n1 begincodespacerange");

			// Keys are indexes in ascending order; when two chars share an index only the first
			// one enumerated is kept.
			SortedList sorted = new SortedList();

			Hashtable charsToIndex = font.IndexByChars;
			foreach (char c in charsToIndex.Keys)
			{
				if (!sorted.ContainsKey(charsToIndex[c]))
				{
					sorted.Add(charsToIndex[c], c);
				}
			}

			// The code space runs from the lowest to the highest index in use.
			buffer.Append("\n" + GetRef((int)sorted.GetKey(0))
			                   + GetRef((int)sorted.GetKey(sorted.Count - 1)));

			buffer.Append("\nendcodespacerange");

			buffer.Append("\n" + charsToIndex.Count + " beginbfrange");

			// Each entry maps a single code to one char, e.g. 'A' at index 3 gives
			// "<0003><0003><0041>".
			for (int i = 0; i < sorted.Count; i++)
			{
				buffer.Append("\n" + GetRef((int)sorted.GetKey(i))
				                   + GetRef((int)sorted.GetKey(i))
				                   + GetRef((char)sorted.GetByIndex(i)));
			}

			buffer.Append("\nendbfrange");

			buffer.Append("\nendcmap");
			buffer.Append("\nCMapName currentdict /CMap defineresource pop");
			buffer.Append("\nend end\n");

			// Goes through WriteStream, so compression, replacements and encryption apply like any
			// other stream.
			WriteStream(writer, System.Text.Encoding.ASCII.GetBytes(buffer.ToString()));
		}

		private string GetRef(int n)
		{
			// Example: 65 gives "<0041>", hex padded to four digits.
			return "<" + n.ToString("X").PadLeft(4, '0') + ">";
		}
	}

	/// <summary>
	/// Type0 font with Identity-H encoding whose text is written as two bytes per char, each pair
	/// being the char's index in the embedded font.
	/// </summary>
	internal class PdfEmbeddedFont : PdfBaseFont
	{
		PdfEmbeddedFontFile embeddedFontFile;
		PDFCMap cmap;
		PdfDescendantFont descendantFont;
		
		private bool calculateIndexes;

		/// <summary>
		/// The base constructor numbers this font first, then the font file, CMap and descendant
		/// font get the next numbers in that order.
		/// </summary>
		internal PdfEmbeddedFont(PdfWriter pdfWriter, FontDescriptor font, Hashtable parameters) : base(pdfWriter, font)
		{		
			embeddedFontFile = new PdfEmbeddedFontFile(PdfWriter, font, parameters);
			cmap = new PDFCMap(PdfWriter, this);
			descendantFont = new PdfDescendantFont(PdfWriter, Font, embeddedFontFile);
		}

		/// <summary>
		/// Until indexes are recalculated, each new char gets the next sequential index; repeated
		/// chars are ignored.
		/// </summary>
		internal override void AddChar(char c)
		{
			if (!IndexByChars.ContainsKey(c))
			{
				if (calculateIndexes)
				{
					// After RecalculateIndexes the table comes from the font file, so a new char
					// could not get a matching index.
					throw new ApplicationException("Char could not be added. Char indexes already calculated");
				}
				IndexByChars.Add(c, IndexByChars.Count);
			}
		}

		/// <summary>
		/// Turns one byte of a code into literal-string text, escaping backslash, CR, parentheses,
		/// tab, backspace, LF and form feed.
		/// </summary>
		string GetIndex(int index) 
		{
			// Each emitted char gets one AddReplacements entry so positions line up with the
			// stream bytes: two -1 entries for an escape pair.
			if (index == 92) {
				PdfWriter.AddReplacements(-1, 2);
			} else if (index == 13) {
				PdfWriter.AddReplacements(-1, 2);
			} else if (index == 40) {
				PdfWriter.AddReplacements(-1, 2);
			} else if (index == 41) {
				PdfWriter.AddReplacements(-1, 2);
			} else if (index == 9) {
				PdfWriter.AddReplacements(-1, 2);
			} else if (index == 8) {
				PdfWriter.AddReplacements(-1, 2);
			} else if (index == 10) {
				PdfWriter.AddReplacements(-1, 2);
			} else if (index == 12) {
				PdfWriter.AddReplacements(-1, 2);
			} else if (index < 128) {
				PdfWriter.AddReplacements(-1, 1);
			} else {
				// Codes 128 to 255 record the code itself, so WriteStream puts that value back at
				// the byte's position.
				PdfWriter.AddReplacements(index, 1);
			}			
			
			if (index == 92) 
			{
				return "\\\\";
			}
			else if (index == 13) 
			{
				return "\\r";
			}
			else if (index == 40) 
			{
				return "\\(";
			}
			else if (index == 41) 
			{
				return "\\)";
			}
			else if (index == 9) 
			{
				return "\\t";
			}
			else if (index == 8) 
			{
				return "\\b";
			}
			else if (index == 10) 
			{
				return "\\n";
			}
			else if (index == 12) 
			{
				return "\\f";
			}
			else 
			{
				return ((char)index).ToString();
			}
		}

		/// <summary>
		/// Rebuilds IndexByChars from the font file for the chars currently used, locks further
		/// AddChar calls, and returns those chars as a string.
		/// </summary>
		private string RecalculateIndexes()
		{
			System.Text.StringBuilder sb = new StringBuilder();
			
			foreach (char ch in IndexByChars.Keys)
			{
				sb.Append(ch);
			}

			string s = sb.ToString();
			IndexByChars = FontFile.GetCharIndexes(s);			
			calculateIndexes = true;
			return s;
		}

		/// <summary>
		/// The first call switches to font-file indexes; every char then becomes two escaped bytes
		/// inside "(...)".
		/// </summary>
		internal override string GetCodingText(string text)
		{
			if (!calculateIndexes)
			{
				RecalculateIndexes();
			}

			System.Text.StringBuilder ret = new StringBuilder();

            // This entry covers the opening parenthesis added at the end; the one after the loop
            // covers the closing parenthesis.
            PdfWriter.AddReplacements(-1, 1);

			for (int i = 0; i < text.Length; i++)
			{
				int t = 0;
				// A char missing from the table is written as index 0.
				object res = IndexByChars[text[i]];
				if (res != null)
				{
					t = (int) res;
				}
				
				// Example: index 0x015C gives high byte 1 and low byte 0x5C (92), which GetIndex
				// writes as an escaped backslash.
				int index1 = (t >> 8) & 0xFF;
				int index2 = (t) & 0xFF;
				ret.Append(GetIndex(index1));
				ret.Append(GetIndex(index2));
			}

            PdfWriter.AddReplacements(-1, 1);
            // Recording is switched off once this text's entries are in.
            PdfWriter.SetReplacementsRecording(false);

			return "(" + ret.ToString() + ")";
		}
		
		internal override void WriteBody(ExtendedStreamWriter writer)
		{
			writer.WriteLine("<<");
			WriteFontHeader(writer, "Type0");
			writer.WriteLine("/DescendantFonts [" + GetLink(descendantFont.Num) + "]");
			writer.WriteLine("/Encoding /Identity-H");
			writer.WriteLine("/ToUnicode " + GetLink(cmap.Num));
			writer.WriteLine(">>");
		}
		
		/// <summary>
		/// Writes the font file, CMap and descendant font before the Type0 font itself.
		/// </summary>
		internal override void WriteIndirect(ExtendedStreamWriter writer)
		{
			
			// Indexes are recalculated here every time, even if GetCodingText already did it, and
			// the char list is handed to the font file.
			embeddedFontFile.UseChars = RecalculateIndexes();

			// The descendant font gets the same table object, so it sees the same indexes as the
			// CMap.
			descendantFont.IndexByChars = IndexByChars;
			
			embeddedFontFile.WriteIndirect(writer);
			cmap.WriteIndirect(writer);
			descendantFont.WriteIndirect(writer);			
			base.WriteIndirect(writer);
		}
	}

	/// <summary>
	/// Stream object holding the font program for the chars in UseChars, which must be set before
	/// writing.
	/// </summary>
	internal class PdfEmbeddedFontFile : PdfIndirect
	{
		private FontDescriptor font;
        public string UseChars
        {
			get { return useChars; }
			set { useChars = value; }
		}
		private String useChars;
		Hashtable parameters;

		public PdfEmbeddedFontFile(PdfWriter pdfWriter, FontDescriptor font, Hashtable parameters) : base(pdfWriter)
		{
			this.parameters = parameters;
			this.font = font;
		}

		internal override void WriteBody(ExtendedStreamWriter writer)
		{
            using (MemoryStream buffer = new MemoryStream())
            {
                // The font program goes to memory first so that WriteStream can replace, compress
                // and encrypt it as one buffer.
                FontFile.WriteFont(font, useChars, buffer, PdfWriter.EmbedPrivateCharacters, parameters);
                WriteStream(writer, buffer.ToArray());
            }
		}
	}

	/// <summary>
	/// Image XObject: the image is resampled, encoded as JPEG and written under DCTDecode.
	/// </summary>
	internal class PdfImage : PdfIndirect, IDisposable
	{
		private IGetImage image;
		internal IGetImage Image
		{
			get
			{
				return image;
			}
		}

		internal PdfImage(PdfWriter writer, IGetImage image) : base(writer)
		{
			this.image = image;
		}

		/// <summary>
		/// Unless the original is kept, the pixel size is rescaled to ImageResolution: a 600 px
		/// wide image at 300 dpi with ImageResolution 96 becomes 600/300*96 = 192 px.
		/// </summary>
		internal Image ConvertImage(Image image)
		{
			int newWidth, newHeight;
			float newVResolution, newHResolution;
			if (PdfWriter.KeepOriginalImageResolutionAndQuality)
			{
				newWidth = image.Width;
				newHeight = image.Height;
				newVResolution = image.VerticalResolution;
				newHResolution = image.HorizontalResolution;
			}
			else
			{
				newWidth = (int)(image.Width / image.HorizontalResolution * PdfWriter.ImageResolution);
				newHeight = (int)(image.Height / image.VerticalResolution * PdfWriter.ImageResolution);
				newVResolution = PdfWriter.ImageResolution;
				newHResolution = PdfWriter.ImageResolution;
			}
			
			Bitmap ret = new Bitmap(newWidth, newHeight);

			ret.SetResolution(newHResolution, newVResolution);

			using (Graphics g = Graphics.FromImage(ret))
			{
				// Document units are 1/300 inch, so pixels/dpi*300 covers the whole bitmap; the
				// white fill shows through any transparent pixels.
				g.PageUnit = GraphicsUnit.Document;
				g.FillRectangle(Brushes.White, 0, 0, newWidth / newHResolution * 300, newHeight / newVResolution * 300);
				g.DrawImage(image, 0, 0, newWidth / newHResolution * 300, newHeight / newVResolution * 300);				
			}
			return ret;
		}

		private System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(String mimeType)
		{
			int j;
			System.Drawing.Imaging.ImageCodecInfo[] encoders;
			encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
			for (j = 0; j < encoders.Length; ++j)
			{
				if (encoders[j].MimeType == mimeType)
					return encoders[j];
			}
			// Returns null when no installed encoder has the MIME type.
			return null;
		}

		internal override void WriteBody(ExtendedStreamWriter writer)
		{
			writer.WriteLine("<<");
			writer.WriteLine("/Type /XObject");
			writer.WriteLine("/Subtype /Image");
			writer.WriteLine("/Name /I" + Num);

            using (MemoryStream stream = new MemoryStream())
            {
                Image img = Image.GetImage();
                try
                {
                    using (Image im = ConvertImage(img))
                    {
                        System.Drawing.Imaging.ImageCodecInfo codecInfo = GetEncoderInfo("image/jpeg");
                        System.Drawing.Imaging.EncoderParameter parameter =
                            new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, PdfWriter.ImageQuality);
                        System.Drawing.Imaging.EncoderParameters parameters = new System.Drawing.Imaging.EncoderParameters(1);
                        parameters.Param[0] = parameter;
                        im.Save(stream, codecInfo, parameters);
                        // Width and Height are written only after conversion, from the converted
                        // image, not the source.
                        writer.WriteLine("/Width " + PdfWriter.FormatDouble(im.Width));
                        writer.WriteLine("/Height " + PdfWriter.FormatDouble(im.Height));
                    }
                }
                finally
                {
                    // The source image is disposed only when its IGetImage says so, even if
                    // conversion or encoding throws.
                    if (Image.NeedDispose && img != null)
                    {
                        img.Dispose();
                    }
                }

                writer.WriteLine("/ColorSpace /DeviceRGB");
                writer.WriteLine("/Filter /DCTDecode");
                writer.WriteLine("/BitsPerComponent 8");
                writer.WriteLine("/Length " + stream.Length);
                writer.WriteLine(">>");
                writer.WriteLine("stream");
                // The JPEG bytes are written as they are under DCTDecode and bypass WriteStream,
                // so neither compression nor byte substitution applies to them; encryption does.
                byte[] jpeg = stream.ToArray();
                PdfWriter.Encrypt(Num, jpeg, jpeg.Length);
                writer.Write(jpeg, 0, jpeg.Length);
                writer.WriteLine("\nendstream");
            }
		}
		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion
	}
}
