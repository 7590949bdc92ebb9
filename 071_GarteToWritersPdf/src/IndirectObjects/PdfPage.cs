using System;
using System.Collections;
using System.Drawing;
using System.Text;
using GarteTo.Framework.Drawing;
using GarteTo.Writers.Pdf.Utilities;

namespace GarteTo.Writers.Pdf.IndirectObjects
{
	/// <summary>
	/// Представляет объект представляющий страницу PDF-документа.
	/// </summary>
	internal class PdfPage: PdfIndirect, IDisposable
	{
		#region Collections

		private readonly ArrayList fonts = new ArrayList();
		private readonly StringBuilder images = new StringBuilder();
		private readonly ArrayList operators = new ArrayList();
		private readonly ArrayList hyperlinks = new ArrayList();

		#endregion // Collections

		private int contentNum;
		private SizeF size;

		internal PdfPage(PdfWriter pdfWriter, SizeF size) : base(pdfWriter)
		{
			// Page size is converted with To72 once here, so Size, MediaBox and hyperlink math all
			// use the converted units.
			this.size = new SizeF((float)this.PdfWriter.To72(size.Width), (float)this.PdfWriter.To72(size.Height));
			// The content stream's object number is reserved up front so /Contents can refer to it
			// before the stream is written.
			this.contentNum = this.PdfWriter.GetNextNum();
		}

		internal SizeF Size
		{
			get
			{
				return this.size;
			}
		}

		private string GetOperatorsString()
		{
			StringBuilder enc = new StringBuilder();

			// When GetCultureID returns 1, the writer is told each operator's output length
			// between SetReplacementsRecording calls. Otherwise operators are simply joined in the order
			// added.
			if (PdfWriter.GetCultureID() != 1)
			{
				foreach (object op in this.operators)
				{
					enc.Append(op.ToString());
				}
			}
			else
			{
				foreach (object op in this.operators)
				{
					this.PdfWriter.SetReplacementsRecording(true);
						string s = op.ToString();
					enc.Append(s);
						this.PdfWriter.AddReplacements(-1, s.Length);
					this.PdfWriter.SetReplacementsRecording(false);
				}
			}

			return enc.ToString();
		}

		/// <summary>
		/// Добавить шрифт на страницу.
		/// </summary>
		/// <param name="font">Используемый шрифт.</param>
		internal PdfBaseFont AddFont(FontDescriptor font)
		{
			string fontName = PdfBaseFont.FontName(font);

			// Fonts are matched by FullName, so each font appears only once in this page's /Font
			// dictionary.
			foreach (PdfBaseFont baseFont in this.fonts)
			{
				if (baseFont.FullName == fontName)
				{
					return baseFont;
				}
			}

			PdfBaseFont newFont = this.PdfWriter.AddFont(font);
			this.fonts.Add(newFont);
			return newFont;
		}

		/// <summary>
		/// Добавить рисунок на страницу.
		/// </summary>
		/// <param name="image">Рисунок.</param>
		internal PdfImage AddImage(IGetImage image)
		{
			PdfImage newImage = this.PdfWriter.AddImage(image);
			// An image the writer reuses is listed once, by its object number.
			string entry = "/I" + newImage.Num + " " + newImage.Num + " 0 R ";
			if (this.images.ToString().IndexOf(entry) < 0)
			{
				this.images.Append(entry);
			}
			return newImage;
		}

		/// <summary>
		/// Добавить гиперссылку на страницу.
		/// </summary>
		/// <param name="url">Ссылка.</param>
		/// <param name="rect">Границы области с гиперссылкой.</param>
		internal void AddHyperlink(string url, VectorRectangle rect)
		{
			VectorRectangle v = this.PdfWriter.ConverRectangleTo72(rect);
			// Flips Y to a bottom-left origin. With page height 800, Y 100 and height 20, the
			// bottom is 680 and the top is 700.
			double newY = this.Size.Height - v.Y - v.Height;

			VectorRectangle linkRectangle = new VectorRectangle(v.X, newY, v.Width + v.Left, v.Height + newY);
			this.hyperlinks.Add(new HLink(url, linkRectangle));
		}

