/*
 * Shared helpers that carry System.Drawing values into WPF. They convert colours and add lines and
 * rectangles to a canvas, converting coordinates from internal units to pixels and applying the
 * border line style. They also resample a GDI+ bitmap to a given DPI, which the picture and
 * control adapters use before handing images to WPF.
 */
using System;
using System.Drawing;
using GarteTo.Framework.Drawing;
using System.Windows.Controls;
using DIPoint = System.Drawing.Point;
using DISize = System.Drawing.SizeF;
using DIRectangle = System.Drawing.RectangleF;
using DIImage = System.Drawing.Image;
using DIBitmap = System.Drawing.Bitmap;
using Point = System.Windows.Point;
using Size = System.Windows.Size;
using Rectangle = System.Windows.Shapes.Rectangle;
using Image = System.Windows.Controls.Image;
using Canvas = System.Windows.Controls.Canvas;
using Win = System.Windows;

namespace GarteTo.Reporting.Export.Xps
{
	/// <summary>
	/// ќтрисовка
	/// </summary>
	static class DrawingFunctions
	{
		/// <summary>
		/// Copies the alpha, red, green and blue channels one to one.
		/// </summary>
		public static System.Windows.Media.Color ColorToColor(this Color drawingColor)
		{
            return new System.Windows.Media.Color { A = drawingColor.A, R = drawingColor.R, G = drawingColor.G, B = drawingColor.B };
		}

		public static void DrawLine(BorderLine lineStyleSource, Canvas canvas, double x1, double y1, double x2, double y2)
		{
			var line = new System.Windows.Shapes.Line();

			line.X1 = Unit.Convert(x1, Unit.InternalUnit, Unit.Pixel);
			line.Y1 = Unit.Convert(y1, Unit.InternalUnit, Unit.Pixel);
			line.X2 = Unit.Convert(x2, Unit.InternalUnit, Unit.Pixel);
			line.Y2 = Unit.Convert(y2, Unit.InternalUnit, Unit.Pixel);

			SetLineStyle(lineStyleSource, line);
			canvas.Children.Add(line);
		}

        /// <summary>
        /// The fill brush is built against a rectangle at the origin with the shape's own pixel
        /// size, so the fill is laid out relative to the shape.
        /// </summary>
        public static void DrawRectangle(BorderLine lineStyleSource, Fill fill, Canvas canvas, VectorRectangle rect, MediaFill fills)
		{
			var r = new System.Windows.Shapes.Rectangle();
			r.Width = Unit.Convert(rect.Width, Unit.InternalUnit, Unit.Pixel);
			r.Height = Unit.Convert(rect.Height, Unit.InternalUnit, Unit.Pixel);
            
			SetLineStyle(lineStyleSource, r);

            if (fill != null)
            {
				r.Fill = fills.GetFillAdapter(fill).CreateBrush(fill, new VectorRectangle(0, 0, r.Width, r.Height));
            }
            
            Canvas.SetTop(r, Unit.Convert(rect.Y, Unit.InternalUnit, Unit.Pixel));
            Canvas.SetLeft(r, Unit.Convert(rect.X, Unit.InternalUnit, Unit.Pixel));

			canvas.Children.Add(r);
		}

		/// <summary>
		/// LineStyle.None clears the stroke and returns before any dash pattern is set. Other
		/// styles take Width directly as the thickness with no unit conversion. Styles outside the
		/// four dash cases leave StrokeDashArray unchanged, and WPF reads dash lengths as multiples
		/// of the stroke thickness.
		/// </summary>
		public static void SetLineStyle(BorderLine lineStyleSource, System.Windows.Shapes.Shape shape)
		{
			if (lineStyleSource.Style == LineStyle.None)
			{
				shape.Stroke = null;
				shape.StrokeThickness = 0;
				return;
			}

			shape.StrokeThickness = lineStyleSource.Width;
            shape.Stroke = new System.Windows.Media.SolidColorBrush(ColorToColor(lineStyleSource.Color));

			switch (lineStyleSource.Style)
			{
				case LineStyle.Dash:
					shape.StrokeDashArray = new System.Windows.Media.DoubleCollection { 4, 1 };
					break;
				case LineStyle.DashDot:
					shape.StrokeDashArray = new System.Windows.Media.DoubleCollection { 4, 1, 1, 1 };
					break;
				case LineStyle.DashDotDot:
					shape.StrokeDashArray = new System.Windows.Media.DoubleCollection { 4, 1, 1, 1, 1, 1 };
					break;
				case LineStyle.Dot:
					shape.StrokeDashArray = new System.Windows.Media.DoubleCollection { 1, 1 };
					break;
			}
		}

		/// <summary>
		/// The pixel size is scaled by the target DPI over the source DPI. For example, 600 px at
		/// 96 dpi resampled to 150 dpi gives 600 / 96 × 150 = 937.5, which truncates to 937. A
		/// resolution of zero or less is clamped to 1.
		/// </summary>
		public static DIBitmap SetNewResolution(this DIBitmap image, int imageResolution)
		{
			if (imageResolution <= 0) imageResolution = 1;
			int newWidth = (int)(image.Width / image.HorizontalResolution * imageResolution);
			int newHeight = (int)(image.Height / image.VerticalResolution * imageResolution);
			float xResolution = imageResolution;
			float yResolution = imageResolution;
			var result = new DIBitmap(newWidth, newHeight);
			result.SetResolution(xResolution, yResolution);
			using (Graphics graphics = Graphics.FromImage(result))
			{
				// Document units are 1/300 inch, so pixels divided by DPI times 300 spans the
				// whole bitmap. The white fill first turns any transparent areas of the source
				// white.
				graphics.PageUnit = GraphicsUnit.Document;
				graphics.FillRectangle(System.Drawing.Brushes.White, 0, 0, newWidth / xResolution * 300,
				                       newHeight / yResolution * 300);
				graphics.DrawImage(image, 0, 0, newWidth / xResolution * 300, newHeight / yResolution * 300);
			}
			return result;
		}
	}
}
