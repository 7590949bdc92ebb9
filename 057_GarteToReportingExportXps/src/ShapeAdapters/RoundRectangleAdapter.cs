namespace GarteTo.Reporting.Export.Xps.ShapeAdapters
{
	using System;
	using System.Windows.Controls;
	using GarteTo.Framework.Drawing;
	using Rectangle = System.Windows.Shapes.Rectangle;
	using Shape = GarteTo.Reporting.DOM.Shape;

	/// <summary>
	/// Draws a rounded rectangle, whose radius is the style's Round times the shorter side, and
	/// its shadow behind it.
	/// </summary>
	public class RoundRectangleAdapter : ShapeAdapter
	{
		public RoundRectangleAdapter(Options documentOptions)
			: base(documentOptions)
		{
		}

		public override void DrawShape(Canvas canvas, Shape source, MediaFill fills)
		{
			double width = Math.Max(0, source.Size.Width - Math.Abs(source.Shadow.DX));
			double height = Math.Max(0, source.Size.Height - Math.Abs(source.Shadow.DY));
			double round = Math.Min(width, height) * ((RoundRectangleShape)source.ShapeStyle).Round;
			// The shadow is added to the canvas first so that it draws beneath the shape; it has
			// no outline.
			if (source.Shadow.DX != 0 || source.Shadow.DY != 0)
			{
				canvas.Children.Add(CreateRectangle(width, height, round,
					source.Location.X + Math.Max(0, source.Shadow.DX), source.Location.Y + Math.Max(0, source.Shadow.DY),
					new BorderLine(LineStyle.None, System.Drawing.Color.Black, 0), source.Shadow.Fill, fills));
			}
			canvas.Children.Add(CreateRectangle(width, height, round,
				source.Location.X - Math.Min(0, source.Shadow.DX), source.Location.Y - Math.Min(0, source.Shadow.DY),
				source.Line, source.Fill, fills));
		}

		/// <summary>
		/// Sizes and positions arrive in internal units and are converted to pixels.
		/// </summary>
		private static Rectangle CreateRectangle(double width, double height, double round, double x, double y, BorderLine line, Fill fill, MediaFill fills)
		{
			Rectangle rectangle = new Rectangle();
			DrawingFunctions.SetLineStyle(line, rectangle);
			rectangle.Width = Unit.Convert(width, Unit.InternalUnit, Unit.Pixel);
			rectangle.Height = Unit.Convert(height, Unit.InternalUnit, Unit.Pixel);
			rectangle.RadiusX = Unit.Convert(round, Unit.InternalUnit, Unit.Pixel);
			rectangle.RadiusY = rectangle.RadiusX;
			Canvas.SetTop(rectangle, Unit.Convert(y, Unit.InternalUnit, Unit.Pixel));
			Canvas.SetLeft(rectangle, Unit.Convert(x, Unit.InternalUnit, Unit.Pixel));
			if (fill != null)
			{
				VectorRectangle contentRect = new VectorRectangle();
				contentRect.Width = rectangle.Width;
				contentRect.Height = rectangle.Height;
				rectangle.Fill = fills.GetFillAdapter(fill).CreateBrush(fill, contentRect);
			}
			return rectangle;
		}
	}
}
