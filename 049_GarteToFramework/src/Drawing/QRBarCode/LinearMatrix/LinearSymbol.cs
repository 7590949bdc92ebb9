using System;
using System.Text;

namespace GarteTo.Framework.Drawing.QRBarCode.LinearMatrix
{
	/// <summary>
	/// A linear symbol as a row of modules, each one module wide: '0' a space, '1' a bar, '2' a short
	/// bar standing on the base line (PostNet), '3' a guard bar that reaches down into the label (EAN/UPC).
	/// Text is the human readable line printed with the symbol.
	/// </summary>
	internal class LinearSymbol
	{
		private StringBuilder modules = new StringBuilder();
		private string text;

		public string Modules
		{
			get { return modules.ToString(); }
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		/// <summary>
		/// Appends modules given as widths, bar and space by turns, the first a bar.
		/// </summary>
		public void AppendWidths(string widths)
		{
			AppendWidths(widths, '1');
		}

		/// <summary>
		/// Appends modules given as widths, bar and space by turns, the first a bar drawn with barModule.
		/// </summary>
		public void AppendWidths(string widths, char barModule)
		{
			for (int i = 0; i < widths.Length; i++)
				modules.Append(i % 2 == 0 ? barModule : '0', widths[i] - '0');
		}

		/// <summary>
		/// Appends modules given as '0' and '1'; '1' is drawn with barModule.
		/// </summary>
		public void AppendModules(string bits, char barModule)
		{
			foreach (char c in bits)
				modules.Append(c == '1' ? barModule : '0');
		}

		/// <summary>
		/// Throws when the value holds a character the symbology cannot encode.
		/// </summary>
		public static void CheckCharacters(string value, string alphabet, BarCodeType type)
		{
			foreach (char c in value)
				if (alphabet.IndexOf(c) < 0)
					throw new ArgumentException(string.Format("Character '{0}' cannot be encoded in {1}", c, type));
		}

		/// <summary>
		/// Throws unless the value holds digits only and as many as one of the given lengths.
		/// </summary>
		public static void CheckDigits(string value, BarCodeType type, params int[] lengths)
		{
			CheckCharacters(value, "0123456789", type);
			if (lengths.Length > 0 && Array.IndexOf(lengths, value.Length) < 0)
				throw new ArgumentException(string.Format("{0} takes {1} digits", type, string.Join(" or ", Array.ConvertAll(lengths, delegate(int l) { return l.ToString(); }))));
		}
	}
}
