using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using GarteTo.Framework.Drawing;
using GarteTo.Writers.Pdf.IndirectObjects;
using GarteTo.Writers.Pdf.Utilities;

namespace GarteTo.Writers.Pdf
{
	/// <summary>
	/// Builds a PDF document page by page and writes it with Save. Coordinates are given with the
	/// origin at the bottom left of the page, in units of 1/72 inch.
	/// </summary>
	public class PdfWriter
	{
		#region Fields

		/// <summary>
		/// Glyph names of the characters from space to tilde.
		/// </summary>
		private static readonly string[] charNames = {
			"space", "exclam", "quotedbl", "numbersign", "dollar", "percent", "ampersand", "quotesingle",
			"parenleft", "parenright", "asterisk", "plus", "comma", "hyphen", "period", "slash",
			"zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine",
			"colon", "semicolon", "less", "equal", "greater", "question", "at"};

		private static readonly string[] charNames2 = {
			"bracketleft", "backslash", "bracketright", "asciicircum", "underscore", "grave"};

		private static readonly string[] charNames3 = {
			"braceleft", "bar", "braceright", "asciitilde"};

		/// <summary>
		/// Units per inch of the coordinates handed to the writer.
		/// </summary>
		private double resolution = 72;

		private string title;
		private int lastNum;
		internal int pagesNum;

		// object number -> byte offset of the object in the file
		private Hashtable xref = new Hashtable();
		private ArrayList pages = new ArrayList();
		private ArrayList fonts = new ArrayList();
		private ArrayList images = new ArrayList();
		private PdfPage page;

		// byte values that replace the bytes of the content stream being written
		private ArrayList values = new ArrayList();
		private bool valuesFlag;

		private bool embeddedFonts = true;
		private bool embedPrivateCharacters = true;
		private bool compress;
		private bool keepOriginalImageResolutionAndQuality = true;
		private int imageQuality = 75;
		private int imageResolution = 96;
		private bool reuseImage;
		private bool addPrintingScript;
		private int encryptionKeyLength;
		private string userPassword;
		private string ownerPassword;
		private bool allowPrinting;
		private bool allowChangingDocument;
		private bool allowCopyingContent;
		private bool allowCommenting;
		private PdfSecurityHandler security;
		// image hash -> the image object drawn with it
		private Hashtable imagesByHash = new Hashtable();

		#endregion

		/// <summary>
		/// Creates an empty document with the given title.
		/// </summary>
		public PdfWriter(string title)
		{
			this.title = title;
			pagesNum = GetNextNum();
		}

		#region Properties

		/// <summary>
		/// Gets or sets whether the fonts are embedded as subsets.
		/// </summary>
		public bool EmbeddedFonts
		{
			get { return embeddedFonts; }
			set { embeddedFonts = value; }
		}

		/// <summary>
		/// Gets or sets whether characters of the private use area get their glyphs in the subsets.
		/// </summary>
		public bool EmbedPrivateCharacters
		{
			get { return embedPrivateCharacters; }
			set { embedPrivateCharacters = value; }
		}

		/// <summary>
		/// Gets or sets whether streams are compressed.
		/// </summary>
		public bool Compress
		{
			get { return compress; }
			set { compress = value; }
		}

		/// <summary>
		/// Gets or sets whether images keep their own size and resolution.
		/// </summary>
		public bool KeepOriginalImageResolutionAndQuality
		{
			get { return keepOriginalImageResolutionAndQuality; }
			set { keepOriginalImageResolutionAndQuality = value; }
		}

		/// <summary>
		/// Gets or sets the JPEG quality of the images, from 1 to 100.
		/// </summary>
		public int ImageQuality
		{
			get { return imageQuality; }
			set { imageQuality = value; }
		}

		/// <summary>
		/// Gets or sets the resolution, in pixels per inch, the images are resampled to.
		/// </summary>
		public int ImageResolution
		{
			get { return imageResolution; }
			set { imageResolution = value; }
		}

