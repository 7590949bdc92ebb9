using System;
using System.Collections.Generic;
using System.Text;
using GarteTo.Framework.Drawing.QRBarCode.LinearMatrix.EAN;

namespace GarteTo.Framework.Drawing.QRBarCode.LinearMatrix
{
	/// <summary>
	/// Encodes a value in one of the linear symbologies of BarCodeType. Narrow elements are one module
	/// wide, wide ones three (2 of 5, Code 39, Codabar).
	/// </summary>
	internal static class LinearEncoder
	{
		#region Tables

		/// <summary>2 of 5 digits: the five elements, 1 wide and 0 narrow.</summary>
		private static readonly string[] TwoOfFive = { "00110", "10001", "01001", "11000", "00101", "10100", "01100", "00011", "10010", "01010" };

		private const string Code39Alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%*";
		/// <summary>Code 39: nine elements, bar first, a set bit (from bit 8 down) is a wide one.</summary>
		private static readonly int[] Code39Patterns = {
			0x034, 0x121, 0x061, 0x160, 0x031, 0x130, 0x070, 0x025, 0x124, 0x064,
			0x109, 0x049, 0x148, 0x019, 0x118, 0x058, 0x00D, 0x10C, 0x04C, 0x01C,
			0x103, 0x043, 0x142, 0x013, 0x112, 0x052, 0x007, 0x106, 0x046, 0x016,
			0x181, 0x0C1, 0x1C0, 0x091, 0x190, 0x0D0, 0x085, 0x184, 0x0C4, 0x0A8,
			0x0A2, 0x08A, 0x02A, 0x094 };

		/// <summary>Code 93; a, b, c, d are the shifts ($), (%), (/), (+).</summary>
		private const string Code93Alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%abcd*";
		/// <summary>Code 93: nine modules from bit 8 down, 1 a bar.</summary>
		private static readonly int[] Code93Patterns = {
			0x114, 0x148, 0x144, 0x142, 0x128, 0x124, 0x122, 0x150, 0x112, 0x10A,
			0x1A8, 0x1A4, 0x1A2, 0x194, 0x192, 0x18A, 0x168, 0x164, 0x162, 0x134,
			0x11A, 0x158, 0x14C, 0x146, 0x12C, 0x116, 0x1B4, 0x1B2, 0x1AC, 0x1A6,
			0x196, 0x19A, 0x16C, 0x166, 0x136, 0x13A, 0x12E, 0x1D4, 0x1D2, 0x1CA,
			0x16E, 0x176, 0x1AE, 0x126, 0x1DA, 0x1D6, 0x132, 0x15E };

		/// <summary>Code 128 symbol values 0 to 106 as widths, bar first; 106 is the stop.</summary>
		private static readonly string[] Code128Patterns = {
			"212222", "222122", "222221", "121223", "121322", "131222", "122213", "122312", "132212", "221213",
			"221312", "231212", "112232", "122132", "122231", "113222", "123122", "123221", "223211", "221132",
			"221231", "213212", "223112", "312131", "311222", "321122", "321221", "312212", "322112", "322211",
			"212123", "212321", "232121", "111323", "131123", "131321", "112313", "132113", "132311", "211313",
			"231113", "231311", "112133", "112331", "132131", "113123", "113321", "133121", "313121", "211331",
			"231131", "213113", "213311", "213131", "311123", "311321", "331121", "312113", "312311", "332111",
			"314111", "221411", "431111", "111224", "111422", "121124", "121421", "141122", "141221", "112214",
			"112412", "122114", "122411", "142112", "142211", "241211", "221114", "413111", "241112", "134111",
			"111242", "121142", "121241", "114212", "124112", "124211", "411212", "421112", "421211", "212141",
			"214121", "412121", "111143", "111341", "131141", "114113", "114311", "411113", "411311", "113141",
			"114131", "311141", "411131", "211412", "211214", "211232", "2331112" };
		private const int Fnc1 = 102;
		private const int Stop = 106;
		/// <summary>Stands for FNC1 in the data of an EAN-128 value.</summary>
		private const char Fnc1Char = '\u00F1';
		/// <summary>Application identifiers (first two digits) whose data has a predefined length and needs no FNC1 after it.</summary>
		private const string FixedLengthIdentifiers = "00 01 02 03 04 11 12 13 14 15 16 17 18 19 20 31 32 33 34 35 36 41";

