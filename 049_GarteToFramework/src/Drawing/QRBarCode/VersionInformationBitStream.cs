namespace GarteTo.Framework.Drawing.QRBarCode
{
	/// <summary>
	/// Builds the 18-bit version information of QR versions 7 to 40: 6 version bits followed by
	/// 12 bits of the BCH(18,6) code with generator
	/// x^12 + x^11 + x^10 + x^9 + x^8 + x^5 + x^2 + 1 (0x1F25).
	/// </summary>
	internal static class VersionInformationBitStream
	{
		private const int Generator = 0x1F25;

		/// <summary>
		/// Returns the bits least significant first (element i is bit i), the order in which the
		/// matrix lays them out; versions below 7 carry no version information and get an empty
		/// array.
		/// </summary>
		internal static byte[] GetBitStream(int version)
		{
			if (version < 7)
			{
				return new byte[0];
			}

			int remainder = version << 12;
			for (int bit = 17; bit >= 12; bit--)
			{
				if ((remainder & (1 << bit)) != 0)
				{
					remainder ^= Generator << (bit - 12);
				}
			}
			int value = (version << 12) | remainder;

			byte[] bits = new byte[18];
			for (int i = 0; i < 18; i++)
			{
				bits[i] = (byte)((value >> i) & 1);
			}
			return bits;
		}
	}
}
