using System.Collections.Generic;

namespace GarteTo.Framework.Drawing.PDF417BarCode
{
	/// <summary>
	/// Coefficients of the PDF417 Reed-Solomon generator polynomial over GF(929), one set for each
	/// error correction level.
	/// </summary>
	internal static class FactorErrorCorrection
	{
		private static readonly Dictionary<int, int[]> factors = new Dictionary<int, int[]>();

		/// <summary>
		/// Returns the 2^(level+1) low coefficients of g(x) = (x - 3)(x - 3^2)...(x - 3^k) mod 929,
		/// index j holding the coefficient of x^j; the leading coefficient 1 is left out.
		/// </summary>
		internal static int[] GetFactors(int level)
		{
			lock (factors)
			{
				int[] result;
				if (!factors.TryGetValue(level, out result))
				{
					int k = 1 << (level + 1);
					// g starts as the constant 1; each step multiplies it by (x - 3^i).
					int[] g = new int[k + 1];
					g[0] = 1;
					int power = 1;
					for (int i = 1; i <= k; i++)
					{
						power = (power * 3) % 929;
						for (int j = i; j >= 0; j--)
						{
							int shifted = j > 0 ? g[j - 1] : 0;
							g[j] = (shifted + 929 - (g[j] * power) % 929) % 929;
						}
					}

					result = new int[k];
					System.Array.Copy(g, result, k);
					factors.Add(level, result);
				}
				return result;
			}
		}
	}
}
