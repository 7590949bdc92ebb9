using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using GarteTo.Framework.Drawing.PDF417BarCode;
using GarteTo.Framework.Drawing.QRBarCode;
using Xunit;
using ZXing;
using ZXing.Common.ReedSolomon;

namespace GarteTo.Framework.Tests
{
	/// <summary>
	/// QR and PDF417 symbols drawn by the Framework's barcode classes, checked against the rules of
	/// ISO/IEC 18004 and ISO/IEC 15438 and read back with ZXing as an independent decoder.
	/// </summary>
	public class BarCodeTests
	{
		/// <summary>
		/// Pixels per module in the test bitmaps; modules are sampled at their centre pixel.
		/// </summary>
		const int Px = 4;
		static readonly Assembly Framework = typeof(QRCodeSettings).Assembly;

		/// <summary>
		/// Reaches non-public members as well; when target is a Type the method is static and null
		/// is passed as the instance.
		/// </summary>
		static object Call(object target, string name, params object[] args)
		{
			Type type = target as Type ?? target.GetType();
			return type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
				.Invoke(target is Type ? null : target, args);
		}

		/// <summary>
		/// Creates a Framework type by name, including through non-public constructors.
		/// </summary>
		static object New(string typeName, params object[] args)
		{
			return Activator.CreateInstance(Framework.GetType(typeName), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, args, null);
		}

		// Remainder of value (as a polynomial over GF(2)) divided by the generator.
		static int Bch(int value, int generator)
		{
			// The degree is the index of the generator's top bit: 10 for 0x537 and 12 for 0x1F25.
			int degree = (int)Math.Log(generator, 2);
			// Clears each set bit from 31 down to the degree, so the remainder fits in fewer bits
			// than the degree.
			for (int bit = 31; bit >= degree; bit--)
				if ((value & (1 << bit)) != 0)
					value ^= generator << (bit - degree);
			return value;
		}

		[Fact]
		public void QrSymbolFollowsTheStandardAndDecodes()
		{
			string text = "点茗 QR 2026 Hello, world!";
			var settings = new QRCodeSettings { Version = 7, ErrorCorrectionLevel = QRCodeErrorCorrectionLevel.Q, Mask = QRCodeMask.Mask011 };
			// Version 7 is 45 modules per side; the bitmap adds four modules of quiet zone on each
			// side, 53 * 4 = 212 pixels.
			int n = 17 + 4 * 7;
			var bitmap = new Bitmap((n + 8) * Px, (n + 8) * Px);
			using (Graphics graphics = Graphics.FromImage(bitmap))
				Call(New("GarteTo.Framework.Drawing.QRBarCode.QRCodeMatrix"), "RepaintBarCode", graphics, settings, new SizeF(bitmap.Width, bitmap.Height), text);
			// Skips the four-module quiet zone and samples the centre of the module.
			Func<int, int, bool> dark = (x, y) => bitmap.GetPixel((x + 4) * Px + Px / 2, (y + 4) * Px + Px / 2).GetBrightness() < 0.5f;

			// Finder patterns: dark 7x7 ring, light ring, dark 3x3 centre, in three corners.
			foreach (var corner in new[] { new Point(0, 0), new Point(n - 7, 0), new Point(0, n - 7) })
				for (int dx = 0; dx < 7; dx++)
					for (int dy = 0; dy < 7; dy++)
						Assert.Equal(Math.Max(Math.Abs(dx - 3), Math.Abs(dy - 3)) != 2, dark(corner.X + dx, corner.Y + dy));
			// Timing patterns on row 6 and column 6 alternate, dark on even positions.
			for (int i = 8; i < n - 8; i++)
			{
				Assert.Equal(i % 2 == 0, dark(i, 6));
				Assert.Equal(i % 2 == 0, dark(6, i));
			}
			// Format information: both copies agree, form a BCH(15,5) code word under mask 0x5412, and
			// carry level Q (11) and mask 011.
			int[][] firstCopy = { new[] { 8, 0 }, new[] { 8, 1 }, new[] { 8, 2 }, new[] { 8, 3 }, new[] { 8, 4 }, new[] { 8, 5 }, new[] { 8, 7 }, new[] { 8, 8 }, new[] { 7, 8 }, new[] { 5, 8 }, new[] { 4, 8 }, new[] { 3, 8 }, new[] { 2, 8 }, new[] { 1, 8 }, new[] { 0, 8 } };
			int format1 = 0, format2 = 0;
			for (int i = 0; i < 15; i++)
			{
				format1 |= (dark(firstCopy[i][0], firstCopy[i][1]) ? 1 : 0) << i;
				// Second copy: bits 0 to 7 run along row 8 from the right edge inwards, and bits 8
				// to 14 run down column 8 from n - 7 to the bottom edge.
				format2 |= (i < 8 ? dark(n - 1 - i, 8) : dark(8, n - 15 + i)) ? 1 << i : 0;
			}
			Assert.Equal(format1, format2);
			Assert.Equal(0, Bch(format1 ^ 0x5412, 0x537));
			// After unmasking, the top five bits are level 11 followed by mask 011, which is 11011
			// or 0x1B.
			Assert.Equal(0x1B, (format1 ^ 0x5412) >> 10);
			// The module at row 4V + 9, here 37 = n - 8, is always dark.
			Assert.True(dark(8, n - 8));
			// Version information: both 6x3 blocks hold version 7 as a BCH(18,6) code word.
			int version1 = 0, version2 = 0;
			for (int i = 0; i < 18; i++)
			{
				// A block of 6 columns by 3 rows near the lower left, starting at row n - 11; the
				// second block is its transpose near the upper right.
				version1 |= (dark(i / 3, n - 11 + i % 3) ? 1 : 0) << i;
				version2 |= (dark(n - 11 + i % 3, i / 3) ? 1 : 0) << i;
			}
			Assert.Equal(version1, version2);
			// The top six bits hold the version and the low twelve hold the BCH check bits.
			Assert.Equal(7, version1 >> 12);
			Assert.Equal(0, Bch(version1, 0x1F25));

			// PureBarcode tells ZXing that the image holds only the symbol.
			Result result = new BarcodeReader { Options = { PossibleFormats = new[] { BarcodeFormat.QR_CODE }, PureBarcode = true } }.Decode(bitmap);
			Assert.NotNull(result);
			Assert.Equal(text, result.Text);
			Assert.Equal("Q", result.ResultMetadata[ResultMetadataType.ERROR_CORRECTION_LEVEL]);
			// Zero corrected errors means every module was read exactly as drawn.
			Assert.Equal(0, result.ResultMetadata[ResultMetadataType.ERRORS_CORRECTED]);
		}

