/*
 * Draws a line shape as a single WPF line between the first two points of the path that its style
 * builds for the display rectangle. Each end is moved by the shadow offset before conversion to
 * pixels.
 */
namespace GarteTo.Reporting.Export.Xps.ShapeAdapters
{
	using System;
	using System.Text;
	using System.Drawing.Drawing2D;
	using System.Windows.Controls;

	using GarteTo.Framework.Drawing;
	using GarteTo.Reporting.DOM;
	using GarteTo.Framework;
	using GarteTo.Reporting.Export.Xps.FillAdapters;

	public class LineAdapter : ShapeAdapter
	{
		public LineAdapter(Options documentOptions)
			: base(documentOptions)
		{
		}

		public override void DrawShape(Canvas canvas, Shape source, MediaFill fills)
		{
			GraphicsPath path = source.ShapeStyle.CreatePath(source.DisplayRectangle);
			// A style that yields no path puts nothing on the canvas.
			if (path == null) 
			{
				return;
			}

			// Each coordinate subtracts only the negative or only the positive part of the offset.
			// With DX = 4, the start X stays unchanged and the end X moves 4 units left.
			double x1 = Unit.Convert(path.PathPoints[0].X - Math.Min(0, source.Shadow.DX), Unit.InternalUnit, Unit.Pixel);
			double y1 = Unit.Convert(path.PathPoints[0].Y - Math.Max(0, source.Shadow.DY), Unit.InternalUnit, Unit.Pixel);
			double x2 = Unit.Convert(path.PathPoints[1].X - Math.Max(0, source.Shadow.DX), Unit.InternalUnit, Unit.Pixel);
			double y2 = Unit.Convert(path.PathPoints[1].Y - Math.Min(0, source.Shadow.DY), Unit.InternalUnit, Unit.Pixel);

			DrawingFunctions.DrawLine(source.Line, canvas, x1, y1, x2, y2);
		}
	}
}
