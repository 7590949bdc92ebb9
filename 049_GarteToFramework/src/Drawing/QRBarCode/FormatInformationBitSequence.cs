namespace GarteTo.Framework.Drawing.QRBarCode
{
	/// <summary>
	/// Builds the 15-bit format information: 5 data bits, 10 bits of the BCH(15,5) code with
	/// generator x^10 + x^8 + x^5 + x^4 + x^2 + x + 1 (0x537), XOR-ed with the symbology's mask.
	/// The bits are returned most significant first, one 0 or 1 per byte.
	/// </summary>
	internal static class FormatInformationBitSequence
	{
		private const int Generator = 0x537;
		private const int QRMask = 0x5412;
		private const int MicroMask = 0x4445;

		/// <summary>
		/// QR: two error correction level bits (the enum values M, L, H, Q are the indicators 00, 01,
		/// 10, 11) followed by the three mask pattern bits.
		/// </summary>
		internal static byte[] GetBitSequence(QRCodeErrorCorrectionLevel level, QRCodeMask mask)
		{
			int data = ((int)level << 3) | (int)mask;
			return ToBits(Encode(data) ^ QRMask);
		}

		/// <summary>
		/// Micro QR: the three-bit symbol number (M1, M2-L, M2-M, M3-L, M3-M, M4-L, M4-M, M4-Q as 0
		/// to 7) followed by the two mask pattern bits.
		/// </summary>
		internal static byte[] GetMicroBitSequence(int version, QRCodeErrorCorrectionLevel level, MicroQRCodeMask mask)
		{
			int symbolNumber = 0;
			if (version > 1)
			{
				symbolNumber = 2 * version - 3;
				if (level == QRCodeErrorCorrectionLevel.M)
				{
					symbolNumber += 1;
				}
				else if (level == QRCodeErrorCorrectionLevel.Q)
				{
					symbolNumber += 2;
				}
			}
			int data = (symbolNumber << 2) | (int)mask;
			return ToBits(Encode(data) ^ MicroMask);
		}

		private static int Encode(int data)
		{
			int remainder = data << 10;
			for (int bit = 14; bit >= 10; bit--)
			{
				if ((remainder & (1 << bit)) != 0)
				{
					remainder ^= Generator << (bit - 10);
				}
			}
			return (data << 10) | remainder;
		}

		private static byte[] ToBits(int value)
		{
			byte[] bits = new byte[15];
			for (int i = 0; i < 15; i++)
			{
				bits[i] = (byte)((value >> (14 - i)) & 1);
			}
			return bits;
		}
	}
}