		[Fact]
		public void QrErrorCorrectionCodewordsMatchReedSolomon()
		{
			// Version 1-M is one block of 16 data and 10 error correction codewords.
			var settings = new QRCodeSettings { Version = 1, ErrorCorrectionLevel = QRCodeErrorCorrectionLevel.M };
			// Codewords come back as strings of binary digits and are parsed in base 2.
			int[] codewords = ((IEnumerable)Call(Framework.GetType("GarteTo.Framework.Drawing.QRBarCode.Logic"), "GetSymbolCodewords", "01234567 ABCDEF", settings))
				.Cast<object>().Select(c => Convert.ToInt32(c.ToString(), 2)).ToArray();
			Assert.Equal(26, codewords.Length);

			// The 16 data codewords are followed by 10 zero slots, which the encoder fills with
			// the check codewords.
			int[] expected = codewords.Take(16).Concat(new int[10]).ToArray();
			new ReedSolomonEncoder(GenericGF.QR_CODE_FIELD_256).encode(expected, 10);
			Assert.Equal(expected, codewords);
		}

		static int[] MicroCodewords(string value, int version)
		{
			var settings = new MicroQRCodeSettings { Version = version, ErrorCorrectionLevel = QRCodeErrorCorrectionLevel.L };
			return ((IEnumerable)Call(Framework.GetType("GarteTo.Framework.Drawing.QRBarCode.Logic"), "GetMicroSymbolCodewords", value, settings))
				.Cast<object>().Select(c => Convert.ToInt32(c.ToString(), 2)).ToArray();
		}