		private const string CodabarAlphabet = "0123456789-$:/.+ABCD";
		/// <summary>Codabar: seven elements, bar first, a set bit (from bit 6 down) is a wide one.</summary>
		private static readonly int[] CodabarPatterns = {
			0x003, 0x006, 0x009, 0x060, 0x012, 0x042, 0x021, 0x024, 0x030, 0x048,
			0x00C, 0x018, 0x045, 0x051, 0x054, 0x015, 0x01A, 0x029, 0x00B, 0x00E };

		/// <summary>PostNet digits: five bars, 1 a full bar and 0 a half bar.</summary>
		private static readonly string[] PostNetPatterns = { "11000", "00011", "00101", "00110", "01001", "01010", "01100", "10001", "10010", "10100" };

		#endregion

		/// <summary>
		/// Encodes the value; throws ArgumentException when the symbology cannot hold it.
		/// </summary>
		public static LinearSymbol Encode(BarCodeType type, string value)
		{
			if (value == null)
				value = string.Empty;
			switch (type)
			{
				case BarCodeType.Code_2_5_interleaved:
				case BarCodeType.Code_2_5_industrial:
				case BarCodeType.Code_2_5_matrix:
					return EncodeTwoOfFive(type, value);
				case BarCodeType.Code39:
				case BarCodeType.Code39Extended:
					return EncodeCode39(type, value);
				case BarCodeType.Code93:
				case BarCodeType.Code93Extended:
					return EncodeCode93(type, value);
				case BarCodeType.Code128A:
					return EncodeCode128(value, value, 0, false);
				case BarCodeType.Code128B:
					return EncodeCode128(value, value, 1, false);
				case BarCodeType.Code128C:
					return EncodeCode128(value, value, 2, false);
				case BarCodeType.Code128:
					return EncodeCode128(value, value, -1, false);
				case BarCodeType.CodeEAN128A:
					return EncodeCode128(value, GS1Data(value), 0, true);
				case BarCodeType.CodeEAN128B:
					return EncodeCode128(value, GS1Data(value), 1, true);
				case BarCodeType.CodeEAN128C:
					return EncodeCode128(value, GS1Data(value), 2, true);
				case BarCodeType.CodeEAN128:
					return EncodeCode128(value, GS1Data(value), -1, true);
				case BarCodeType.CodeMSI:
					return EncodeMSI(value);
				case BarCodeType.CodePostNet:
					return EncodePostNet(value);
				case BarCodeType.CodeCodabar:
					return EncodeCodabar(value);
				case BarCodeType.CodeEAN8:
				case BarCodeType.CodeJAN8:
				case BarCodeType.CodeEAN13:
				case BarCodeType.CodeJAN13:
				case BarCodeType.CodeUPC_A:
				case BarCodeType.CodeUPC_E0:
				case BarCodeType.CodeUPC_E1:
				case BarCodeType.CodeUPC_Supp2:
				case BarCodeType.CodeUPC_Supp5:
					return EANEncoder.Encode(type, value);
				default:
					throw new ArgumentException(string.Format("{0} is not supported", type));
			}
		}

		/// <summary>
		/// Writes the elements of a pattern whose set bits mark wide elements: narrow 1, wide 3.
		/// </summary>
		private static string WideBits(int pattern, int count)
		{
			StringBuilder widths = new StringBuilder(count);
			for (int i = count - 1; i >= 0; i--)
				widths.Append((pattern & (1 << i)) != 0 ? '3' : '1');
			return widths.ToString();
		}

		private static string WideFlags(string flags)
		{
			return flags.Replace('1', '3').Replace('0', '1');
		}

		#region 2 of 5

