namespace GarteTo.Framework.Drawing.QRBarCode
{
	/// <summary>
	/// Exponent and logarithm tables of GF(256) built on the QR primitive polynomial
	/// x^8 + x^4 + x^3 + x^2 + 1 (0x11D), with alpha = 2.
	/// </summary>
	internal static class GFTables
	{
		private static readonly int[] alphaTo = new int[256];
		private static readonly int[] indexOf = new int[256];

		static GFTables()
		{
			int value = 1;
			for (int i = 0; i < 255; i++)
			{
				alphaTo[i] = value;
				indexOf[value] = i;
				value <<= 1;
				if (value > 0xFF)
				{
					value ^= 0x11D;
				}
			}
			alphaTo[255] = alphaTo[0];
		}

		/// <summary>
		/// Returns alpha raised to the given exponent (0 to 255).
		/// </summary>
		internal static int GetAlphaTo(int index)
		{
			return alphaTo[index];
		}

		/// <summary>
		/// Returns the exponent of a nonzero field element; zero has no logarithm.
		/// </summary>
		internal static int GetIndexOF(int value)
		{
			return indexOf[value];
		}
	}
}
