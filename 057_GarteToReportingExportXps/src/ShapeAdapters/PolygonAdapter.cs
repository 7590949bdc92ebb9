namespace GarteTo.Reporting.Export.Xps.ShapeAdapters
{
	using System;
	using System.Drawing.Drawing2D;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Windows.Shapes;
	using GarteTo.Framework.Drawing;
	using Shape = GarteTo.Reporting.DOM.Shape;

	/// <summary>
	/// Draws any shape style with no adapter of its own as a polygon through the points of the
	/// style's path, stretched into the shape's bounds, with its shadow behind it.
	/// </summary>
	public class PolygonAdapter : ShapeAdapter
	{
		public PolygonAdapter(Options documentOptions)
			: base(documentOptions)
		{
		}

		public override void DrawShape(Canvas canvas, Shape source, MediaFill fills)
		{
			GraphicsPath path = source.ShapeStyle.CreatePath(source.DisplayRectangle);
			// A null path means there is nothing to draw.
			if (path == null)
			{
				return;
			}
			// The shadow is added to the canvas first so that it draws beneath the shape; it has
			// no outline.
			if (source.Shadow.DX != 0 || source.Shadow.DY != 0)
			{
				canvas.Children.Add(CreatePolygon(path, source,
					source.Location.X + Math.Max(0, source.Shadow.DX), source.Location.Y + Math.Max(0, source.Shadow.DY),
					new BorderLine(LineStyle.None, System.Drawing.Color.Black, 0), source.Shadow.Fill, fills));
			}
			canvas.Children.Add(CreatePolygon(path, source,
				source.Location.X - Math.Min(0, source.Shadow.DX), source.Location.Y - Math.Min(0, source.Shadow.DY),
				source.Line, source.Fill, fills));
		}

		/// <summary>
		/// The size is the shape's less the shadow offset, so the shape and its shadow fit together
		/// inside the original bounds.
		/// </summary>
		private static Polygon CreatePolygon(GraphicsPath path, Shape source, double x, double y, BorderLine line, Fill fill, MediaFill fills)
		{
			Polygon polygon = new Polygon();
			DrawingFunctions.SetLineStyle(line, polygon);
			polygon.Width = Math.Max(0, Unit.Convert(source.Size.Width - Math.Abs(source.Shadow.DX), Unit.InternalUnit, Unit.Pixel));
			polygon.Height = Math.Max(0, Unit.Convert(source.Size.Height - Math.Abs(source.Shadow.DY), Unit.InternalUnit, Unit.Pixel));
			polygon.Stretch = Stretch.Fill;
			PointCollection points = new PointCollection();
			foreach (System.Drawing.PointF point in path.PathPoints)
			{
				points.Add(new System.Windows.Point(Unit.Convert(point.X, Unit.InternalUnit, Unit.Pixel),
					Unit.Convert(point.Y, Unit.InternalUnit, Unit.Pixel)));
			}
			polygon.Points = points;
			Canvas.SetTop(polygon, Unit.Convert(y, Unit.InternalUnit, Unit.Pixel));
			Canvas.SetLeft(polygon, Unit.Convert(x, Unit.InternalUnit, Unit.Pixel));
			if (fill != null)
			{
				VectorRectangle contentRect = new VectorRectangle();
				contentRect.Width = polygon.Width;
				contentRect.Height = polygon.Height;
				polygon.Fill = fills.GetFillAdapter(fill).CreateBrush(fill, contentRect);
			}
			return polygon;
		}
	}
}