		/// <summary>
		/// Gets or sets the units per inch of the coordinates handed to the writer (72: points).
		/// </summary>
		public double Resolution
		{
			get { return resolution; }
			set { resolution = value; }
		}

		/// <summary>
		/// Gets or sets whether an image drawn again with the same pixels is written once.
		/// </summary>
		public bool ReuseImage
		{
			get { return reuseImage; }
			set { reuseImage = value; }
		}

		/// <summary>
		/// Gets or sets whether the document opens the print dialog when it is opened.
		/// </summary>
		public bool AddPrintingScript
		{
			get { return addPrintingScript; }
			set { addPrintingScript = value; }
		}

		/// <summary>
		/// Gets or sets the length in bits of the RC4 key the document is encrypted with: 40, 128,
		/// or 0 for no encryption.
		/// </summary>
		public int EncryptionKeyLength
		{
			get { return encryptionKeyLength; }
			set { encryptionKeyLength = value; }
		}

		/// <summary>
		/// Gets or sets the password that opens an encrypted document; empty opens it without one.
		/// </summary>
		public string UserPassword
		{
			get { return userPassword; }
			set { userPassword = value; }
		}

		/// <summary>
		/// Gets or sets the password that opens an encrypted document with all permissions;
		/// empty gives a random one.
		/// </summary>
		public string OwnerPassword
		{
			get { return ownerPassword; }
			set { ownerPassword = value; }
		}

		/// <summary>
		/// Gets or sets whether an encrypted document may be printed.
		/// </summary>
		public bool AllowPrinting
		{
			get { return allowPrinting; }
			set { allowPrinting = value; }
		}

		/// <summary>
		/// Gets or sets whether an encrypted document may be changed.
		/// </summary>
		public bool AllowChangingDocument
		{
			get { return allowChangingDocument; }
			set { allowChangingDocument = value; }
		}

		/// <summary>
		/// Gets or sets whether text and images may be copied from an encrypted document.
		/// </summary>
		public bool AllowCopyingContent
		{
			get { return allowCopyingContent; }
			set { allowCopyingContent = value; }
		}

		/// <summary>
		/// Gets or sets whether annotations and form fields of an encrypted document may be added
		/// or filled in.
		/// </summary>
		public bool AllowCommenting
		{
			get { return allowCommenting; }
			set { allowCommenting = value; }
		}

		#endregion

		#region Document

		/// <summary>
		/// Starts a new page of the given size; the following drawing goes to it.
		/// </summary>
		public void NewPage(SizeF size)
		{
			page = new PdfPage(this, size);
			pages.Add(page);
		}

