using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Xps.Adapters;
using GarteTo.Reporting.Export.Xps.FillAdapters;

namespace GarteTo.Reporting.Export.Xps.Adapters
{
	/// <summary>
	/// —оздает адаптер дл€ репорт контрола.
	/// </summary>
	public class ReportControlXpsAdapter : XpsAdapter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ReportControlXpsAdapter"/> class.
		/// </summary>
		/// <param name="documentOptions"> ќпции документа. </param>
		public ReportControlXpsAdapter(Options documentOptions) : base(documentOptions)
		{
		}

		/// <summary>
		/// ќтрисовывает контрол дл€ медиа.
		/// </summary>
        /// <param name="canvas">ѕанель, на которой отрисовывают контрол.</param>
		/// <param name="control"> оторому отрисовывают.</param>
		/// <param name="fills">јдаптер заполнений.</param>
		public override void Render(Canvas canvas, ReportControl control, MediaFill fills)
		{
			// Controls thinner than this in either direction are skipped entirely.
			const double minRenderingWidth = 0.01;

			// One pixel is added to each side so the painted bounds are not clipped when the size
			// is truncated to int for the bitmap.
			double width = Unit.Convert(control.Size.Width, Unit.InternalUnit, Unit.Pixel) + 1;
			double height = Unit.Convert(control.Size.Height, Unit.InternalUnit, Unit.Pixel) + 1;
			if (width > minRenderingWidth && height > minRenderingWidth)
			{
				// Fallback for controls without a dedicated adapter: the control paints itself
				// into a bitmap that is placed on the canvas as an image.
				var image = new Bitmap((int)width, (int)height);
				using (Graphics graphics = Graphics.FromImage(image))
				{
					// Document units are 1/300 inch, so the control paints in those coordinates
					// regardless of bitmap DPI.
					graphics.PageUnit = GraphicsUnit.Document;
					System.Drawing.Brush backgroundBrush = System.Drawing.Brushes.White;
					var rect = (RectangleF)control.Bounds;
					// A white background is filled first, so transparent areas come out white
					// rather than transparent.
					graphics.FillRectangle(backgroundBrush, 0, 0, rect.Width, rect.Height);
					// The control paints at its place on the page; the offset brings it to the bitmap's origin.
					control.Paint(new PaintArguments(graphics, control.Bounds) { Offset = -control.VisualBounds.Location });
				}
				if (!DocumentOptions.KeepOriginalImageResolution)
				{
					image = DrawingFunctions.SetNewResolution(image, DocumentOptions.ImageResolution);
				}

				var memoryStream = new MemoryStream();
				image.Save(memoryStream, ImageFormat.Bmp);

				var bitmapImage = new BitmapImage();
				bitmapImage.BeginInit();
				bitmapImage.StreamSource = memoryStream;
				bitmapImage.EndInit();

				// The image keeps the pixel size computed before any resampling, so a changed DPI
				// changes sharpness but not the placed size.
				var imageControl = new System.Windows.Controls.Image { Source = bitmapImage, Width = width, Height = height };
				Canvas.SetTop(imageControl, Unit.Convert(control.Location.Y, Unit.InternalUnit, Unit.Pixel));
				Canvas.SetLeft(imageControl, Unit.Convert(control.Location.X, Unit.InternalUnit, Unit.Pixel));

				canvas.Children.Add(imageControl);
			}
		}
	}
}