		internal override void WriteBody(ExtendedStreamWriter writer)
		{
			writer.WriteLine("<<");
			writer.WriteLine("/Type /Page");
			writer.WriteLine("/Parent " + this.PdfWriter.pagesNum + " 0 R");

			writer.WriteLine("/Resources <<");

			writer.WriteLine("/ProcSet [/PDF /Text /ImageC]");

			if (this.fonts.Count != 0)
			{
				StringBuilder f = new StringBuilder(this.fonts.Count);

				foreach (PdfBaseFont font in this.fonts)
				{
					f.Append("/F" + font.Num + " " + font.Num + " 0 R ");
				}
				writer.WriteLine("/Font << " + f + ">>");
			}

			if (this.images.Length != 0)
			{
				writer.WriteLine("/XObject << " + this.images + ">>");
			}

			writer.WriteLine(">>");

			writer.WriteLine("/MediaBox [0 0 " + this.PdfWriter.FormatDouble(this.size.Width) + " " + this.PdfWriter.FormatDouble(this.size.Height) + " ]");
			writer.WriteLine("/CropBox [0 0 " + this.PdfWriter.FormatDouble(this.size.Width) + " " + this.PdfWriter.FormatDouble(this.size.Height) + " ]");
			writer.WriteLine("/Contents " + this.contentNum + " 0 R");

			if (this.hyperlinks.Count != 0)
			{
				writer.WriteLine("/Annots [");
				foreach (HLink hyperlink in this.hyperlinks)
				{
					// The URL is escaped so parentheses or backslashes in it cannot end the
					// literal string early; in an encrypted document it is encrypted, in hex.
					writer.Write("<</Type /Annot /Subtype /Link /A <</URI " + this.PdfWriter.FormatString(Num, hyperlink.Url) + " /S /URI>> ");
					writer.WriteLine("/Rect [" + this.PdfWriter.FormatDouble(hyperlink.Rect.Location.X) + " " + this.PdfWriter.FormatDouble(hyperlink.Rect.Location.Y) + " " + this.PdfWriter.FormatDouble(hyperlink.Rect.Size.Width) + " " + this.PdfWriter.FormatDouble(hyperlink.Rect.Size.Height) + "] /Border [0 0 0] >>");
				}
				writer.WriteLine("]");
			}
			
			writer.WriteLine(">>");
			
			writer.WriteLine("endobj");

			// The content stream goes right after this page's endobj. Its xref offset is recorded
			// before its header.
			this.PdfWriter.SetXRef(writer, this.contentNum);
			writer.WriteLine(this.contentNum + " 0 obj");
			string enc = this.GetOperatorsString();

			// Latin-1 keeps every character up to 255 as the byte of that value, as the glyph
			// index bytes of embedded fonts need.
			this.WriteStream(writer, System.Text.Encoding.GetEncoding("iso-8859-1").GetBytes(enc), this.contentNum);

			// Cleared after each page so recorded lengths do not carry into the next page.
			this.PdfWriter.ClearReplacements();
		}

		/// <summary>
		/// Operators are turned into text only in WriteBody, after every font has collected its
		/// characters.
		/// </summary>
		internal void Write(object s)
		{
			this.operators.Add(s);
		}

		internal static string EscapeLiteralString(string value)
		{
			if (value == null)
			{
				return string.Empty;
			}

			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char ch in value)
			{
				switch (ch)
				{
					case '\\':
					case '(':
					case ')':
						sb.Append('\\').Append(ch);
						break;
					case '\r':
						sb.Append("\\r");
						break;
					case '\n':
						sb.Append("\\n");
						break;
					default:
						sb.Append(ch);
						break;
				}
			}
			return sb.ToString();
		}

		#region IDisposable Members

		public void Dispose()
		{
			// очищаем все используемые объекты
			if (this.fonts != null)
			{
				foreach (object o in this.fonts)
				{
					if (o is IDisposable)
					{
						(o as IDisposable).Dispose();
					}
				
				}
			}
			
			if (this.operators != null)
			{
				foreach (object o in this.operators)
				{
					if (o is IDisposable)
					{
						(o as IDisposable).Dispose();
					}
				}
			}
		}

		#endregion
	}
}