		/// <summary>
		/// Writes the document to the stream.
		/// </summary>
		public void Save(Stream stream)
		{
			MemoryStream buffer = new MemoryStream();
			ExtendedStreamWriter writer = new ExtendedStreamWriter(buffer);
			writer.WriteLine("%PDF-1.4");
			writer.Write(new byte[] {(byte)'%', 0xE2, 0xE3, 0xCF, 0xD3, (byte)'\n'});
			security = encryptionKeyLength > 0 ? new PdfSecurityHandler(encryptionKeyLength, userPassword, ownerPassword,
				allowPrinting, allowChangingDocument, allowCopyingContent, allowCommenting) : null;

			// Fonts go first: an embedded font fixes its glyph indexes when it is written, and the
			// pages encode their text with them.
			foreach (PdfBaseFont font in fonts)
			{
				font.WriteIndirect(writer);
			}
			foreach (PdfImage image in images)
			{
				image.WriteIndirect(writer);
			}
			StringBuilder kids = new StringBuilder();
			foreach (PdfPage p in pages)
			{
				p.WriteIndirect(writer);
				kids.Append(p.Num + " 0 R ");
			}

			SetXRef(writer, pagesNum);
			writer.WriteLine(pagesNum + " 0 obj");
			writer.WriteLine("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
			writer.WriteLine("endobj");

			int catalogNum = GetNextNum();
			SetXRef(writer, catalogNum);
			writer.WriteLine(catalogNum + " 0 obj");
			writer.WriteLine("<< /Type /Catalog /Pages " + pagesNum + " 0 R" + (addPrintingScript ?
				" /OpenAction << /S /JavaScript /JS " + FormatString(catalogNum, "this.print({bUI: true, bSilent: false, bShrinkToFit: true});") + " >>" : "") + " >>");
			writer.WriteLine("endobj");

			int infoNum = GetNextNum();
			SetXRef(writer, infoNum);
			writer.WriteLine(infoNum + " 0 obj");
			writer.WriteLine("<< /Title " + GetTextString(infoNum, title) + " /CreationDate " + FormatString(infoNum, "D:" + DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)) + " >>");
			writer.WriteLine("endobj");

			string encrypt = "";
			if (security != null)
			{
				int encryptNum = GetNextNum();
				SetXRef(writer, encryptNum);
				writer.WriteLine(encryptNum + " 0 obj");
				writer.WriteLine(security.GetDictionary());
				writer.WriteLine("endobj");
				string id = PdfSecurityHandler.ToHex(security.DocumentId);
				encrypt = " /Encrypt " + encryptNum + " 0 R /ID [" + id + id + "]";
			}

			long xrefPosition = writer.Position;
			writer.WriteLine("xref");
			writer.WriteLine("0 " + (lastNum + 1));
			writer.WriteLine("0000000000 65535 f ");
			for (int i = 1; i <= lastNum; i++)
			{
				writer.WriteLine(((long)xref[i]).ToString("D10") + " 00000 n ");
			}
			writer.WriteLine("trailer");
			writer.WriteLine("<< /Size " + (lastNum + 1) + " /Root " + catalogNum + " 0 R /Info " + infoNum + " 0 R" + encrypt + " >>");
			writer.WriteLine("startxref");
			writer.WriteLine(xrefPosition.ToString());
			writer.WriteLine("%%EOF");

			buffer.WriteTo(stream);
		}

		#endregion

		#region Drawing

		/// <summary>
		/// Saves the graphics state (colors, line parameters, clip).
		/// </summary>
		public void SaveState()
		{
			page.Write("q\n");
		}

		/// <summary>
		/// Restores the graphics state saved last.
		/// </summary>
		public void RestoreState()
		{
			page.Write("Q\n");
		}

		/// <summary>
		/// Limits the following drawing to the rectangle.
		/// </summary>
		public void SetClip(RectangleF rect)
		{
			page.Write(FormatRectangle(rect.Location, rect.Size) + " re W n\n");
		}

		/// <summary>
		/// Sets the color lines are stroked with.
		/// </summary>
		public void SetPathColor(Color color)
		{
			page.Write(FormatColor(color) + " RG\n");
		}

		/// <summary>
		/// Sets the color text and filled areas are painted with.
		/// </summary>
		public void SetTextColor(Color color)
		{
			page.Write(FormatColor(color) + " rg\n");
		}

		/// <summary>
		/// Sets the line width and the dash pattern; an empty pattern gives a solid line.
		/// </summary>
		public void SetLineParams(double width, string dash)
		{
			page.Write(FormatDouble(To72(width)) + " w [" + dash + "] 0 d\n");
		}

		/// <summary>
		/// Sets color, width and dash pattern of the lines from a border line.
		/// </summary>
		public void SetLineStyle(BorderLine line)
		{
			SetPathColor(line.Color);
			string dash = "";
			switch (line.Style)
			{
				case LineStyle.Dot:
					dash = "1";
					break;
				case LineStyle.Dash:
					dash = "2";
					break;
				case LineStyle.DashDot:
					dash = "3";
					break;
				case LineStyle.DashDotDot:
					dash = "3 2 1 2";
					break;
			}
			SetLineParams(line.Width, dash);
		}

