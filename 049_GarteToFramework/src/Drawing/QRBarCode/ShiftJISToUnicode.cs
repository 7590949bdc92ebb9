/*
 * Looks up a Unicode code point in the static JIStoUnicode table, which both methods query with
 * the Unicode value as the key and read a Shift JIS code from.
 */
using System.Collections.Generic;

namespace GarteTo.Framework.Drawing.QRBarCode
{
	partial class ShiftJISToUnicode
	{
		static Dictionary<int, int> JIStoUnicode;



		internal static bool IsKanjiSymbol( int unicode )
		{
			return JIStoUnicode.ContainsKey( unicode );
		}

		internal static int GetShiftJISFromUnicode( int unicode )
		{
			int result;
			// An unmapped code point raises the builder's Kanji-symbol exception, which is given
			// the code point's decimal text.
			if( !JIStoUnicode.TryGetValue( unicode, out result ) )
			{
				throw ExceptionBuilder.GetKanjiSymbolJISCode( unicode.ToString() );
			}
			return result;
		}
	}
}
