using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Model;
using GarteTo.Instrumentation.Model;

namespace GarteTo.Instrumentation.Renderers.Gdi
{
	/// <summary>
	/// Draws instruments with GDI+, on a graphics or on a new bitmap.
	/// </summary>
	public static class GdiRenderer
	{
		/// <summary>
		/// Paints the instrument stretched over the bounds, which are in the graphics' own units.
		/// </summary>
		public static void Paint(Instrument instrument, Graphics graphics, RectangleF bounds)
		{
			Vector size = instrument.Size;
			if (size.X <= 0 || size.Y <= 0)
				return;
			GraphicsState state = graphics.Save();
			GraphicsUnit unit = graphics.PageUnit;
			try
			{
				GDIPlusStream stream = new GDIPlusStream(graphics);
				// The stream turns the page unit to Document; the bounds are in the caller's unit.
				graphics.PageUnit = unit;
				graphics.SmoothingMode = SmoothingMode.AntiAlias;
				graphics.TranslateTransform(bounds.X, bounds.Y);
				graphics.ScaleTransform((float)(bounds.Width / size.X), (float)(bounds.Height / size.Y));
				instrument.Paint(new PaintArguments(stream, instrument.GetBoundedBox()));
			}
			finally
			{
				graphics.Restore(state);
				graphics.PageUnit = unit;
			}
		}

		/// <summary>
		/// Draws the instrument on a new transparent bitmap of its size at the resolution.
		/// </summary>
		public static Bitmap CreateImage(Instrument instrument, float dpi)
		{
			Vector size = instrument.Size * (dpi / 300);
			Bitmap bitmap = new Bitmap(Math.Max(1, (int)Math.Round(size.X)), Math.Max(1, (int)Math.Round(size.Y)));
			bitmap.SetResolution(dpi, dpi);
			using (Graphics graphics = Graphics.FromImage(bitmap))
				Paint(instrument, graphics, new RectangleF(0, 0, bitmap.Width, bitmap.Height));
			return bitmap;
		}

		/// <summary>
		/// Gets the GDI+ format of a bitmap picture format.
		/// </summary>
		public static ImageFormat GetImageFormat(PictureFormat format)
		{
			switch (format)
			{
				case PictureFormat.Png:
					return ImageFormat.Png;
				case PictureFormat.Gif:
					return ImageFormat.Gif;
				case PictureFormat.Bmp:
					return ImageFormat.Bmp;
				case PictureFormat.Jpeg:
					return ImageFormat.Jpeg;
				default:
					throw GarteTo.Framework.ExceptionBuilder.NotImplementedFor(format.ToString());
			}
		}
	}
}