		/// <summary>
		/// Begins a path at the point.
		/// </summary>
		public void MoveTo(PointF point)
		{
			page.Write(FormatPoint(point) + " m\n");
		}

		/// <summary>
		/// Adds a straight segment to the path.
		/// </summary>
		public void LineTo(PointF point)
		{
			page.Write(FormatPoint(point) + " l\n");
		}

		/// <summary>
		/// Strokes the path.
		/// </summary>
		public void DrawPath()
		{
			page.Write("S\n");
		}

		/// <summary>
		/// Writes an operator line as it is to the page content.
		/// </summary>
		public void WriteLine(string line)
		{
			page.Write(line + "\n");
		}

		/// <summary>
		/// Strokes a line between two points.
		/// </summary>
		public void DrawLine(PointF start, PointF end)
		{
			page.Write(FormatPoint(start) + " m " + FormatPoint(end) + " l S\n");
		}

		/// <summary>
		/// Strokes a rectangle given by its bottom left corner and size.
		/// </summary>
		public void DrawRectangle(PointF location, SizeF size)
		{
			page.Write(FormatRectangle(location, size) + " re S\n");
		}

		/// <summary>
		/// Fills a rectangle with the color; a fully transparent color paints nothing.
		/// </summary>
		public void DrawFillRectangle(PointF location, SizeF size, Color color)
		{
			if (color.A == 0)
			{
				return;
			}
			page.Write("q " + FormatColor(color) + " rg " + FormatRectangle(location, size) + " re f Q\n");
		}

		/// <summary>
		/// Draws the image stretched over the rectangle given by its bottom left corner and size.
		/// </summary>
		public void DrawImage(Image image, PointF location, SizeF size)
		{
			PdfImage pdfImage = page.AddImage(new DefaultGetImage(image));
			page.Write("q " + FormatDouble(To72(size.Width)) + " 0 0 " + FormatDouble(To72(size.Height)) + " " + FormatPoint(location) + " cm /I" + pdfImage.Num + " Do Q\n");
		}

		/// <summary>
		/// Makes the rectangle, given with the origin at the top left of the page, a link to the url.
		/// </summary>
		public void WriteHyperlink(string url, VectorRectangle rect)
		{
			page.AddHyperlink(url, rect);
		}

		/// <summary>
		/// Writes text inside the client area, clipped by it. Bounds are relative to the bottom left
		/// corner of the client area, in the client area turned by the angle (degrees,
		/// counterclockwise) about its center. The first line hangs from the top of the bounds;
		/// each line break starts a new line below.
		/// </summary>
		public void OutText(string text, VectorRectangle clientArea, VectorRectangle bounds, FontDescriptor font, Color color, double angle)
		{
			VectorRectangle area = ConverRectangleTo72(clientArea);
			VectorRectangle box = ConverRectangleTo72(bounds);
			PdfBaseFont pdfFont = page.AddFont(font);
			double ascent, lineSpacing;
			using (Font f = font.GetFont())
			{
				double em = f.FontFamily.GetEmHeight(f.Style);
				ascent = font.Size * f.FontFamily.GetCellAscent(f.Style) / em;
				lineSpacing = font.Size * f.FontFamily.GetLineSpacing(f.Style) / em;
			}
			double radians = angle * Math.PI / 180;
			double cos = Math.Cos(radians), sin = Math.Sin(radians);
			// Turned by 90 or 270 degrees, the client area's width runs along the bounds' height.
			double width = angle % 180 == 0 ? area.Width : area.Height;
			double height = angle % 180 == 0 ? area.Height : area.Width;

			page.Write("q " + FormatDouble(area.X) + " " + FormatDouble(area.Y) + " " + FormatDouble(area.Width) + " " + FormatDouble(area.Height) + " re W n\n");
			page.Write("BT /F" + pdfFont.Num + " " + FormatDouble(font.Size) + " Tf " + FormatColor(color) + " rg\n");
			double y = box.Y + box.Height - ascent;
			foreach (string line in text.Split('\r', '\n'))
			{
				double u = box.X - width / 2, v = y - height / 2;
				page.Write(FormatDouble(cos) + " " + FormatDouble(sin) + " " + FormatDouble(-sin) + " " + FormatDouble(cos) + " " +
					FormatDouble(area.X + area.Width / 2 + u * cos - v * sin) + " " + FormatDouble(area.Y + area.Height / 2 + u * sin + v * cos) + " Tm ");
				page.Write(new PdfTextOperator(line, pdfFont));
				page.Write(" Tj\n");
				y -= lineSpacing;
			}
			page.Write("ET Q\n");
		}

