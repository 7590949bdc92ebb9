/*
 * Maps each of the 45 characters allowed in QR alphanumeric mode to a value from 0 to 44. Digits
 * keep their face value, capitals A to Z take 10 to 35, and the nine symbols space $ % * + - . / :
 * take 36 to 44.
 */
using System.Collections.Generic;

namespace GarteTo.Framework.Drawing.QRBarCode
{
	internal class AlphanumericModeTable
	{
		private static Dictionary<char, int> Table;

		static AlphanumericModeTable()
		{
			Table = new Dictionary<char, int>();
			Table.Add('0', 0);
			Table.Add('1', 1);
			Table.Add('2', 2);
			Table.Add('3', 3);
			Table.Add('4', 4);
			Table.Add('5', 5);
			Table.Add('6', 6);
			Table.Add('7', 7);
			Table.Add('8', 8);
			Table.Add('9', 9);

			Table.Add('A', 10);
			Table.Add('B', 11);
			Table.Add('C', 12);
			Table.Add('D', 13);
			Table.Add('E', 14);
			Table.Add('F', 15);
			Table.Add('G', 16);
			Table.Add('H', 17);
			Table.Add('I', 18);
			Table.Add('J', 19);
			Table.Add('K', 20);
			Table.Add('L', 21);
			Table.Add('M', 22);
			Table.Add('N', 23);
			Table.Add('O', 24); 
			Table.Add('P', 25);
			Table.Add('Q', 26);
			Table.Add('R', 27);
			Table.Add('S', 28);
			Table.Add('T', 29);
			Table.Add('U', 30);
			Table.Add('V', 31);
			Table.Add('W', 32);
			Table.Add('X', 33);
			Table.Add('Y', 34);
			Table.Add('Z', 35);

			Table.Add(' ', 36);
			Table.Add('$', 37);
			Table.Add('%', 38);
			Table.Add('*', 39);
			Table.Add('+', 40);
			Table.Add('-', 41);
			Table.Add('.', 42);
			Table.Add('/', 43);
			Table.Add(':', 44);
		}

		/// <summary>
		/// Returns the code for a character, for example 'K' gives 20. A character not in the
		/// table, such as lowercase 'a', raises the unknown-symbol exception.
		/// </summary>
		internal static int GetSymbolCode(char symbol)
		{
			int value = 0;
			if(!Table.TryGetValue(symbol, out value))
				throw ExceptionBuilder.GetUnknownSymbolException(symbol.ToString());
			return value;
		}
	}
}
