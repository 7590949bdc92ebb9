using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Export;
using Xunit;

namespace GarteTo.Framework.Export.Tests
{
	public class ImageExportTests
	{
		/// <summary>
		/// Paints the left half of an 80 by 60 view red and the right half blue.
		/// </summary>
		private static void PaintHalves(GraphicStream stream)
		{
			stream.FillRectangle(Color.Red, new VectorRectangle(0, 0, 40, 60));
			stream.FillRectangle(Color.Blue, new VectorRectangle(40, 0, 40, 60));
		}

		[Fact]
		public void BmpFileHasRequestedSizeAndDrawnPixels()
		{
			// A unique temporary name is used, and the file is deleted even if an assertion fails.
			string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bmp");
			try
			{
				// The 80 by 60 view is stretched to 160 by 30, so the red and blue border falls at
				// x 80, between pixels 70 and 90.
				new BmpExport(new Vector(160, 30)).Save(fileName, new Export.PaintCallBack(PaintHalves), new Vector(80, 60));

				using (Bitmap image = new Bitmap(fileName))
				{
					Assert.Equal(ImageFormat.Bmp.Guid, image.RawFormat.Guid);
					Assert.Equal(new Size(160, 30), image.Size);
					Assert.Equal(Color.Red.ToArgb(), image.GetPixel(70, 15).ToArgb());
					Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(90, 15).ToArgb());
				}
			}
			finally
			{
				File.Delete(fileName);
			}
		}

		[Fact]
		public void GifAtResolutionIsScaledFromThreeHundredDpi()
		{
			MemoryStream stream = new MemoryStream();
			// At 150 dpi and scale 2, the 80 by 60 view gives 80 × 2 × 150 / 300 = 80 by 60
			// pixels.
			new GifExport(150, 2.0).Save(stream, new Export.PaintCallBack(PaintHalves), new Vector(80, 60));

			stream.Position = 0;
			using (Bitmap image = new Bitmap(stream))
			{
				Assert.Equal(ImageFormat.Gif.Guid, image.RawFormat.Guid);
				Assert.Equal(new Size(80, 60), image.Size);
				// The GIF palette may round the colours, so only the dominant channel is checked.
				Color left = image.GetPixel(35, 30);
				// Pixels 35 and 45 lie on either side of the border at 40.
				Color right = image.GetPixel(45, 30);
				Assert.True(left.R > 200 && left.G < 50 && left.B < 50, left.ToString());
				Assert.True(right.B > 200 && right.R < 50 && right.G < 50, right.ToString());
			}
		}

		[Fact]
		public void SizeAndScaleMustBePositive()
		{
			BmpExport export = new BmpExport();
			Assert.ThrowsAny<ArgumentException>(() => export.Size = new Vector(10, 0));
			Assert.ThrowsAny<ArgumentException>(() => export.Scale = 0);
			// Rejected values leave the size at its default of 100 by 100.
			Assert.Equal(new Vector(100, 100), export.Size);
		}
	}
}
