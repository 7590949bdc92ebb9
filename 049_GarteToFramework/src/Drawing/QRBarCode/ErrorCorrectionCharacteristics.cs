/*
 * Holds fixed lookup tables that give, for each QR symbol version and error-correction level, a
 * leading error-correction codeword count and the block layout used to split the symbol. There is
 * one table for regular symbols (versions 1 to 40, levels L, M, Q and H) and one for micro symbols
 * (M1 to M4). The static constructor fills both dictionaries once, before either lookup method can
 * run, and only the lookups read them afterwards. Each lookup builds a key from the requested
 * version and level, returns the matching entry, and throws an exception built by ExceptionBuilder
 * when no entry exists. The micro lookup first moves every version 1 request onto level L, because
 * that is the only level stored for it.
 */
using System.Collections.Generic;

namespace GarteTo.Framework.Drawing.QRBarCode
{
	/// <summary>
	/// Класс описывающий характеристики исправления ошибок для QR символики
	/// </summary>
	internal class ErrorCorrectionCharacteristics
	{
		/// <summary>
		/// Словарь для обычных кодов
		/// </summary>
		private static Dictionary<KeyErrorCorrection, ObjectErrorCorrection> errorCorrectionCharacteristic;

		/// <summary>
		/// Словарь для микро-кодов
		/// </summary>
		private static Dictionary<MicroKeyErrorCorrection, ObjectErrorCorrection> microErrorCorrectionCharacteristic;

		/// <summary>
		/// Runs once, before the class is first used, so both tables are complete before any lookup
		/// reads them. Rows are added with Dictionary.Add, which throws ArgumentException when the
		/// key is already present. A duplicated version and level pair here would therefore make
		/// the type initializer fail, and every later use of the class would throw
		/// TypeInitializationException instead of returning data. Row order does not affect
		/// lookups. The block figures follow the QR standard's table: a block count, then total
		/// codewords, data codewords and correctable errors per block.
		/// </summary>
		static ErrorCorrectionCharacteristics()
		{
			// The regular table ends up with 40 versions times the four levels L, M, Q and H,
			// which is 160 rows. A version outside 1 to 40 has no row, so the lookup for it
			// throws.
			errorCorrectionCharacteristic = new Dictionary<KeyErrorCorrection, ObjectErrorCorrection>();
			// The micro table is separate, so micro version 2 never meets regular version 2 in one
			// dictionary. It ends up with eight rows: M1 at L, M2 and M3 at L and M, and M4 at L,
			// M and Q.
			microErrorCorrectionCharacteristic = new Dictionary<MicroKeyErrorCorrection, ObjectErrorCorrection>();

			// Добавляем информацию для микро-QR кода
			MicroKeyErrorCorrection key;
			// The same two locals are reassigned for every micro row. Add keeps what was passed at
			// that moment, so giving the locals fresh objects on the next row leaves the rows
			// already stored unchanged.
			ObjectErrorCorrection value;

			// M1
			key = new MicroKeyErrorCorrection(1, QRCodeErrorCorrectionLevel.L);
			// The leading number agrees with the block figures: one block of 5 codewords with 3
			// data codewords leaves 5 − 3 = 2. The last argument is 0 here, and M1 is the only row
			// in either table with 0 there. This matches the standard's treatment of M1 as
			// detecting errors without correcting them.
			value = new ObjectErrorCorrection(2, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 5, 3, 0) });
			// Stored under level L only. GetMicroObjectErrorCorrection rewrites any version 1
			// request to L, so this row is found whatever level the caller passes.
			microErrorCorrectionCharacteristic.Add(key, value);

