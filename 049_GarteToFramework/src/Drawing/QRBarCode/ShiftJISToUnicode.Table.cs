using System.Collections.Generic;
using System.Text;

namespace GarteTo.Framework.Drawing.QRBarCode
{
	internal partial class ShiftJISToUnicode
	{
		/// <summary>
		/// Fills the table from the runtime's Shift JIS encoding (code page 932) with every
		/// double-byte character of the two ranges that QR Kanji mode encodes, 0x8140 to 0x9FFC and
		/// 0xE040 to 0xEBBF. A code is taken only when it decodes to one character that encodes back
		/// to the same code, so duplicate and unassigned codes are left out.
		/// </summary>
		static ShiftJISToUnicode()
		{
			JIStoUnicode = new Dictionary<int, int>();
			Encoding shiftJis = Encoding.GetEncoding(932);
			AddRange(shiftJis, 0x81, 0x9F);
			AddRange(shiftJis, 0xE0, 0xEB);
		}

		private static void AddRange(Encoding shiftJis, int firstLead, int lastLead)
		{
			byte[] code = new byte[2];
			for (int lead = firstLead; lead <= lastLead; lead++)
			{
				for (int trail = 0x40; trail <= 0xFC; trail++)
				{
					if (trail == 0x7F)
					{
						continue;
					}
					code[0] = (byte)lead;
					code[1] = (byte)trail;
					string text = shiftJis.GetString(code);
					if (text.Length != 1 || text[0] < 0x100 || JIStoUnicode.ContainsKey(text[0]))
					{
						continue;
					}
					byte[] back = shiftJis.GetBytes(text);
					if (back.Length == 2 && back[0] == code[0] && back[1] == code[1])
					{
						JIStoUnicode.Add(text[0], (lead << 8) | trail);
					}
				}
			}
		}
	}
}
