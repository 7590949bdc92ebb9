using System;
using System.Text;

namespace GarteTo.Framework.Drawing.QRBarCode.LinearMatrix.EAN
{
	/// <summary>
	/// The EAN/UPC family (EAN-8, EAN-13, JAN, UPC-A, UPC-E and the 2 and 5 digit add-ons) after
	/// ISO/IEC 15420: seven module digit codes in the sets L, G and R between guard bars.
	/// </summary>
	internal static class EANEncoder
	{
		/// <summary>Set L; R is L inverted and G is R reversed.</summary>
		private static readonly string[] LCodes = { "0001101", "0011001", "0010011", "0111101", "0100011", "0110001", "0101111", "0111011", "0110111", "0001011" };
		/// <summary>Sets of the six left digits of EAN-13, chosen by its first digit.</summary>
		private static readonly string[] EAN13Parity = { "LLLLLL", "LLGLGG", "LLGGLG", "LLGGGL", "LGLLGG", "LGGLLG", "LGGGLL", "LGLGLG", "LGLGGL", "LGGLGL" };
		/// <summary>UPC-E sets for number system 0, chosen by the check digit (E = G, O = L); system 1 swaps them.</summary>
		private static readonly string[] UPCEParity = { "EEEOOO", "EEOEOO", "EEOOEO", "EEOOOE", "EOEEOO", "EOOEEO", "EOOOEE", "EOEOEO", "EOEOOE", "EOOEOE" };
		private static readonly string[] Supp5Parity = { "GGLLL", "GLGLL", "GLLGL", "GLLLG", "LGGLL", "LLGGL", "LLLGG", "LGLGL", "LGLLG", "LLGLG" };
		private static readonly string[] Supp2Parity = { "LL", "LG", "GL", "GG" };

		public static LinearSymbol Encode(BarCodeType type, string value)
		{
			switch (type)
			{
				case BarCodeType.CodeEAN8:
				case BarCodeType.CodeJAN8:
					return EncodeEAN(Complete(value, 8, type));
				case BarCodeType.CodeEAN13:
				case BarCodeType.CodeJAN13:
					return EncodeEAN(Complete(value, 13, type));
				case BarCodeType.CodeUPC_A:
					LinearSymbol upcA = EncodeEAN("0" + Complete(value, 12, type));
					upcA.Text = upcA.Text.Substring(1);
					return upcA;
				case BarCodeType.CodeUPC_E0:
					return EncodeUPCE(value, 0, type);
				case BarCodeType.CodeUPC_E1:
					return EncodeUPCE(value, 1, type);
				case BarCodeType.CodeUPC_Supp2:
					LinearSymbol.CheckDigits(value, type, 2);
					return EncodeSupplement(value, Supp2Parity[int.Parse(value) % 4]);
				default:
					LinearSymbol.CheckDigits(value, type, 5);
					int sum = 0;
					for (int i = 0; i < 5; i++)
						sum += (value[i] - '0') * (i % 2 == 0 ? 3 : 9);
					return EncodeSupplement(value, Supp5Parity[sum % 10]);
			}
		}

		/// <summary>
		/// The modulo 10 check digit: digits weighted 3 and 1 by turns from the rightmost one.
		/// </summary>
		public static int CheckDigit(string digits)
		{
			int sum = 0;
			for (int i = 0; i < digits.Length; i++)
				sum += (digits[digits.Length - 1 - i] - '0') * (i % 2 == 0 ? 3 : 1);
			return (10 - sum % 10) % 10;
		}

		/// <summary>
		/// Appends the check digit to a value one digit short, or checks the one it ends with.
		/// </summary>
		private static string Complete(string value, int length, BarCodeType type)
		{
			LinearSymbol.CheckDigits(value, type, length - 1, length);
			string data = value.Substring(0, length - 1);
			char check = (char)('0' + CheckDigit(data));
			if (value.Length == length && value[length - 1] != check)
				throw new ArgumentException(string.Format("Invalid check digit of {0}: {1} expected", type, check));
			return data + check;
		}

		private static string Code(char digit, char set)
		{
			string l = LCodes[digit - '0'];
			if (set == 'L')
				return l;
			StringBuilder r = new StringBuilder(7);
			foreach (char c in l)
				r.Append(c == '0' ? '1' : '0');
			if (set == 'R')
				return r.ToString();
			char[] g = r.ToString().ToCharArray();
			Array.Reverse(g);
			return new string(g);
		}

		/// <summary>
		/// EAN-13 (13 digits, the first one set by the parity of the left half) or EAN-8 (8 digits).
		/// </summary>
		private static LinearSymbol EncodeEAN(string digits)
		{
			LinearSymbol symbol = new LinearSymbol();
			symbol.Text = digits;
			int first = digits.Length == 13 ? 1 : 0;
			int half = (digits.Length - first) / 2;
			string parity = first == 1 ? EAN13Parity[digits[0] - '0'] : "LLLL";
			symbol.AppendModules("101", '3');
			for (int i = 0; i < half; i++)
				symbol.AppendModules(Code(digits[first + i], parity[i]), '1');
			symbol.AppendModules("01010", '3');
			for (int i = first + half; i < digits.Length; i++)
				symbol.AppendModules(Code(digits[i], 'R'), '1');
			symbol.AppendModules("101", '3');
			return symbol;
		}

		/// <summary>
		/// UPC-E: six digits (and optionally their check digit) of a zero-suppressed UPC-A number in
		/// number system 0 or 1; the check digit of the expanded number sets the parity.
		/// </summary>
		private static LinearSymbol EncodeUPCE(string value, int numberSystem, BarCodeType type)
		{
			LinearSymbol.CheckDigits(value, type, 6, 7);
			string d = value.Substring(0, 6);
			string expanded;
			switch (d[5])
			{
				case '0':
				case '1':
				case '2':
					expanded = d.Substring(0, 2) + d[5] + "0000" + d.Substring(2, 3);
					break;
				case '3':
					expanded = d.Substring(0, 3) + "00000" + d.Substring(3, 2);
					break;
				case '4':
					expanded = d.Substring(0, 4) + "00000" + d[4];
					break;
				default:
					expanded = d.Substring(0, 5) + "0000" + d[5];
					break;
			}
			int check = CheckDigit(numberSystem + expanded);
			if (value.Length == 7 && value[6] - '0' != check)
				throw new ArgumentException(string.Format("Invalid check digit of {0}: {1} expected", type, check));
			LinearSymbol symbol = new LinearSymbol();
			symbol.Text = numberSystem.ToString() + d + check;
			string parity = UPCEParity[check];
			symbol.AppendModules("101", '3');
			for (int i = 0; i < 6; i++)
				symbol.AppendModules(Code(d[i], (parity[i] == 'E') == (numberSystem == 0) ? 'G' : 'L'), '1');
			symbol.AppendModules("010101", '3');
			return symbol;
		}

		/// <summary>
		/// A 2 or 5 digit add-on: start 1011, then the digits in the given sets, separated by 01.
		/// </summary>
		private static LinearSymbol EncodeSupplement(string digits, string parity)
		{
			LinearSymbol symbol = new LinearSymbol();
			symbol.Text = digits;
			symbol.AppendModules("1011", '1');
			for (int i = 0; i < digits.Length; i++)
			{
				if (i > 0)
					symbol.AppendModules("01", '1');
				symbol.AppendModules(Code(digits[i], parity[i]), '1');
			}
			return symbol;
		}
	}
}
