using System;
using System.Collections.Generic;
using System.Text;

namespace GarteTo.Writers.Flash.Tests
{
	/// <summary>
	/// Reads back what the tests need of an uncompressed SWF: the header, the tag list and the
	/// shape records of a DefineShape3 tag, written as "M x,y f s", "L x,y", "Q cx,cy x,y" with
	/// absolute coordinates in twips.
	/// </summary>
	internal class SwfReader
	{
		private readonly byte[] data;
		private int pos;
		private int bit;

		public SwfReader(byte[] data, int pos)
		{
			this.data = data;
			this.pos = pos;
		}

		public int Position { get { Align(); return pos; } }

		public uint U(int n)
		{
			uint v = 0;
			for (int i = 0; i < n; i++)
			{
				v = (v << 1) | (uint)((data[pos] >> (7 - bit)) & 1);
				if (++bit == 8) { bit = 0; pos++; }
			}
			return v;
		}

		public int S(int n)
		{
			uint v = U(n);
			return n > 0 && (v & (1u << (n - 1))) != 0 ? (int)(v | ~((1u << n) - 1)) : (int)v;
		}

		public void Align()
		{
			if (bit != 0) { bit = 0; pos++; }
		}

		public int UI8() { Align(); return data[pos++]; }
		public int UI16() { return UI8() | UI8() << 8; }
		public int UI32() { return UI16() | UI16() << 16; }

		public int[] Rect()
		{
			int n = (int)U(5);
			int[] r = { S(n), S(n), S(n), S(n) };
			Align();
			return r;
		}

		/// <summary>Tags as {code, body offset, body length}, up to and including End.</summary>
		public List<int[]> Tags()
		{
			List<int[]> tags = new List<int[]>();
			int code;
			do
			{
				int h = UI16();
				code = h >> 6;
				int len = h & 0x3F;
				if (len == 0x3F) len = UI32();
				tags.Add(new int[] { code, pos, len });
				pos += len;
			}
			while (code != 0);
			return tags;
		}

		/// <summary>Decodes the records of the DefineShape3 body that starts here (solid fills only).</summary>
		public List<string> ShapeRecords()
		{
			UI16();
			Rect();
			for (int i = UI8(); i > 0; i--) { UI8(); UI32(); }
			for (int i = UI8(); i > 0; i--) { UI16(); UI32(); }
			int bits = UI8();
			int fillBits = bits >> 4, lineBits = bits & 15;
			List<string> records = new List<string>();
			int x = 0, y = 0;
			while (true)
			{
				if (U(1) == 0)
				{
					uint flags = U(5);
					if (flags == 0) return records;
					int n = (int)U(5);
					x = S(n); y = S(n);
					uint f = (flags & 2) != 0 ? U(fillBits) : 0;
					if ((flags & 4) != 0) U(fillBits);
					uint s = (flags & 8) != 0 ? U(lineBits) : 0;
					records.Add(string.Format("M{0},{1} f{2} s{3}", x, y, f, s));
				}
				else if (U(1) == 1)
				{
					int n = (int)U(4) + 2;
					if (U(1) == 1) { x += S(n); y += S(n); }
					else if (U(1) == 1) y += S(n);
					else x += S(n);
					records.Add(string.Format("L{0},{1}", x, y));
				}
				else
				{
					int n = (int)U(4) + 2;
					int cx = x + S(n), cy = y + S(n);
					x = cx + S(n); y = cy + S(n);
					records.Add(string.Format("Q{0},{1} {2},{3}", cx, cy, x, y));
				}
			}
		}

		public string String()
		{
			StringBuilder s = new StringBuilder();
			int c;
			while ((c = UI8()) != 0) s.Append((char)c);
			return s.ToString();
		}
	}
}