			// M2-L
			key = new MicroKeyErrorCorrection(2, QRCodeErrorCorrectionLevel.L);
			// M2 keeps 10 codewords in its single block at both of its levels. Moving from L to M
			// turns one data codeword into an error-correction codeword (5 data here, 4 at M), so
			// the leading number goes from 5 to 6 and the last argument from 1 to 2.
			value = new ObjectErrorCorrection(5, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 10, 5, 1) });
			microErrorCorrectionCharacteristic.Add(key, value);

			// M2-M
			key = new MicroKeyErrorCorrection(2, QRCodeErrorCorrectionLevel.M);
			value = new ObjectErrorCorrection(6, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 10, 4, 2) });
			microErrorCorrectionCharacteristic.Add(key, value);

			// M3-L
			key = new MicroKeyErrorCorrection(3, QRCodeErrorCorrectionLevel.L);
			// M3 has 17 codewords per block at both of its levels: 17 − 11 = 6 here and 17 − 9 = 8
			// at M. There is no M3 row for Q or H, so those requests throw.
			value = new ObjectErrorCorrection(6, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 17, 11, 2) });
			microErrorCorrectionCharacteristic.Add(key, value);

			// M3-M
			key = new MicroKeyErrorCorrection(3, QRCodeErrorCorrectionLevel.M);
			value = new ObjectErrorCorrection(8, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 17, 9, 4) });
			microErrorCorrectionCharacteristic.Add(key, value);

			// M4-L
			key = new MicroKeyErrorCorrection(4, QRCodeErrorCorrectionLevel.L);
			// M4 is the only micro version with a Q row. Its 24 codewords split into data and
			// error correction as 16/8, 14/10 and 10/14 at L, M and Q, which gives the leading
			// numbers 8, 10 and 14. No micro version has an H row.
			value = new ObjectErrorCorrection(8, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 24, 16, 3) });
			microErrorCorrectionCharacteristic.Add(key, value);

			// M4-M
			key = new MicroKeyErrorCorrection(4, QRCodeErrorCorrectionLevel.M);
			value = new ObjectErrorCorrection(10, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 24, 14, 5) });
			microErrorCorrectionCharacteristic.Add(key, value);

			// M4-Q
			key = new MicroKeyErrorCorrection(4, QRCodeErrorCorrectionLevel.Q);
			value = new ObjectErrorCorrection(14, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 24, 10, 7) });
			microErrorCorrectionCharacteristic.Add(key, value);

			// Добавляем информацию для обычного QR кода
			KeyErrorCorrection keyO;
			// Same reuse as the micro locals: each row below builds its own key and value before
			// calling Add.
			ObjectErrorCorrection valueO;

			// 1-L
			keyO = new KeyErrorCorrection(1, QRCodeErrorCorrectionLevel.L);
			// Version 1 has a single block of 26 codewords at every level. Only the data share
			// shrinks, through 19, 16, 13 and 9 from L to H, so the leading number grows through
			// 7, 10, 13 and 17 and the last argument through 2, 4, 6 and 8.
			valueO = new ObjectErrorCorrection(7, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 26, 19, 2) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 1-M
			keyO = new KeyErrorCorrection(1, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(10, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 26, 16, 4) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 1-Q
			keyO = new KeyErrorCorrection(1, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(13, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 26, 13, 6) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 1-H
			keyO = new KeyErrorCorrection(1, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(17, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 26, 9, 8) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 2-L
			keyO = new KeyErrorCorrection(2, QRCodeErrorCorrectionLevel.L);
			// Version 2 keeps one 44-codeword block at all four levels. Data drops through 34, 28,
			// 22 and 16, which gives leading numbers of 10, 16, 22 and 28.
			valueO = new ObjectErrorCorrection(10, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 44, 34, 4) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 2-M
			keyO = new KeyErrorCorrection(2, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(16, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 44, 28, 8) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 2-Q
			keyO = new KeyErrorCorrection(2, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(22, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 44, 22, 11) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 2-H
			keyO = new KeyErrorCorrection(2, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(28, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 44, 16, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 3-L
			keyO = new KeyErrorCorrection(3, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(15, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 70, 55, 7) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 3-M
			keyO = new KeyErrorCorrection(3, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(26, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 70, 44, 13) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 3-Q
			keyO = new KeyErrorCorrection(3, QRCodeErrorCorrectionLevel.Q);
			// This is the first regular row with more than one block: two blocks of 35 codewords
			// with 17 data each. The leading number is 2 × (35 − 17) = 36, and the total of 2 × 35
			// = 70 matches the single 70-codeword block at 3-L and 3-M.
			valueO = new ObjectErrorCorrection(36, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 35, 17, 9) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 3-H
			keyO = new KeyErrorCorrection(3, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(44, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 35, 13, 11) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 4-L
			keyO = new KeyErrorCorrection(4, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(20, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 100, 80, 10) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 4-M
			keyO = new KeyErrorCorrection(4, QRCodeErrorCorrectionLevel.M);
			// Two blocks of 50 give 100 codewords, the same total as the single 100-codeword block
			// at 4-L. The leading number is 2 × (50 − 32) = 36.
			valueO = new ObjectErrorCorrection(36, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 50, 32, 9) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 4-Q
			keyO = new KeyErrorCorrection(4, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(52, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 50, 24, 13) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 4-H
			keyO = new KeyErrorCorrection(4, QRCodeErrorCorrectionLevel.H);
			// Four blocks of 25 with 9 data each give 4 × (25 − 9) = 64. Their total, 4 × 25 =
			// 100, again equals the version's single block at L.
			valueO = new ObjectErrorCorrection(64, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 25, 9, 8) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 5-L
			keyO = new KeyErrorCorrection(5, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(26, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 134, 108, 13) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 5-M
			keyO = new KeyErrorCorrection(5, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(48, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 67, 43, 12) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 5-Q
			keyO = new KeyErrorCorrection(5, QRCodeErrorCorrectionLevel.Q);
			// This is the first row with two block groups. The second group's blocks are one
			// codeword longer and carry one more data codeword (33/15 against 34/16), so both
			// groups have 18 error-correction codewords per block and 2 × 18 + 2 × 18 = 72. The
			// totals still make 134, the same as 5-L: 2 × 33 + 2 × 34 = 134.
			valueO = new ObjectErrorCorrection(72, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 33, 15, 9), new ErrorCorrectionPerBlock(2, 34, 16, 9) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 5-H
			keyO = new KeyErrorCorrection(5, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(88, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 33, 11, 11), new ErrorCorrectionPerBlock(2, 34, 12, 11) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 6-L
			keyO = new KeyErrorCorrection(6, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(36, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 86, 68, 9) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 6-M
			keyO = new KeyErrorCorrection(6, QRCodeErrorCorrectionLevel.M);
			// Four blocks of 43 with 27 data each: 4 × 16 = 64. The total is 4 × 43 = 172, the
			// same as 2 × 86 at 6-L.
			valueO = new ObjectErrorCorrection(64, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 43, 27, 8) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 6-Q
			keyO = new KeyErrorCorrection(6, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(96, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 43, 19, 12) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 6-H
			keyO = new KeyErrorCorrection(6, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(112, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 43, 15, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 7-L
			keyO = new KeyErrorCorrection(7, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(40, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 98, 78, 10) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 7-M
			keyO = new KeyErrorCorrection(7, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(72, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 49, 31, 9) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 7-Q
			keyO = new KeyErrorCorrection(7, QRCodeErrorCorrectionLevel.Q);
			// The groups need not have the same number of blocks. Two blocks of 32 and four of 33
			// give 64 + 132 = 196, the same total as 2 × 98 at 7-L, 4 × 49 at 7-M and 4 × 39 + 40
			// at 7-H. The leading number is 2 × 18 + 4 × 18 = 108.
			valueO = new ObjectErrorCorrection(108, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 32, 14, 9), new ErrorCorrectionPerBlock(4, 33, 15, 9) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 7-H
			keyO = new KeyErrorCorrection(7, QRCodeErrorCorrectionLevel.H);
			// Here the group with fewer blocks comes second: four blocks of 39/13, then one of
			// 40/14. Both have 26 error-correction codewords per block, so 5 × 26 = 130.
			valueO = new ObjectErrorCorrection(130, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 39, 13, 13), new ErrorCorrectionPerBlock(1, 40, 14, 13) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 8-L
			keyO = new KeyErrorCorrection(8, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(48, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 121, 97, 12) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 8-M
			keyO = new KeyErrorCorrection(8, QRCodeErrorCorrectionLevel.M);
			// Two blocks of 60/38 and two of 61/39 each keep 22 error-correction codewords, so 4 ×
			// 22 = 88. The total is 120 + 122 = 242, equal to 2 × 121 at 8-L.
			valueO = new ObjectErrorCorrection(88, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 60, 38, 11), new ErrorCorrectionPerBlock(2, 61, 39, 11) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 8-Q
			keyO = new KeyErrorCorrection(8, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(132, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 40, 18, 11), new ErrorCorrectionPerBlock(2, 41, 19, 11) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 8-H
			keyO = new KeyErrorCorrection(8, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(156, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 40, 14, 13), new ErrorCorrectionPerBlock(2, 41, 15, 13) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 9-L
			keyO = new KeyErrorCorrection(9, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(60, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 146, 116, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 9-M
			keyO = new KeyErrorCorrection(9, QRCodeErrorCorrectionLevel.M);
			// Three blocks of 58/36 and two of 59/37 give 5 × 22 = 110. The total is 174 + 118 =
			// 292, matching 2 × 146 at 9-L.
			valueO = new ObjectErrorCorrection(110, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(3, 58, 36, 11), new ErrorCorrectionPerBlock(2, 59, 37, 11) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 9-Q
			keyO = new KeyErrorCorrection(9, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(160, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 36, 16, 10), new ErrorCorrectionPerBlock(4, 37, 17, 10) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 9-H
			keyO = new KeyErrorCorrection(9, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(192, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 36, 12, 12), new ErrorCorrectionPerBlock(4, 37, 13, 12) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 10-L
			keyO = new KeyErrorCorrection(10, QRCodeErrorCorrectionLevel.L);
			// Versions 1 to 9 use one group at L, but 10-L uses two: 2 × (86 − 68) + 2 × (87 − 69)
			// = 36 + 36 = 72.
			valueO = new ObjectErrorCorrection(72, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 86, 68, 9), new ErrorCorrectionPerBlock(2, 87, 69, 9) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 10-M
			keyO = new KeyErrorCorrection(10, QRCodeErrorCorrectionLevel.M);
			// Four blocks of 69/43 and one of 70/44 each carry 26 error-correction codewords, so 5
			// × 26 = 130. The total is 276 + 70 = 346, equal to 172 + 174 at 10-L.
			valueO = new ObjectErrorCorrection(130, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 69, 43, 13), new ErrorCorrectionPerBlock(1, 70, 44, 13) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 10-Q
			keyO = new KeyErrorCorrection(10, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(192, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(6, 43, 19, 12), new ErrorCorrectionPerBlock(2, 44, 20, 12) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 10-H
			keyO = new KeyErrorCorrection(10, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(224, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(6, 43, 15, 14), new ErrorCorrectionPerBlock(2, 44, 16, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 11-L
			keyO = new KeyErrorCorrection(11, QRCodeErrorCorrectionLevel.L);
			// This row goes back to a single group after the two groups of 10-L, so the number of
			// ErrorCorrectionPerBlock items varies from row to row rather than growing with the
			// version. 4 × (101 − 81) = 80, and 4 × 101 = 404 codewords in total.
			valueO = new ObjectErrorCorrection(80, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 101, 81, 10) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 11-M
			keyO = new KeyErrorCorrection(11, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(150, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 80, 50, 15), new ErrorCorrectionPerBlock(4, 81, 51, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 11-Q
			keyO = new KeyErrorCorrection(11, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(224, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 50, 22, 14), new ErrorCorrectionPerBlock(4, 51, 23, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 11-H
			keyO = new KeyErrorCorrection(11, QRCodeErrorCorrectionLevel.H);
			// 3 × (36 − 12) + 8 × (37 − 13) = 72 + 192 = 264. The total is 3 × 36 + 8 × 37 = 108 +
			// 296 = 404, equal to 4 × 101 at 11-L, 80 + 4 × 81 at 11-M and 4 × 50 + 4 × 51 at
			// 11-Q.
			valueO = new ObjectErrorCorrection(264, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(3, 36, 12, 12), new ErrorCorrectionPerBlock(8, 37, 13, 12) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 12-L
			keyO = new KeyErrorCorrection(12, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(96, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 116, 92, 12), new ErrorCorrectionPerBlock(2, 117, 93, 12) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 12-M
			keyO = new KeyErrorCorrection(12, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(176, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(6, 58, 36, 11), new ErrorCorrectionPerBlock(2, 59, 37, 11) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 12-Q
			keyO = new KeyErrorCorrection(12, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(260, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 46, 20, 13), new ErrorCorrectionPerBlock(6, 47, 21, 13) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 12-H
			keyO = new KeyErrorCorrection(12, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(308, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(7, 42, 14, 14), new ErrorCorrectionPerBlock(4, 43, 15, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 13-L
			keyO = new KeyErrorCorrection(13, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(104, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 133, 107, 13) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 13-M
			keyO = new KeyErrorCorrection(13, QRCodeErrorCorrectionLevel.M);
			// Eight blocks of 59/37 and one of 60/38 give 9 × 22 = 198. The total is 472 + 60 =
			// 532, the same as 4 × 133 at 13-L.
			valueO = new ObjectErrorCorrection(198, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(8, 59, 37, 11), new ErrorCorrectionPerBlock(1, 60, 38, 11) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 13-Q
			keyO = new KeyErrorCorrection(13, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(288, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(8, 44, 20, 12), new ErrorCorrectionPerBlock(4, 45, 21, 12) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 13-H
			keyO = new KeyErrorCorrection(13, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(352, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(12, 33, 11, 11), new ErrorCorrectionPerBlock(4, 34, 12, 11) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 14-L
			keyO = new KeyErrorCorrection(14, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(120, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(3, 145, 115, 15), new ErrorCorrectionPerBlock(1, 146, 116, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 14-M
			keyO = new KeyErrorCorrection(14, QRCodeErrorCorrectionLevel.M);
			// Four blocks of 64/40 and five of 65/41 give 9 × 24 = 216. The total is 256 + 325 =
			// 581, equal to 3 × 145 + 146 at 14-L.
			valueO = new ObjectErrorCorrection(216, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 64, 40, 12), new ErrorCorrectionPerBlock(5, 65, 41, 12) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 14-Q
			keyO = new KeyErrorCorrection(14, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(320, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(11, 36, 16, 10), new ErrorCorrectionPerBlock(5, 37, 17, 10) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 14-H
			keyO = new KeyErrorCorrection(14, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(384, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(11, 36, 12, 12), new ErrorCorrectionPerBlock(5, 37, 13, 12) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 15-L
			keyO = new KeyErrorCorrection(15, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(132, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(5, 109, 87, 11), new ErrorCorrectionPerBlock(1, 110, 88, 11) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 15-M
			keyO = new KeyErrorCorrection(15, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(240, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(5, 65, 41, 12), new ErrorCorrectionPerBlock(5, 66, 42, 12) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 15-Q
			keyO = new KeyErrorCorrection(15, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(360, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(5, 54, 24, 15), new ErrorCorrectionPerBlock(7, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 15-H
			keyO = new KeyErrorCorrection(15, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(432, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(11, 36, 12, 12), new ErrorCorrectionPerBlock(7, 37, 13, 12) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 16-L
			keyO = new KeyErrorCorrection(16, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(144, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(5, 122, 98, 12), new ErrorCorrectionPerBlock(1, 123, 99, 12) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 16-M
			keyO = new KeyErrorCorrection(16, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(280, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(7, 73, 45, 14), new ErrorCorrectionPerBlock(3, 74, 46, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 16-Q
			keyO = new KeyErrorCorrection(16, QRCodeErrorCorrectionLevel.Q);
			// Fifteen blocks of 43/19 and two of 44/20 give 17 × 24 = 408. The total is 645 + 88 =
			// 733, matching 5 × 122 + 123 at 16-L.
			valueO = new ObjectErrorCorrection(408, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(15, 43, 19, 12), new ErrorCorrectionPerBlock(2, 44, 20, 12) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 16-H
			keyO = new KeyErrorCorrection(16, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(480, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(3, 45, 15, 15), new ErrorCorrectionPerBlock(13, 46, 16, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 17-L
			keyO = new KeyErrorCorrection(17, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(168, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 135, 107, 14), new ErrorCorrectionPerBlock(5, 136, 108, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 17-M
			keyO = new KeyErrorCorrection(17, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(308, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(10, 74, 46, 14), new ErrorCorrectionPerBlock(1, 75, 47, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 17-Q
			keyO = new KeyErrorCorrection(17, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(448, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 50, 22, 14), new ErrorCorrectionPerBlock(15, 51, 23, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 17-H
			keyO = new KeyErrorCorrection(17, QRCodeErrorCorrectionLevel.H);
			// Two blocks of 42/14 and seventeen of 43/15 give 19 × 28 = 532. The total is 84 + 731
			// = 815, the same as 135 + 5 × 136 at 17-L.
			valueO = new ObjectErrorCorrection(532, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 42, 14, 14), new ErrorCorrectionPerBlock(17, 43, 15, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 18-L
			keyO = new KeyErrorCorrection(18, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(180, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(5, 150, 120, 15), new ErrorCorrectionPerBlock(1, 151, 121, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 18-M
			keyO = new KeyErrorCorrection(18, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(338, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(9, 69, 43, 13), new ErrorCorrectionPerBlock(4, 70, 44, 13) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 18-Q
			keyO = new KeyErrorCorrection(18, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(504, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(17, 50, 22, 14), new ErrorCorrectionPerBlock(1, 51, 23, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 18-H
			keyO = new KeyErrorCorrection(18, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(588, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 42, 14, 14), new ErrorCorrectionPerBlock(19, 43, 15, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 19-L
			keyO = new KeyErrorCorrection(19, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(196, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(3, 141, 113, 14), new ErrorCorrectionPerBlock(4, 142, 114, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 19-M
			keyO = new KeyErrorCorrection(19, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(364, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(3, 70, 44, 13), new ErrorCorrectionPerBlock(11, 71, 45, 13) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 19-Q
			keyO = new KeyErrorCorrection(19, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(546, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(17, 47, 21, 13), new ErrorCorrectionPerBlock(4, 48, 22, 13) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 19-H
			keyO = new KeyErrorCorrection(19, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(650, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(9, 39, 13, 13), new ErrorCorrectionPerBlock(16, 40, 14, 13) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 20-L
			keyO = new KeyErrorCorrection(20, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(224, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(3, 135, 107, 14), new ErrorCorrectionPerBlock(5, 136, 108, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 20-M
			keyO = new KeyErrorCorrection(20, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(416, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(3, 67, 41, 13), new ErrorCorrectionPerBlock(13, 68, 42, 13) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 20-Q
			keyO = new KeyErrorCorrection(20, QRCodeErrorCorrectionLevel.Q);
			// Both groups carry 30 error-correction codewords per block, so 20 × 30 = 600. The
			// total is 15 × 54 + 5 × 55 = 810 + 275 = 1085, equal to 405 + 680 at 20-L.
			valueO = new ObjectErrorCorrection(600, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(15, 54, 24, 15), new ErrorCorrectionPerBlock(5, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 20-H
			keyO = new KeyErrorCorrection(20, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(700, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(15, 43, 15, 14), new ErrorCorrectionPerBlock(10, 44, 16, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 21-L
			keyO = new KeyErrorCorrection(21, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(224, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 144, 116, 14), new ErrorCorrectionPerBlock(4, 145, 117, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 21-M
			keyO = new KeyErrorCorrection(21, QRCodeErrorCorrectionLevel.M);
			// This row uses a single group at M again: 17 × (68 − 42) = 442. The total is 17 × 68
			// = 1156, the same as 4 × 144 + 4 × 145 at 21-L.
			valueO = new ObjectErrorCorrection(442, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(17, 68, 42, 13) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 21-Q
			keyO = new KeyErrorCorrection(21, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(644, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(17, 50, 22, 14), new ErrorCorrectionPerBlock(6, 51, 23, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 21-H
			keyO = new KeyErrorCorrection(21, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(750, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(19, 46, 16, 15), new ErrorCorrectionPerBlock(6, 47, 17, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 22-L
			keyO = new KeyErrorCorrection(22, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(252, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 139, 111, 14), new ErrorCorrectionPerBlock(7, 140, 112, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 22-M
			keyO = new KeyErrorCorrection(22, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(476, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(17, 74, 46, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 22-Q
			keyO = new KeyErrorCorrection(22, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(690, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(7, 54, 24, 15), new ErrorCorrectionPerBlock(16, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 22-H
			keyO = new KeyErrorCorrection(22, QRCodeErrorCorrectionLevel.H);
			// A single group of 34 blocks, each with 37 codewords and 13 of them data: 34 × 24 =
			// 816. The total is 34 × 37 = 1258, equal to 2 × 139 + 7 × 140 at 22-L.
			valueO = new ObjectErrorCorrection(816, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(34, 37, 13, 12) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 23-L
			keyO = new KeyErrorCorrection(23, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(270, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 151, 121, 15), new ErrorCorrectionPerBlock(5, 152, 122, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 23-M
			keyO = new KeyErrorCorrection(23, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(504, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 75, 47, 14), new ErrorCorrectionPerBlock(14, 76, 48, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 23-Q
			keyO = new KeyErrorCorrection(23, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(750, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(11, 54, 24, 15), new ErrorCorrectionPerBlock(14, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 23-H
			keyO = new KeyErrorCorrection(23, QRCodeErrorCorrectionLevel.H);
			// Sixteen blocks of 45/15 and fourteen of 46/16 give 30 × 30 = 900. The total is 720 +
			// 644 = 1364, matching 4 × 151 + 5 × 152 at 23-L.
			valueO = new ObjectErrorCorrection(900, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(16, 45, 15, 15), new ErrorCorrectionPerBlock(14, 46, 16, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 24-L
			keyO = new KeyErrorCorrection(24, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(300, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(6, 147, 117, 15), new ErrorCorrectionPerBlock(4, 148, 118, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 24-M
			keyO = new KeyErrorCorrection(24, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(560, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(6, 73, 45, 14), new ErrorCorrectionPerBlock(14, 74, 46, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 24-Q
			keyO = new KeyErrorCorrection(24, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(810, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(11, 54, 24, 15), new ErrorCorrectionPerBlock(16, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 24-H
			keyO = new KeyErrorCorrection(24, QRCodeErrorCorrectionLevel.H);
			// 30 × (46 − 16) + 2 × (47 − 17) = 900 + 60 = 960. The groups share the last argument
			// 15.
			valueO = new ObjectErrorCorrection(960, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(30, 46, 16, 15), new ErrorCorrectionPerBlock(2, 47, 17, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 25-L
			keyO = new KeyErrorCorrection(25, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(312, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(8, 132, 106, 13), new ErrorCorrectionPerBlock(4, 133, 107, 13) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 25-M
			keyO = new KeyErrorCorrection(25, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(588, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(8, 75, 47, 14), new ErrorCorrectionPerBlock(13, 76, 48, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 25-Q
			keyO = new KeyErrorCorrection(25, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(870, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(7, 54, 24, 15), new ErrorCorrectionPerBlock(22, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 25-H
			keyO = new KeyErrorCorrection(25, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(1050, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(22, 45, 15, 15), new ErrorCorrectionPerBlock(13, 46, 16, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 26-L
			keyO = new KeyErrorCorrection(26, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(336, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(10, 142, 114, 14), new ErrorCorrectionPerBlock(2, 143, 115, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 26-M
			keyO = new KeyErrorCorrection(26, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(644, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(19, 74, 46, 14), new ErrorCorrectionPerBlock(4, 75, 47, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 26-Q
			keyO = new KeyErrorCorrection(26, QRCodeErrorCorrectionLevel.Q);
			// Twenty-eight blocks of 50/22 and six of 51/23 give 34 × 28 = 952. The total is 1400
			// + 306 = 1706, equal to 10 × 142 + 2 × 143 at 26-L.
			valueO = new ObjectErrorCorrection(952, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(28, 50, 22, 14), new ErrorCorrectionPerBlock(6, 51, 23, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 26-H
			keyO = new KeyErrorCorrection(26, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(1110, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(33, 46, 16, 15), new ErrorCorrectionPerBlock(4, 47, 17, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 27-L
			keyO = new KeyErrorCorrection(27, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(360, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(8, 152, 122, 15), new ErrorCorrectionPerBlock(4, 153, 123, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 27-M
			keyO = new KeyErrorCorrection(27, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(700, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(22, 73, 45, 14), new ErrorCorrectionPerBlock(3, 74, 46, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 27-Q
			keyO = new KeyErrorCorrection(27, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(1020, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(8, 53, 23, 15), new ErrorCorrectionPerBlock(26, 54, 24, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 27-H
			keyO = new KeyErrorCorrection(27, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(1200, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(12, 45, 15, 15), new ErrorCorrectionPerBlock(28, 46, 16, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 28-L
			keyO = new KeyErrorCorrection(28, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(390, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(3, 147, 117, 15), new ErrorCorrectionPerBlock(10, 148, 118, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 28-M
			keyO = new KeyErrorCorrection(28, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(728, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(3, 73, 45, 14), new ErrorCorrectionPerBlock(23, 74, 46, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 28-Q
			keyO = new KeyErrorCorrection(28, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(1050, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 54, 24, 15), new ErrorCorrectionPerBlock(31, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 28-H
			keyO = new KeyErrorCorrection(28, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(1260, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(11, 45, 15, 15), new ErrorCorrectionPerBlock(31, 46, 16, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 29-L
			keyO = new KeyErrorCorrection(29, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(420, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(7, 146, 116, 15), new ErrorCorrectionPerBlock(7, 147, 117, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 29-M
			keyO = new KeyErrorCorrection(29, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(784, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(21, 73, 45, 14), new ErrorCorrectionPerBlock(7, 74, 46, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 29-Q
			keyO = new KeyErrorCorrection(29, QRCodeErrorCorrectionLevel.Q);
			// A single block of 53/23 followed by thirty-seven of 54/24 gives 38 × 30 = 1140. The
			// total is 53 + 1998 = 2051, matching 7 × 146 + 7 × 147 at 29-L.
			valueO = new ObjectErrorCorrection(1140, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(1, 53, 23, 15), new ErrorCorrectionPerBlock(37, 54, 24, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 29-H
			keyO = new KeyErrorCorrection(29, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(1350, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(19, 45, 15, 15), new ErrorCorrectionPerBlock(26, 46, 16, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 30-L
			keyO = new KeyErrorCorrection(30, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(450, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(5, 145, 115, 15), new ErrorCorrectionPerBlock(10, 146, 116, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 30-M
			keyO = new KeyErrorCorrection(30, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(812, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(19, 75, 47, 14), new ErrorCorrectionPerBlock(10, 76, 48, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 30-Q
			keyO = new KeyErrorCorrection(30, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(1200, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(15, 54, 24, 15), new ErrorCorrectionPerBlock(25, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 30-H
			keyO = new KeyErrorCorrection(30, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(1440, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(23, 45, 15, 15), new ErrorCorrectionPerBlock(25, 46, 16, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 31-L
			keyO = new KeyErrorCorrection(31, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(480, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(13, 145, 115, 15), new ErrorCorrectionPerBlock(3, 146, 116, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 31-M
			keyO = new KeyErrorCorrection(31, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(868, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 74, 46, 14), new ErrorCorrectionPerBlock(29, 75, 47, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 31-Q
			keyO = new KeyErrorCorrection(31, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(1290, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(42, 54, 24, 15), new ErrorCorrectionPerBlock(1, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 31-H
			keyO = new KeyErrorCorrection(31, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(1530, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(23, 45, 15, 15), new ErrorCorrectionPerBlock(28, 46, 16, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 32-L
			keyO = new KeyErrorCorrection(32, QRCodeErrorCorrectionLevel.L);
			// One group of 17 blocks: 17 × (145 − 115) = 510. The total is 17 × 145 = 2465, the
			// same as 10 × 74 + 23 × 75 at 32-M.
			valueO = new ObjectErrorCorrection(510, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(17, 145, 115, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 32-M
			keyO = new KeyErrorCorrection(32, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(924, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(10, 74, 46, 14), new ErrorCorrectionPerBlock(23, 75, 47, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 32-Q
			keyO = new KeyErrorCorrection(32, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(1350, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(10, 54, 24, 15), new ErrorCorrectionPerBlock(35, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 32-H
			keyO = new KeyErrorCorrection(32, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(1620, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(19, 45, 15, 15), new ErrorCorrectionPerBlock(35, 46, 16, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 33-L
			keyO = new KeyErrorCorrection(33, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(540, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(17, 145, 115, 15), new ErrorCorrectionPerBlock(1, 146, 116, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 33-M
			keyO = new KeyErrorCorrection(33, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(980, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(14, 74, 46, 14), new ErrorCorrectionPerBlock(21, 75, 47, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 33-Q
			keyO = new KeyErrorCorrection(33, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(1440, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(29, 54, 24, 15), new ErrorCorrectionPerBlock(19, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 33-H
			keyO = new KeyErrorCorrection(33, QRCodeErrorCorrectionLevel.H);
			// Eleven blocks of 45/15 and forty-six of 46/16 give 57 × 30 = 1710. The total is 495
			// + 2116 = 2611, equal to 17 × 145 + 146 at 33-L.
			valueO = new ObjectErrorCorrection(1710, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(11, 45, 15, 15), new ErrorCorrectionPerBlock(46, 46, 16, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 34-L
			keyO = new KeyErrorCorrection(34, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(570, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(13, 145, 115, 15), new ErrorCorrectionPerBlock(6, 146, 116, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 34-M
			keyO = new KeyErrorCorrection(34, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(1036, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(14, 74, 46, 14), new ErrorCorrectionPerBlock(23, 75, 47, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 34-Q
			keyO = new KeyErrorCorrection(34, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(1530, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(44, 54, 24, 15), new ErrorCorrectionPerBlock(7, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 34-H
			keyO = new KeyErrorCorrection(34, QRCodeErrorCorrectionLevel.H);
			// 59 × (46 − 16) + 1 × (47 − 17) = 1770 + 30 = 1800. Here the second group has a
			// single block.
			valueO = new ObjectErrorCorrection(1800, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(59, 46, 16, 15), new ErrorCorrectionPerBlock(1, 47, 17, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 35-L
			keyO = new KeyErrorCorrection(35, QRCodeErrorCorrectionLevel.L);
			// The leading number is 570 = 19 × 30, the same as at 34-L, although the block lengths
			// differ (151/152 here against 145/146 there). The leading number alone therefore does
			// not identify a row.
			valueO = new ObjectErrorCorrection(570, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(12, 151, 121, 15), new ErrorCorrectionPerBlock(7, 152, 122, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 35-M
			keyO = new KeyErrorCorrection(35, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(1064, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(12, 75, 47, 14), new ErrorCorrectionPerBlock(26, 76, 48, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 35-Q
			keyO = new KeyErrorCorrection(35, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(1590, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(39, 54, 24, 15), new ErrorCorrectionPerBlock(14, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 35-H
			keyO = new KeyErrorCorrection(35, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(1890, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(22, 45, 15, 15), new ErrorCorrectionPerBlock(41, 46, 16, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 36-L
			keyO = new KeyErrorCorrection(36, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(600, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(6, 151, 121, 15), new ErrorCorrectionPerBlock(14, 152, 122, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 36-M
			keyO = new KeyErrorCorrection(36, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(1120, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(6, 75, 47, 14), new ErrorCorrectionPerBlock(34, 76, 48, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 36-Q
			keyO = new KeyErrorCorrection(36, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(1680, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(46, 54, 24, 15), new ErrorCorrectionPerBlock(10, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 36-H
			keyO = new KeyErrorCorrection(36, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(1980, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(2, 45, 15, 15), new ErrorCorrectionPerBlock(64, 46, 16, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 37-L
			keyO = new KeyErrorCorrection(37, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(630, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(17, 152, 122, 15), new ErrorCorrectionPerBlock(4, 153, 123, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 37-M
			keyO = new KeyErrorCorrection(37, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(1204, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(29, 74, 46, 14), new ErrorCorrectionPerBlock(14, 75, 47, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 37-Q
			keyO = new KeyErrorCorrection(37, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(1770, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(49, 54, 24, 15), new ErrorCorrectionPerBlock(10, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 37-H
			keyO = new KeyErrorCorrection(37, QRCodeErrorCorrectionLevel.H);
			// Twenty-four blocks of 45/15 and forty-six of 46/16 give 70 × 30 = 2100. The total is
			// 1080 + 2116 = 3196, equal to 17 × 152 + 4 × 153 at 37-L.
			valueO = new ObjectErrorCorrection(2100, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(24, 45, 15, 15), new ErrorCorrectionPerBlock(46, 46, 16, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 38-L
			keyO = new KeyErrorCorrection(38, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(660, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(4, 152, 122, 15), new ErrorCorrectionPerBlock(18, 153, 123, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 38-M
			keyO = new KeyErrorCorrection(38, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(1260, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(13, 74, 46, 14), new ErrorCorrectionPerBlock(32, 75, 47, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 38-Q
			keyO = new KeyErrorCorrection(38, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(1860, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(48, 54, 24, 15), new ErrorCorrectionPerBlock(14, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 38-H
			keyO = new KeyErrorCorrection(38, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(2220, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(42, 45, 15, 15), new ErrorCorrectionPerBlock(32, 46, 16, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 39-L
			keyO = new KeyErrorCorrection(39, QRCodeErrorCorrectionLevel.L);
			valueO = new ObjectErrorCorrection(720, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(20, 147, 117, 15), new ErrorCorrectionPerBlock(4, 148, 118, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 39-M
			keyO = new KeyErrorCorrection(39, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(1316, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(40, 75, 47, 14), new ErrorCorrectionPerBlock(7, 76, 48, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 39-Q
			keyO = new KeyErrorCorrection(39, QRCodeErrorCorrectionLevel.Q);
			valueO = new ObjectErrorCorrection(1950, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(43, 54, 24, 15), new ErrorCorrectionPerBlock(22, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 39-H
			keyO = new KeyErrorCorrection(39, QRCodeErrorCorrectionLevel.H);
			valueO = new ObjectErrorCorrection(2310, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(10, 45, 15, 15), new ErrorCorrectionPerBlock(67, 46, 16, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 40-L
			keyO = new KeyErrorCorrection(40, QRCodeErrorCorrectionLevel.L);
			// For version 40, 19 × 148 + 6 × 149 = 2812 + 894 = 3706 codewords, and 25 blocks × 30
			// error-correction codewords = 750.
			valueO = new ObjectErrorCorrection(750, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(19, 148, 118, 15), new ErrorCorrectionPerBlock(6, 149, 119, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 40-M
			keyO = new KeyErrorCorrection(40, QRCodeErrorCorrectionLevel.M);
			valueO = new ObjectErrorCorrection(1372, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(18, 75, 47, 14), new ErrorCorrectionPerBlock(31, 76, 48, 14) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 40-Q
			keyO = new KeyErrorCorrection(40, QRCodeErrorCorrectionLevel.Q);
			// Two groups of 34 blocks each (54/24 and 55/25) give 68 × 30 = 2040. The total is
			// 1836 + 1870 = 3706, the same as at 40-L.
			valueO = new ObjectErrorCorrection(2040, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(34, 54, 24, 15), new ErrorCorrectionPerBlock(34, 55, 25, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);

			// 40-H
			keyO = new KeyErrorCorrection(40, QRCodeErrorCorrectionLevel.H);
			// Eighty-one blocks: 20 × 30 + 61 × 30 = 2430, and 20 × 45 + 61 × 46 = 900 + 2806 =
			// 3706. No version above 40 has a row, so GetObjectErrorCorrection throws for it.
			valueO = new ObjectErrorCorrection(2430, new List<ErrorCorrectionPerBlock>() { new ErrorCorrectionPerBlock(20, 45, 15, 15), new ErrorCorrectionPerBlock(61, 46, 16, 15) });
			errorCorrectionCharacteristic.Add(keyO, valueO);
		}

		/// <summary>
		/// Получить информацию об уровне коррекции для QR микро-символики
		/// </summary>
		/// <exception cref="ExceptionBuilder.GetCorrectionCharacteristicException"/>
		internal static ObjectErrorCorrection GetMicroObjectErrorCorrection(
			int version, QRCodeErrorCorrectionLevel level)
		{
			// Version 1 is stored only under L, so whatever level the caller passes for it,
			// including M, Q or H, is replaced here. Without this, a version 1 lookup at any other
			// level would throw. The parameter is a local copy, so the caller's own value is not
			// changed. Only version 1 is rewritten, so requests such as M2 at Q or M3 at H still
			// throw.
			if (version == 1)
				level = QRCodeErrorCorrectionLevel.L;
			// A new key is built on each call. TryGetValue finds a stored row only if the key type
			// treats two instances with the same version and level as equal, because the keys
			// added in the static constructor are never reused here.
			var key = new MicroKeyErrorCorrection(version, level);
			ObjectErrorCorrection result;
			// TryGetValue avoids a KeyNotFoundException, so a missing version and level pair
			// surfaces as the exception built by ExceptionBuilder, which is given the key's
			// ToString text.
			if (microErrorCorrectionCharacteristic.TryGetValue(key, out result) == false)
				throw ExceptionBuilder.GetCorrectionCharacteristicException(key.ToString());
			// Reached only after a successful lookup. There is no fallback to a neighbouring
			// version or level.
			return result;
		}

		/// <summary>
		/// Получить информацию об уровне коррекции для QR символики
		/// </summary>
		/// <exception cref="ExceptionBuilder.GetCorrectionCharacteristicException"/>
		internal static ObjectErrorCorrection GetObjectErrorCorrection(
			int version, QRCodeErrorCorrectionLevel level)
		{
			// No range check is made on version or level: anything outside versions 1 to 40 or
			// outside L, M, Q and H simply misses the table. Unlike the micro lookup, no level is
			// rewritten, so version 1 at H finds its own row.
			var key = new KeyErrorCorrection(version, level);
			ObjectErrorCorrection result;
			// A miss goes through the same ExceptionBuilder method as the micro lookup, with this
			// key's ToString text.
			if (errorCorrectionCharacteristic.TryGetValue(key, out result) == false)
				throw ExceptionBuilder.GetCorrectionCharacteristicException(key.ToString());
			// Returned only when the exact version and level pair is stored.
			return result;
		}
	}
}
