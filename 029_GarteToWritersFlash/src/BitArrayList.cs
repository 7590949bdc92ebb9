namespace GarteTo.Writers.Flash
{
#region Using directives

using System.Collections;

#endregion

	/// <summary>
	/// Collects the bit fields of an SWF record in the order they are written. A BitArray holds a
	/// value with its lowest bit at index 0 and is written highest bit first; a bool array holds
	/// flags in the order they are written.
	/// </summary>
	internal class BitArrayList
	{
		#region Instance fields

		private ArrayList fields;

		#endregion

		#region Constructors

		public BitArrayList()
		{
			fields = new ArrayList();
		}

		public BitArrayList(int capacity)
		{
			fields = new ArrayList(capacity);
		}

		#endregion

		#region Instance methods

		/// <summary>
		/// Adds a value field, lowest bit at index 0.
		/// </summary>
		public void Add(BitArray bits)
		{
			fields.Add(bits);
		}

		/// <summary>
		/// Adds flags in the order they are written.
		/// </summary>
		public void Add(bool[] flags)
		{
			int n = flags.Length;
			BitArray bits = new BitArray(n);
			for (int i = 0; i < n; i++)
			{
				bits[n - 1 - i] = flags[i];
			}
			fields.Add(bits);
		}

		/// <summary>
		/// Joins the fields into one value: the first field added holds the highest bits and the
		/// last bit written stands at index 0.
		/// </summary>
		public BitArray Merge()
		{
			int length = 0;
			foreach (BitArray bits in fields)
			{
				length += bits.Length;
			}
			BitArray result = new BitArray(length, false);
			int position = length;
			foreach (BitArray bits in fields)
			{
				for (int i = bits.Length - 1; i >= 0; i--)
				{
					result[--position] = bits[i];
				}
			}
			return result;
		}

		/// <summary>
		/// Packs the fields into bytes, first bit written into the highest bit of the first byte;
		/// the last byte is padded with zero bits.
		/// </summary>
		public byte[] Compound()
		{
			BitArray bits = Merge();
			int length = bits.Length;
			byte[] result = new byte[(length + 7) / 8];
			for (int k = 0; k < length; k++)
			{
				if (bits[length - 1 - k])
				{
					result[k / 8] |= (byte)(0x80 >> (k % 8));
				}
			}
			return result;
		}

		#endregion
	}
}
