/*
 * Supplies a brush for any fill that has no dedicated adapter. Depending on the options, it either
 * paints the fill's single substitute colour or rasterises the fill's own GDI+ brush into a bitmap
 * and wraps that bitmap in a WPF image brush.
 */
namespace GarteTo.Reporting.Export.Xps.FillAdapters
{
	using System;
	using System.Text;
	using System.Drawing;
	using System.Windows.Media.Imaging;
	using System.Windows.Media;

	using Framework.Drawing;

	public class UnknownFillAdapter : FillAdapter
	{
		public UnknownFillAdapter(Options documentOptions)
			: base(documentOptions)
		{
		}

		public override System.Windows.Media.Brush CreateBrush(Fill fill, VectorRectangle contentRectangle)
		{
			if (DocumentOptions.ReplaceFill)
			{
				return new SolidColorBrush(fill.GetReplaceColor().ColorToColor());
			}
			else
			{
				// The pixel size is truncated, so 10.9 becomes 10. A size below 1 in either
				// direction leaves a zero dimension, which the Bitmap constructor rejects with an
				// exception.
				int width		= (int)contentRectangle.Width;
				int height	= (int)contentRectangle.Height;
				Bitmap bitmap = new Bitmap(width, height);
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.PageUnit = GraphicsUnit.Document;
					graphics.FillRectangle(
						fill.CreateBrush(new VectorRectangle()),
						0.0f,
						0.0f,
						(float)Unit.Convert(width, Unit.Pixel, Unit.InternalUnit),
						(float)Unit.Convert(height, Unit.Pixel, Unit.InternalUnit));
				}
				// Resampling to ImageResolution happens only when the options ask not to keep the
				// original resolution, and keeping it is the default.
				if (!DocumentOptions.KeepOriginalImageResolution)
				{
					bitmap = bitmap.SetNewResolution(DocumentOptions.ImageResolution);
				}
				System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
				// Saving as BMP and reloading through BitmapImage carries the GDI+ pixels over
				// into a WPF image source.
				bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Bmp);

				BitmapImage imgSource = new BitmapImage();
				imgSource.BeginInit();
				imgSource.StreamSource = memoryStream;
				imgSource.EndInit();

				return new ImageBrush(imgSource);
			}
		}
	}
}