		private static LinearSymbol EncodeTwoOfFive(BarCodeType type, string value)
		{
			LinearSymbol.CheckDigits(value, type);
			LinearSymbol symbol = new LinearSymbol();
			symbol.Text = value;
			if (type == BarCodeType.Code_2_5_interleaved)
			{
				// Digits go in pairs: the first one in the bars, the second one in the spaces.
				if (value.Length % 2 == 1)
					value = "0" + value;
				symbol.AppendWidths("1111");
				for (int i = 0; i < value.Length; i += 2)
				{
					string bars = WideFlags(TwoOfFive[value[i] - '0']);
					string spaces = WideFlags(TwoOfFive[value[i + 1] - '0']);
					StringBuilder widths = new StringBuilder(10);
					for (int j = 0; j < 5; j++)
						widths.Append(bars[j]).Append(spaces[j]);
					symbol.AppendWidths(widths.ToString());
				}
				symbol.AppendWidths("311");
			}
			else if (type == BarCodeType.Code_2_5_industrial)
			{
				// Only the bars carry data; every space is narrow.
				symbol.AppendWidths("313111");
				foreach (char c in value)
				{
					string bars = WideFlags(TwoOfFive[c - '0']);
					StringBuilder widths = new StringBuilder(10);
					foreach (char bar in bars)
						widths.Append(bar).Append('1');
					symbol.AppendWidths(widths.ToString());
				}
				symbol.AppendWidths("31113");
			}
			else
			{
				// Three bars and two spaces per digit and a narrow space between digits.
				symbol.AppendWidths("411111");
				foreach (char c in value)
					symbol.AppendWidths(WideFlags(TwoOfFive[c - '0']) + "1");
				symbol.AppendWidths("41111");
			}
			return symbol;
		}

		#endregion

		#region Code 39 and Code 93

		/// <summary>
		/// The full ASCII form of a character in Code 39: itself, or a shift ($, %, / or +) and a letter.
		/// </summary>
		private static string FullAscii(char c, BarCodeType type)
		{
			int a = c;
			if (a == 32 || a == 45 || a == 46 || (a >= 48 && a <= 57) || (a >= 65 && a <= 90))
				return c.ToString();
			if (a == 0)
				return "%U";
			if (a < 27)
				return "$" + (char)('A' + a - 1);
			if (a < 32)
				return "%" + (char)('A' + a - 27);
			if (a < 45)
				return "/" + (char)('A' + a - 33);
			if (a == 47)
				return "/O";
			if (a == 58)
				return "/Z";
			if (a < 64)
				return "%" + (char)('F' + a - 59);
			if (a == 64)
				return "%V";
			if (a < 96)
				return "%" + (char)('K' + a - 91);
			if (a == 96)
				return "%W";
			if (a < 123)
				return "+" + (char)('A' + a - 97);
			if (a < 128)
				return "%" + (char)('P' + a - 123);
			throw new ArgumentException(string.Format("Character '{0}' cannot be encoded in {1}", c, type));
		}

		private static string ToFullAscii(string value, BarCodeType type)
		{
			StringBuilder data = new StringBuilder();
			foreach (char c in value)
				data.Append(FullAscii(c, type));
			return data.ToString();
		}

		private static LinearSymbol EncodeCode39(BarCodeType type, string value)
		{
			string data = type == BarCodeType.Code39Extended ? ToFullAscii(value, type) : value;
			LinearSymbol.CheckCharacters(data, Code39Alphabet.Substring(0, 43), type);
			LinearSymbol symbol = new LinearSymbol();
			symbol.Text = value;
			// Characters are framed by the start/stop '*' and parted by a narrow space.
			data = "*" + data + "*";
			for (int i = 0; i < data.Length; i++)
				symbol.AppendWidths(WideBits(Code39Patterns[Code39Alphabet.IndexOf(data[i])], 9) + (i < data.Length - 1 ? "1" : ""));
			return symbol;
		}

