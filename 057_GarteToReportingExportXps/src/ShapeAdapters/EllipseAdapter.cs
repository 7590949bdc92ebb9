/*
 * Draws an ellipse shape onto a WPF canvas, and when the shape has a shadow offset, a shadow
 * ellipse beneath it. Both ellipses are shrunk by the size of the offset so that shape and shadow
 * together fit the source bounds. Each ellipse gets its brush from the fill registry, sized to its
 * own pixel dimensions.
 */
namespace GarteTo.Reporting.Export.Xps.ShapeAdapters
{
	using System;
	using System.Text;

	using GarteTo.Framework.Drawing;
	using GarteTo.Reporting.DOM;
	using GarteTo.Framework;
	using System.Windows.Controls;
	using GarteTo.Reporting.Export.Xps.FillAdapters;
	using System.Windows.Shapes;
	using Shape = GarteTo.Reporting.DOM.Shape;

	public class EllipseAdapter : ShapeAdapter
	{
		public EllipseAdapter(Options documentOptions)
			: base(documentOptions)
		{
		}

		public override void DrawShape(Canvas canvas, Shape source, MediaFill fills)
		{
			Ellipse ellipse = new Ellipse();
			DrawingFunctions.SetLineStyle(source.Line, ellipse);

			// A 100 x 60 shape with shadow offset (5, -4) gives a 95 x 56 ellipse placed 4 units
			// below the shape's location, leaving room for the shadow above. Math.Max clamps the
			// size to 0 when an offset exceeds it.
			ellipse.Width = Math.Max(0, Unit.Convert(source.Size.Width - Math.Abs(source.Shadow.DX), Unit.InternalUnit, Unit.Pixel));
			ellipse.Height = Math.Max(0, Unit.Convert(source.Size.Height - Math.Abs(source.Shadow.DY), Unit.InternalUnit, Unit.Pixel));
			Canvas.SetTop(ellipse, Unit.Convert(source.Location.Y - Math.Min(0, source.Shadow.DY), Unit.InternalUnit, Unit.Pixel));
			Canvas.SetLeft(ellipse, Unit.Convert(source.Location.X - Math.Min(0, source.Shadow.DX), Unit.InternalUnit, Unit.Pixel));

			if (source.Fill != null)
			{
				// The content rectangle starts at 0, 0 with the ellipse's pixel size, which
				// matches the absolute brush coordinates used by the gradient adapters.
				VectorRectangle contentRect = new VectorRectangle();
				contentRect.Width = ellipse.Width;
				contentRect.Height = ellipse.Height;
				ellipse.Fill = fills.GetFillAdapter(source.Fill).CreateBrush(source.Fill, contentRect);
			}

			// The shadow is added to the canvas first, so the ellipse added afterwards is drawn
			// over it.
			if (source.Shadow.DX != 0 || source.Shadow.DY != 0)
			{
				CreateShadow(canvas, source, fills);
			}
			canvas.Children.Add(ellipse);
		}

		private static void CreateShadow(Canvas canvas, Shape source, MediaFill fills)
		{
			Ellipse ellipse = new Ellipse();
			ellipse.Width = Math.Max(0, Unit.Convert(source.Size.Width - Math.Abs(source.Shadow.DX), Unit.InternalUnit, Unit.Pixel));
			ellipse.Height = Math.Max(0, Unit.Convert(source.Size.Height - Math.Abs(source.Shadow.DY), Unit.InternalUnit, Unit.Pixel));
			// Positive offsets push the shadow right or down from the location. Negative offsets
			// leave the shadow at the location and move the main ellipse instead, so the two
			// always sit the offset apart.
			Canvas.SetTop(ellipse, Unit.Convert(source.Location.Y + Math.Max(0, source.Shadow.DY), Unit.InternalUnit, Unit.Pixel));
			Canvas.SetLeft(ellipse, Unit.Convert(source.Location.X + Math.Max(0, source.Shadow.DX), Unit.InternalUnit, Unit.Pixel));

			if (source.Shadow.Fill != null)
			{
				VectorRectangle contentRect = new VectorRectangle();
				contentRect.Width = ellipse.Width;
				contentRect.Height = ellipse.Height;
				ellipse.Fill = fills.GetFillAdapter(source.Shadow.Fill).CreateBrush(source.Shadow.Fill, contentRect);
			}

			canvas.Children.Add(ellipse);
		}
	}
}