		/// <summary>
		/// Returns a graphics for measuring text in document units (1/300 inch).
		/// </summary>
		public static Graphics GetTempGraphics()
		{
			Graphics graphics = Graphics.FromImage(new Bitmap(1, 1));
			graphics.PageUnit = GraphicsUnit.Document;
			return graphics;
		}

		/// <summary>
		/// Returns the font to measure text of the given font with on a graphics from
		/// GetTempGraphics. libgdiplus (Mono on Unix) measures in 96-dpi pixels whatever the page
		/// unit: there the font is scaled so that those pixels are document units.
		/// </summary>
		public static FontDescriptor GetTempFont(FontDescriptor font)
		{
			FontDescriptor tempFont = new FontDescriptor(font);
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				tempFont.Size *= 300f / 96;
			}
			return tempFont;
		}

		#endregion

		#region Objects

		internal int GetNextNum()
		{
			return ++lastNum;
		}

		/// <summary>
		/// Records where the object starts in the file.
		/// </summary>
		internal void SetXRef(ExtendedStreamWriter writer, int num)
		{
			xref[num] = writer.Position;
		}

		/// <summary>
		/// Returns the document's font for the descriptor, creating it on first use.
		/// </summary>
		internal PdfBaseFont AddFont(FontDescriptor font)
		{
			string name = PdfBaseFont.FontName(font);
			foreach (PdfBaseFont f in fonts)
			{
				if (f.FullName == name)
				{
					return f;
				}
			}
			PdfBaseFont newFont = embeddedFonts ? (PdfBaseFont)new PdfEmbeddedFont(this, font, new Hashtable()) : new PdfFont(this, font);
			fonts.Add(newFont);
			return newFont;
		}

		/// <summary>
		/// Returns the image object for the image; with ReuseImage, the one of an image with the
		/// same pixels drawn before.
		/// </summary>
		internal PdfImage AddImage(IGetImage image)
		{
			string hash = null;
			if (reuseImage)
			{
				using (MemoryStream pixels = new MemoryStream())
				using (MD5 md5 = MD5.Create())
				{
					image.GetImage().Save(pixels, ImageFormat.Bmp);
					hash = Convert.ToBase64String(md5.ComputeHash(pixels.ToArray()));
				}
				if (imagesByHash.ContainsKey(hash))
				{
					return (PdfImage)imagesByHash[hash];
				}
			}
			PdfImage newImage = new PdfImage(this, image);
			images.Add(newImage);
			if (hash != null)
			{
				imagesByHash[hash] = newImage;
			}
			return newImage;
		}

		/// <summary>
		/// Encrypts the first length bytes of a string or stream of the object in place when the
		/// document is encrypted.
		/// </summary>
		internal void Encrypt(int num, byte[] data, int length)
		{
			if (security != null)
			{
				security.Encrypt(num, data, length);
			}
		}

