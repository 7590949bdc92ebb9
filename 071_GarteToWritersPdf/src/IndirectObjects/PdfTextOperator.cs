/*
 * Holds one run of page text together with its font: creating it registers every character with
 * the font, and ToString later returns the font's encoding of the text.
 */
using System;

namespace GarteTo.Writers.Pdf.IndirectObjects
{
	/// <summary>
	/// Представляет объект содержащий строку для вывода на страницу в PDF-документе.
	/// </summary>
	internal class PdfTextOperator: IDisposable
	{
		private string text;

		private PdfBaseFont font;

		public PdfTextOperator(string text, PdfBaseFont font)
		{
			this.text = text;
			this.font = font;
			foreach (char ch in text)
			{
				font.AddChar(ch);
			}
		}

		public override string ToString()
		{
			return this.font.GetCodingText(this.text);
		}

		#region IDisposable Members

		public void Dispose()
		{
			if (this.font != null)
			{
				this.font.Dispose();
				// Clearing the reference makes a second Dispose call do nothing.
				this.font = null;
			}
		
		}

		#endregion
	}
}