		private static LinearSymbol EncodeCode93(BarCodeType type, string value)
		{
			string data = value;
			if (type == BarCodeType.Code93Extended)
			{
				// The full ASCII shifts of Code 93 are its own characters ($), (%), (/), (+).
				StringBuilder shifted = new StringBuilder();
				foreach (char c in value)
				{
					string full = FullAscii(c, type);
					if (full.Length == 2)
						full = "abcd"["$%/+".IndexOf(full[0])] + full.Substring(1);
					shifted.Append(full);
				}
				data = shifted.ToString();
			}
			LinearSymbol.CheckCharacters(data, Code93Alphabet.Substring(0, type == BarCodeType.Code93Extended ? 47 : 43), type);
			List<int> values = new List<int>();
			foreach (char c in data)
				values.Add(Code93Alphabet.IndexOf(c));
			// Check characters C (weights 1 to 20 from the right) and K (1 to 15, over C too), modulo 47.
			values.Add(Code93Check(values, 20));
			values.Add(Code93Check(values, 15));
			LinearSymbol symbol = new LinearSymbol();
			symbol.Text = value;
			symbol.AppendModules(Bits(Code93Patterns[47], 9), '1');
			foreach (int v in values)
				symbol.AppendModules(Bits(Code93Patterns[v], 9), '1');
			symbol.AppendModules(Bits(Code93Patterns[47], 9) + "1", '1');
			return symbol;
		}

		private static int Code93Check(List<int> values, int maxWeight)
		{
			int sum = 0;
			for (int i = 0; i < values.Count; i++)
				sum += values[values.Count - 1 - i] * (i % maxWeight + 1);
			return sum % 47;
		}

		private static string Bits(int pattern, int count)
		{
			return Convert.ToString(pattern, 2).PadLeft(count, '0');
		}

		#endregion

		#region Code 128 and EAN-128

		/// <summary>
		/// The data of an EAN-128 value: "(01)0950...(10)AB" loses its parentheses and gets FNC1 after
		/// each field of variable length that another field follows.
		/// </summary>
		private static string GS1Data(string value)
		{
			if (!value.StartsWith("("))
				return value;
			StringBuilder data = new StringBuilder();
			string[] fields = value.Substring(1).Split('(');
			for (int i = 0; i < fields.Length; i++)
			{
				string[] parts = fields[i].Split(')');
				if (parts.Length != 2 || parts[0].Length < 2)
					throw new ArgumentException("Invalid application identifier in " + value);
				data.Append(parts[0]).Append(parts[1]);
				if (i < fields.Length - 1 && FixedLengthIdentifiers.IndexOf(parts[0].Substring(0, 2)) % 3 != 0)
					data.Append(Fnc1Char);
			}
			return data.ToString();
		}

		private static int DigitRun(string data, int start)
		{
			int i = start;
			while (i < data.Length && char.IsDigit(data[i]) && data[i] < 128)
				i++;
			return i - start;
		}

		/// <summary>
		/// Code set A (0) or B (1) for the character at start: the current one if it holds it, else
		/// the set of the first control character or lower case letter ahead.
		/// </summary>
		private static int ChooseAB(string data, int start, int current)
		{
			char c = data[start];
			if (current == 0 && c < 96 || current == 1 && c >= 32)
				return current;
			for (int i = start; i < data.Length; i++)
			{
				if (data[i] == Fnc1Char)
					continue;
				if (data[i] < 32)
					return 0;
				if (data[i] >= 96)
					return 1;
			}
			return 1;
		}

		/// <summary>
		/// Encodes in code set A (0), B (1), C (2), or (-1) switching sets so that runs of four and more
		/// digits go in pairs in set C.
		/// </summary>
		private static LinearSymbol EncodeCode128(string text, string data, int fixedSet, bool gs1)
		{
			BarCodeType type = gs1 ? BarCodeType.CodeEAN128 : BarCodeType.Code128;
			List<int> values = new List<int>();
			int set = -1;
			int i = 0;
			while (i < data.Length)
			{
				char c = data[i];
				if (c == Fnc1Char && set >= 0)
				{
					values.Add(Fnc1);
					i++;
					continue;
				}
				int next = fixedSet;
				if (next < 0)
				{
					int digits = DigitRun(data, i);
					if (digits >= 4 || set == 2 && digits >= 2 || set == -1 && digits >= 2 && digits == data.Length && digits % 2 == 0)
						next = digits % 2 == 1 && set != 2 ? ChooseAB(data, i, set) : 2;
					else
						next = ChooseAB(data, i, set);
				}
				if (next != set)
				{
					// Start A, B, C are 103 to 105; the switches to A, B, C are 101, 100, 99.
					values.Add(set < 0 ? 103 + next : 101 - next);
					if (set < 0 && gs1)
						values.Add(Fnc1);
					set = next;
				}
				if (set == 2)
				{
					if (DigitRun(data, i) < 2)
						throw new ArgumentException(string.Format("Code set C of {0} takes pairs of digits", type));
					values.Add(int.Parse(data.Substring(i, 2)));
					i += 2;
					continue;
				}
				if (c > 127 || set == 0 && c >= 96 || set == 1 && c < 32)
					throw new ArgumentException(string.Format("Character '{0}' cannot be encoded in code set {1} of {2}", c, (char)('A' + set), type));
				values.Add(c < 32 ? c + 64 : c - 32);
				i++;
			}
			if (values.Count == 0)
			{
				values.Add(103 + Math.Max(fixedSet, 1));
				if (gs1)
					values.Add(Fnc1);
			}
			// The check value: the start value plus each value times its position, modulo 103.
			int sum = values[0];
			for (int k = 1; k < values.Count; k++)
				sum += k * values[k];
			values.Add(sum % 103);
			values.Add(Stop);
			LinearSymbol symbol = new LinearSymbol();
			symbol.Text = text;
			foreach (int v in values)
				symbol.AppendWidths(Code128Patterns[v]);
			return symbol;
		}

