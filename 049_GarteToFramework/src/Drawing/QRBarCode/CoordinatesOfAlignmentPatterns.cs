/*
 * Looks up QR alignment pattern centres by version. A static table lists, for each version, the
 * row and column positions used, and GetCoordinates expands one list into every position pair.
 * Version 1 and out-of-range versions give an empty list, never null.
 */
using System.Collections.Generic;
using System.Drawing;

namespace GarteTo.Framework.Drawing.QRBarCode
{
	internal class CoordinatesOfAlignmentPatterns
	{
		private static int[][] coordinatesOfCenterModule;

		static CoordinatesOfAlignmentPatterns()
		{
			// Entry i belongs to version i + 1. Index 0 stays null and is never read, because
			// GetCoordinates returns early for any version below 2.
			coordinatesOfCenterModule = new int[40][];
			coordinatesOfCenterModule[0] = null;
			coordinatesOfCenterModule[1] = new int[] { 6, 18 };
			coordinatesOfCenterModule[2] = new int[] { 6, 22 };
			coordinatesOfCenterModule[3] = new int[] { 6, 26 };
			coordinatesOfCenterModule[4] = new int[] { 6, 30 };
			coordinatesOfCenterModule[5] = new int[] { 6, 34 };
			coordinatesOfCenterModule[6] = new int[] { 6, 22, 38 };
			coordinatesOfCenterModule[7] = new int[] { 6, 24, 42 };
			coordinatesOfCenterModule[8] = new int[] { 6, 26, 46 };
			coordinatesOfCenterModule[9] = new int[] { 6, 28, 50 };
			coordinatesOfCenterModule[10] = new int[] { 6, 30, 54 };
			coordinatesOfCenterModule[11] = new int[] { 6, 32, 58 };
			coordinatesOfCenterModule[12] = new int[] { 6, 34, 62 };
			coordinatesOfCenterModule[13] = new int[] { 6, 26, 46, 66 };
			coordinatesOfCenterModule[14] = new int[] { 6, 26, 48, 70 };
			coordinatesOfCenterModule[15] = new int[] { 6, 26, 50, 74 };
			coordinatesOfCenterModule[16] = new int[] { 6, 30, 54, 78 };
			coordinatesOfCenterModule[17] = new int[] { 6, 30, 56, 82 };
			coordinatesOfCenterModule[18] = new int[] { 6, 30, 58, 86 };
			coordinatesOfCenterModule[19] = new int[] { 6, 34, 62, 90 };
			coordinatesOfCenterModule[20] = new int[] { 6, 28, 50, 72, 94 };
			coordinatesOfCenterModule[21] = new int[] { 6, 26, 50, 74, 98 };
			coordinatesOfCenterModule[22] = new int[] { 6, 30, 54, 78, 102 };
			coordinatesOfCenterModule[23] = new int[] { 6, 28, 54, 80, 106 };
			coordinatesOfCenterModule[24] = new int[] { 6, 32, 58, 84, 110 };
			coordinatesOfCenterModule[25] = new int[] { 6, 30, 58, 86, 114 };
			coordinatesOfCenterModule[26] = new int[] { 6, 34, 62, 90, 118 };
			coordinatesOfCenterModule[27] = new int[] { 6, 26, 50, 74, 98, 122 };
			coordinatesOfCenterModule[28] = new int[] { 6, 30, 54, 78, 102, 126 };
			coordinatesOfCenterModule[29] = new int[] { 6, 26, 52, 78, 104, 130 };
			coordinatesOfCenterModule[30] = new int[] { 6, 30, 56, 82, 108, 134 };
			coordinatesOfCenterModule[31] = new int[] { 6, 34, 60, 86, 112, 138 };
			coordinatesOfCenterModule[32] = new int[] { 6, 30, 58, 86, 114, 142 };
			coordinatesOfCenterModule[33] = new int[] { 6, 34, 62, 90, 118, 146 };
			coordinatesOfCenterModule[34] = new int[] { 6, 30, 54, 78, 102, 126, 150 };
			coordinatesOfCenterModule[35] = new int[] { 6, 24, 50, 76, 102, 128, 154 };
			coordinatesOfCenterModule[36] = new int[] { 6, 28, 54, 80, 106, 132, 158 };
			coordinatesOfCenterModule[37] = new int[] { 6, 32, 58, 84, 110, 136, 162 };
			coordinatesOfCenterModule[38] = new int[] { 6, 26, 54, 82, 110, 138, 166 };
			coordinatesOfCenterModule[39] = new int[] { 6, 30, 58, 86, 114, 142, 170 };


		}

		/// <summary>
		/// Every coordinate pairs with every other, itself included, minus three corner pairs,
		/// which gives n * n - 3 points for n coordinates.
		/// </summary>
		internal static List<Point> GetCoordinates(int version)
		{
			if (version < 2 || version > 40)
				return new List<Point>();

            List<Point> list = new List<Point>();

			// Version 2 reads {6, 18} and yields the single point (18, 18); versions 2 to 6 each
			// yield one point.
			int[] coordinates = coordinatesOfCenterModule[version - 1];
			for (int row = 0; row < coordinates.Length; row++)
			{
				for (int col = 0; col < coordinates.Length; col++)
				{
					// The skipped pairs are (first, first), (first, last) and (last, first), the
					// corners held by finder patterns. For version 7, {6, 22, 38} yields (6,22),
					// (22,6), (22,22), (22,38), (38,22) and (38,38).
					if (row == 0 && col == 0 || row == 0 && col == coordinates.Length - 1 || row == coordinates.Length - 1 && col == 0)
						continue;
					// X comes from the row index and Y from the column index. The resulting set is
					// symmetric, because both off-diagonal corners are skipped.
					list.Add(new Point(coordinates[row], coordinates[col]));
				}
			}

			return list;
		}
	}
}
