using System.Collections.Generic;

namespace GarteTo.Framework.Drawing.QRBarCode
{
	/// <summary>
	/// Reed-Solomon generator polynomials g(x) = (x - alpha^0)(x - alpha^1)...(x - alpha^(n-1)) of
	/// the QR symbology, computed on first use for each number n of error correction codewords.
	/// </summary>
	internal static class GeneratorPolynomials
	{
		private static readonly Dictionary<int, Polynomial> polynomials = new Dictionary<int, Polynomial>();

		/// <summary>
		/// Returns the n + 1 coefficients, highest degree first, each as its exponent of alpha; the
		/// leading coefficient is alpha^0.
		/// </summary>
		internal static Polynomial GetPolynomial(int errorCodewords)
		{
			lock (polynomials)
			{
				Polynomial result;
				if (!polynomials.TryGetValue(errorCodewords, out result))
				{
					// Coefficients as field values, highest degree first; multiplied by (x - alpha^i)
					// one factor at a time.
					int[] g = new int[errorCodewords + 1];
					g[0] = 1;
					for (int i = 0; i < errorCodewords; i++)
					{
						for (int j = i + 1; j > 0; j--)
						{
							g[j] ^= Multiply(g[j - 1], GFTables.GetAlphaTo(i));
						}
					}

					int[] exponents = new int[g.Length];
					for (int j = 0; j < g.Length; j++)
					{
						exponents[j] = GFTables.GetIndexOF(g[j]);
					}
					result = new Polynomial(exponents);
					polynomials.Add(errorCodewords, result);
				}
				return result;
			}
		}

		private static int Multiply(int a, int b)
		{
			if (a == 0 || b == 0)
			{
				return 0;
			}
			return GFTables.GetAlphaTo((GFTables.GetIndexOF(a) + GFTables.GetIndexOF(b)) % 255);
		}
	}
}