		#endregion

		#region MSI, PostNet, Codabar

		/// <summary>
		/// The modulo 10 (Luhn) check digit: every second digit from the rightmost one doubled, the
		/// digits of all summed.
		/// </summary>
		public static int Modulo10Luhn(string digits)
		{
			int sum = 0;
			for (int i = 0; i < digits.Length; i++)
			{
				int d = digits[digits.Length - 1 - i] - '0';
				if (i % 2 == 0)
					d = d * 2 > 9 ? d * 2 - 9 : d * 2;
				sum += d;
			}
			return (10 - sum % 10) % 10;
		}

		/// <summary>
		/// MSI (modified Plessey) with its modulo 10 check digit: each digit four bits, high bit first,
		/// a 1 bit a wide bar and narrow space, a 0 bit the other way round.
		/// </summary>
		private static LinearSymbol EncodeMSI(string value)
		{
			LinearSymbol.CheckDigits(value, BarCodeType.CodeMSI);
			string data = value + Modulo10Luhn(value);
			LinearSymbol symbol = new LinearSymbol();
			symbol.Text = data;
			symbol.AppendWidths("21");
			foreach (char c in data)
				for (int bit = 3; bit >= 0; bit--)
					symbol.AppendWidths(((c - '0') & (1 << bit)) != 0 ? "21" : "12");
			symbol.AppendWidths("121");
			return symbol;
		}

		/// <summary>
		/// PostNet: full frame bars around the digits and their check digit (the sum of all made a
		/// multiple of 10), each digit five bars of which two are full.
		/// </summary>
		private static LinearSymbol EncodePostNet(string value)
		{
			LinearSymbol.CheckDigits(value, BarCodeType.CodePostNet, 5, 9, 11);
			int sum = 0;
			foreach (char c in value)
				sum += c - '0';
			LinearSymbol symbol = new LinearSymbol();
			symbol.Text = value;
			symbol.AppendModules("10", '1');
			foreach (char c in value + (10 - sum % 10) % 10)
				foreach (char bar in PostNetPatterns[c - '0'])
					symbol.AppendModules("10", bar == '1' ? '1' : '2');
			symbol.AppendModules("1", '1');
			return symbol;
		}

		/// <summary>
		/// Codabar: the value between start and stop characters A to D; A and B are added when the
		/// value brings none.
		/// </summary>
		private static LinearSymbol EncodeCodabar(string value)
		{
			string data = value;
			if (data.Length < 2 || "ABCD".IndexOf(data[0]) < 0 || "ABCD".IndexOf(data[data.Length - 1]) < 0)
				data = "A" + data + "B";
			LinearSymbol.CheckCharacters(data.Substring(1, data.Length - 2), CodabarAlphabet.Substring(0, 16), BarCodeType.CodeCodabar);
			LinearSymbol symbol = new LinearSymbol();
			symbol.Text = value;
			for (int i = 0; i < data.Length; i++)
				symbol.AppendWidths(WideBits(CodabarPatterns[CodabarAlphabet.IndexOf(data[i])], 7) + (i < data.Length - 1 ? "1" : ""));
			return symbol;
		}

		#endregion
	}
}