		[Fact]
		public void MicroQrCodewordsFollowTheStandard()
		{
			// M1 at full capacity: count 101, digits 123 and 45, ending on the 4-bit codeword 1101,
			// which enters Reed-Solomon as its high half.
			int[] m1 = { 0xA3, 0xDA, 0xD0, 0, 0 };
			new ReedSolomonEncoder(GenericGF.QR_CODE_FIELD_256).encode(m1, 2);
			// The symbol stores the last data codeword as 4 bits, so after encoding only its high
			// half, 0xD, is compared.
			m1[2] = 0xD;
			Assert.Equal(m1, MicroCodewords("12345", 1));

			// M4-L: mode 000, count 000111, 123, 456, 7, the 9-bit terminator, then pad codewords.
			string bits = ("000" + "000111" + "0001111011" + "0111001000" + "0111" + "000000000").PadRight(48, '0');
			// Six bytes from the bit string, then pad codewords alternating 0xEC and 0x11 up to 16
			// data codewords, then 8 zero slots for error correction.
			int[] m4 = Enumerable.Range(0, 24).Select(i => i < 6 ? Convert.ToInt32(bits.Substring(i * 8, 8), 2) : i >= 16 ? 0 : i % 2 == 0 ? 0xEC : 0x11).ToArray();
			new ReedSolomonEncoder(GenericGF.QR_CODE_FIELD_256).encode(m4, 8);
			Assert.Equal(m4, MicroCodewords("1234567", 4));
		}

		[Fact]
		public void QrVersionOutsideTheSymbologyThrows()
		{
			var qr = new QRCodeSettings();
			// 41 is one past the highest QR version, and 5 is one past the highest Micro QR
			// version.
			Assert.Throws<ArgumentOutOfRangeException>(() => qr.Version = 41);
			var micro = new MicroQRCodeSettings();
			Assert.Throws<ArgumentOutOfRangeException>(() => micro.Version = 5);
		}

		[Theory]
		[InlineData(TypeBarCode.TextMode, "PDF417 TEXT, DEF: lower (x) UPPER @@ 42!", 2)]
		[InlineData(TypeBarCode.NumericMode, "01234567890123456789012345678901234567890123456789", 1)]
		public void Pdf417SymbolFollowsTheStandardAndDecodes(TypeBarCode mode, string data, int errorLevel)
		{
			int columns = 4, rows = 12;
			// IsValidSettings returns null when the data fits the given rows, columns and level.
			Assert.Null(Drawing.Pdf417Settings.IsValidSettings(data, rows, columns, errorLevel, mode));
			object logic = New("GarteTo.Framework.Drawing.PDF417BarCode.PDF417" + mode, data, columns, rows, errorLevel);
			object symbol = Call(logic, "GetSymbolBitsImage", false);

			for (int row = 0; row < rows; row++)
			{
				var patterns = ((IEnumerable)Call(symbol, "Strings", row)).Cast<object>().Select(p => p.ToString()).ToList();
				// Each row holds a start pattern, the left indicator, the data columns, the right
				// indicator and a stop pattern: columns + 4 patterns.
				Assert.Equal(columns + 4, patterns.Count);
				Assert.Equal("81111113", patterns[0]);
				Assert.Equal("711311121", patterns[patterns.Count - 1]);
				// Row indicators and data: 4 bars and 4 spaces over 17 modules, in the row's cluster.
				foreach (string p in patterns.Skip(1).Take(columns + 2))
				{
					int[] w = p.Select(c => c - '0').ToArray();
					Assert.Equal(17, w.Sum());
					// The cluster is (b1 - b2 + b3 - b4 + 9) mod 9 over the bar widths, and rows
					// cycle through clusters 0, 3 and 6.
					Assert.Equal(row % 3 * 3, (w[0] - w[2] + w[4] - w[6] + 9) % 9);
				}
			}

			// 17 modules per data column plus 73 more, at two units per module; each row is 8
			// units high, plus 8 units in all.
			float width = (17 * columns + 73) * 2, height = rows * 8 + 8;
			object module = Call(Framework.GetType("GarteTo.Framework.Drawing.PDF417BarCode.Module"), "ComputeSizeModule", false, width, height, symbol);
			object painter = New("GarteTo.Framework.Drawing.PDF417BarCode.Painter");
			painter.GetType().GetProperty("Symbol").SetValue(painter, symbol, null);
			// The 20-unit margin on every side leaves white space around the symbol.
			var bitmap = new Bitmap((int)width + 40, (int)height + 40);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.Clear(Color.White);
				Call(painter, "Draw", graphics, Color.Black, module, 20f, 20f, width, height);
			}

			Result result = new BarcodeReader { Options = { PossibleFormats = new[] { BarcodeFormat.PDF_417 }, TryHarder = true } }.Decode(bitmap);
			Assert.NotNull(result);
			Assert.Equal(data, result.Text);
			Assert.Equal(errorLevel.ToString(), result.ResultMetadata[ResultMetadataType.ERROR_CORRECTION_LEVEL]);
			Assert.Equal(0, result.ResultMetadata[ResultMetadataType.ERRORS_CORRECTED]);
		}
	}
}