		/// <summary>
		/// Makes the Latin-1 text a string of the object: a literal one, or encrypted, in hex.
		/// </summary>
		internal string FormatString(int num, string text)
		{
			if (security == null)
			{
				return "(" + PdfPage.EscapeLiteralString(text) + ")";
			}
			byte[] bytes = Encoding.GetEncoding("iso-8859-1").GetBytes(text);
			security.Encrypt(num, bytes, bytes.Length);
			return PdfSecurityHandler.ToHex(bytes);
		}

		/// <summary>
		/// Makes the folder's TrueType fonts, and those of its subfolders when asked, the first
		/// choice for the fonts of their family and style.
		/// </summary>
		public static void AddCustomFontFolder(string path, bool includeSubfolders)
		{
			FontFile.AddFolder(path, includeSubfolders);
		}

		/// <summary>
		/// 1 when the text is Japanese: font names are then written Shift-JIS encoded and the bytes
		/// of the content streams are recorded while the text is encoded.
		/// </summary>
		internal int GetCultureID()
		{
			return Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "ja" ? 1 : 0;
		}

		internal void SetReplacementsRecording(bool flag)
		{
			valuesFlag = flag;
		}

		/// <summary>
		/// While the flag is set, records the value for the next count bytes; -1 keeps a byte.
		/// </summary>
		internal void AddReplacements(int value, int count)
		{
			if (valuesFlag)
			{
				for (int i = 0; i < count; i++)
				{
					values.Add(value);
				}
			}
		}

		internal int GetReplacement(int index)
		{
			return index < values.Count ? (int)values[index] : -1;
		}

		internal int GetReplacementCount()
		{
			return values.Count;
		}

		internal void ClearReplacements()
		{
			values.Clear();
		}

		#endregion

		#region Formatting

		internal double To72(double value)
		{
			return value * 72 / resolution;
		}

		internal VectorRectangle ConverRectangleTo72(VectorRectangle rect)
		{
			return new VectorRectangle(To72(rect.X), To72(rect.Y), To72(rect.Width), To72(rect.Height));
		}

		internal string FormatDouble(double value)
		{
			return Math.Round(value, 3).ToString("0.###", CultureInfo.InvariantCulture);
		}

		private string FormatPoint(PointF point)
		{
			return FormatDouble(To72(point.X)) + " " + FormatDouble(To72(point.Y));
		}

		private string FormatRectangle(PointF location, SizeF size)
		{
			return FormatPoint(location) + " " + FormatDouble(To72(size.Width)) + " " + FormatDouble(To72(size.Height));
		}

		private string FormatColor(Color color)
		{
			return FormatDouble(color.R / 255.0) + " " + FormatDouble(color.G / 255.0) + " " + FormatDouble(color.B / 255.0);
		}

		/// <summary>
		/// Writes a text string of the object as UTF-16 with a byte order mark, in hex.
		/// </summary>
		private string GetTextString(int num, string text)
		{
			byte[] bytes = Encoding.BigEndianUnicode.GetBytes("\uFEFF" + text);
			Encrypt(num, bytes, bytes.Length);
			return PdfSecurityHandler.ToHex(bytes);
		}

		/// <summary>
		/// Returns the glyph name of the character: the standard name for ASCII, uniXXXX otherwise.
		/// </summary>
		internal string GetCharName(char c)
		{
			if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z'))
			{
				return c.ToString();
			}
			if (c >= ' ' && c <= '@')
			{
				return charNames[c - ' '];
			}
			if (c >= '[' && c <= '`')
			{
				return charNames2[c - '['];
			}
			if (c >= '{' && c <= '~')
			{
				return charNames3[c - '{'];
			}
			return "uni" + ((int)c).ToString("X4");
		}

		internal FontStyle GetFontStyle(FontDescriptor font)
		{
			FontStyle style = FontStyle.Regular;
			if (font.Bold == FontStyleMode.On)
			{
				style |= FontStyle.Bold;
			}
			if (font.Italic == FontStyleMode.On)
			{
				style |= FontStyle.Italic;
			}
			return style;
		}

		#endregion
	}
}
