using System;
using System.Drawing;
using System.Reflection;
using GarteTo.Framework.Drawing;
using Xunit;
using ZXing;

namespace GarteTo.Framework.Tests
{
	/// <summary>
	/// Linear symbols painted by BarCodePainter and read back with ZXing as an independent decoder,
	/// and the check digit rules of the symbologies.
	/// </summary>
	public class BarCodeLinearTests
	{
		// Four pixels a module over the symbol and its quiet zones of 10 modules, so that every module
		// has the same width in pixels.
		static Bitmap Paint(BarCodeType type, string code, bool showLabel)
		{
			int width = showLabel ? (Encode(type, code, "Modules").Length + 20) * 4 : 600;
			var bitmap = new Bitmap(width, 160);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			using (Font font = new Font("Arial", 12))
			{
				graphics.Clear(Color.White);
				new BarCodePainter { CodeType = type, ShowLabel = showLabel, Font = font }.PaintCode(graphics, new RectangleF(0, 10, width, 140), code);
			}
			return bitmap;
		}

		// The encoder is internal: its symbol's Text and Modules are read through reflection.
		static string Encode(BarCodeType type, string code, string member)
		{
			Type encoder = typeof(BarCodePainter).Assembly.GetType("GarteTo.Framework.Drawing.QRBarCode.LinearMatrix.LinearEncoder");
			try
			{
				object symbol = encoder.GetMethod("Encode", BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { type, code });
				return (string)symbol.GetType().GetProperty(member).GetValue(symbol, null);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		[Theory]
		[InlineData(BarCodeType.Code39, BarcodeFormat.CODE_39, "CODE 39-$/+%.", "CODE 39-$/+%.")]
		[InlineData(BarCodeType.Code39Extended, BarcodeFormat.CODE_39, "Ext 39: a~{|}@!", "Ext 39: a~{|}@!")]
		[InlineData(BarCodeType.Code93, BarcodeFormat.CODE_93, "CODE 93/TEST", "CODE 93/TEST")]
		[InlineData(BarCodeType.Code93Extended, BarcodeFormat.CODE_93, "Code 93, ext!", "Code 93, ext!")]
		[InlineData(BarCodeType.Code128, BarcodeFormat.CODE_128, "ab12345678\tX", "ab12345678\tX")]
		[InlineData(BarCodeType.Code128A, BarcodeFormat.CODE_128, "CODE A\r\n", "CODE A\r\n")]
		[InlineData(BarCodeType.Code128C, BarcodeFormat.CODE_128, "00998877", "00998877")]
		[InlineData(BarCodeType.CodeEAN128, BarcodeFormat.CODE_128, "(01)09501101530003(10)AB12(21)XY", "]C1010950110153000310AB12\u001d21XY")]
		[InlineData(BarCodeType.CodeEAN13, BarcodeFormat.EAN_13, "590123412345", "5901234123457")]
		[InlineData(BarCodeType.CodeEAN8, BarcodeFormat.EAN_8, "9638507", "96385074")]
		[InlineData(BarCodeType.CodeUPC_A, BarcodeFormat.UPC_A, "03600029145", "036000291452")]
		[InlineData(BarCodeType.CodeUPC_E0, BarcodeFormat.UPC_E, "425261", "04252614")]
		[InlineData(BarCodeType.CodeCodabar, BarcodeFormat.CODABAR, "40156-$:/.+", "40156-$:/.+")]
		[InlineData(BarCodeType.Code_2_5_interleaved, BarcodeFormat.ITF, "1234567895", "1234567895")]
		[InlineData(BarCodeType.CodeMSI, BarcodeFormat.MSI, "1234567", "12345674")]
		public void LinearSymbolDecodes(BarCodeType type, BarcodeFormat format, string code, string decoded)
		{
			var reader = new BarcodeReader();
			reader.Options.PossibleFormats = new[] { format };
			reader.Options.TryHarder = true;
			reader.Options.UseCode39ExtendedMode = type == BarCodeType.Code39Extended;
			reader.Options.AssumeGS1 = type == BarCodeType.CodeEAN128;
			reader.Options.AssumeMSICheckDigit = true;
			Result result = reader.Decode(Paint(type, code, true));
			Assert.NotNull(result);
			Assert.Equal(decoded, result.Text);
		}

		[Fact]
		public void CheckDigitsFollowTheSymbologies()
		{
			// EAN/UPC: weights 3 and 1 from the right; a given check digit must match.
			Assert.Equal("4006381333931", Encode(BarCodeType.CodeEAN13, "4006381333931", "Text"));
			Assert.Throws<ArgumentException>(() => Encode(BarCodeType.CodeEAN13, "4006381333932", "Text"));
			Assert.Throws<ArgumentException>(() => Encode(BarCodeType.CodeUPC_A, "03600029145X", "Text"));
			// UPC-E1 takes the check digit of the expanded number 1 42100 00526.
			Assert.Equal("14252611", Encode(BarCodeType.CodeUPC_E1, "425261", "Text"));
			// PostNet: 12345 sums to 15, check digit 5 (01010); frame bars, 30 bars, each followed by a space.
			string postNet = Encode(BarCodeType.CodePostNet, "12345", "Modules");
			Assert.Equal(63, postNet.Length);
			Assert.Equal("2010201020", postNet.Substring(52, 10));
			// Code 128 C takes pairs of digits only.
			Assert.Throws<ArgumentException>(() => Encode(BarCodeType.Code128C, "12345", "Modules"));
			// UPC add-on 5: checksum 3*(5+9+9) + 9*(2+9) = 168, parity 8 = LGLLG.
			Assert.Equal("1011" + "0110001" + "01" + "0011011" + "01" + "0001011" + "01" + "0001011" + "01" + "0010111",
				Encode(BarCodeType.CodeUPC_Supp5, "52999", "Modules"));
		}

		[Fact]
		public void ValueTheSymbologyCannotHoldIsPaintedAsRedMessage()
		{
			Bitmap bitmap = Paint(BarCodeType.CodeEAN13, "59012341234X", false);
			bool red = false, black = false;
			for (int x = 0; x < bitmap.Width; x += 2)
				for (int y = 0; y < bitmap.Height; y += 2)
				{
					Color c = bitmap.GetPixel(x, y);
					red |= c.R > 150 && c.G < 100;
					black |= c.R < 60 && c.G < 60 && c.B < 60;
				}
			Assert.True(red);
			Assert.False(black);
		}
	}
}
