using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

using GarteTo.Framework.Text;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// The graphic output onto a GDI+ <see cref="Graphics"/>. Coordinates are in the internal
	/// unit, so the stream sets the page unit of the graphics to <see cref="GraphicsUnit.Document"/>;
	/// stroke widths are in pixels.
	/// </summary>
	public class GDIPlusStream : GraphicStream
	{
		private Graphics graphics;

		/// <summary>
		/// The graphics states saved by <see cref="BeginGroup"/>, restored by <see cref="EndGroup"/>.
		/// </summary>
		private Stack states = new Stack();

		/// <summary>
		/// Initializes a new instance of the <see cref="GDIPlusStream"/> class that draws on the graphics.
		/// </summary>
		/// <param name="graphics">The graphics to draw on.</param>
		public GDIPlusStream(Graphics graphics)
		{
			if (graphics == null)
				throw ExceptionBuilder.ArgumentNull("graphics");
			this.graphics = graphics;
			// All coordinates the stream gets are in Document units, 1/300 inch. Anything drawn on
			// this graphics afterwards also uses that unit.
			this.graphics.PageUnit = GraphicsUnit.Document;
		}

		/// <summary>
		/// Gets the graphics the stream draws on.
		/// </summary>
		public Graphics Graphics
		{
			get { return graphics; }
		}

		private static PointF[] ToPoints(Vector[] points)
		{
			PointF[] result = new PointF[points.Length];
			for (int i = 0; i < points.Length; i++)
				result[i] = new PointF((float)points[i].X, (float)points[i].Y);
			return result;
		}

		/// <summary>
		/// Returns the bounding rectangle of the points.
		/// </summary>
		private static VectorRectangle GetBounds(Vector[] points)
		{
			// Example: (0,0), (4,1) and (2,3) give the rectangle (0,0,4,3). Callers pass at least
			// three points.
			double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
			foreach (Vector p in points)
			{
				minX = Math.Min(minX, p.X);
				minY = Math.Min(minY, p.Y);
				maxX = Math.Max(maxX, p.X);
				maxY = Math.Max(maxY, p.Y);
			}
			return new VectorRectangle(minX, minY, maxX - minX, maxY - minY);
		}

		/// <summary>
		/// Creates the pen of the stroke with its pixel width converted to the internal unit, or
		/// null when nothing is to be drawn.
		/// </summary>
		private Pen CreatePen(Stroke stroke)
		{
			if (stroke == null)
				return null;
			Pen pen = stroke.CreatePen();
			// Stroke widths are given in pixels, but the page unit is Document, so the width is
			// converted. A width of 0 is left as it is.
			if (pen != null && pen.Width > 0)
				pen.Width = (float)Unit.Convert(pen.Width, Unit.Pixel, Unit.InternalUnit);
			return pen;
		}

		private static Brush CreateBrush(Fill fill, VectorRectangle rect)
		{
			if (fill == null)
				return null;
			return fill.CreateBrush(rect);
		}

		/// <inheritdoc/>
		public override void BeginGroup()
		{
			states.Push(graphics.Save());
		}

		/// <inheritdoc/>
		public override void EndGroup()
		{
			if (states.Count > 0)
				graphics.Restore((GraphicsState)states.Pop());
		}

		/// <inheritdoc/>
		public override void DrawLine(Stroke stroke, Vector[] points)
		{
			// A line needs at least two points. Fewer points draw nothing.
			if (points == null || points.Length < 2)
				return;
			using (Pen pen = CreatePen(stroke))
			{
				if (pen != null)
					graphics.DrawLines(pen, ToPoints(points));
			}
		}

		/// <inheritdoc/>
		public override void DrawPolygon(Stroke stroke, Vector[] points)
		{
			if (points == null || points.Length < 2)
				return;
			using (Pen pen = CreatePen(stroke))
			{
				if (pen != null)
					graphics.DrawPolygon(pen, ToPoints(points));
			}
		}

		/// <inheritdoc/>
		public override void DrawRectangle(Stroke stroke, VectorRectangle rectangle)
		{
			using (Pen pen = CreatePen(stroke))
			{
				if (pen != null)
					graphics.DrawRectangle(pen, (float)rectangle.X, (float)rectangle.Y, (float)rectangle.Width, (float)rectangle.Height);
			}
		}

		/// <inheritdoc/>
		public override void FillPolygon(Fill fill, Vector[] points, FillMode fillMode)
		{
			// A fill needs three points to enclose an area.
			if (points == null || points.Length < 3)
				return;
			// The brush spans the polygon's bounds, so a gradient stretches across the figure.
			using (Brush brush = CreateBrush(fill, GetBounds(points)))
			{
				if (brush != null)
					graphics.FillPolygon(brush, ToPoints(points), fillMode);
			}
		}

		/// <inheritdoc/>
		public override void FillRectangle(Fill fill, VectorRectangle rectangle)
		{
			using (Brush brush = CreateBrush(fill, rectangle))
			{
				if (brush != null)
					graphics.FillRectangle(brush, (RectangleF)rectangle);
			}
		}

		/// <inheritdoc/>
		public override void DrawArc(Stroke stroke, VectorRectangle rect, double startAngle, double sweepAngle)
		{
			// Nothing is drawn for a rectangle with zero or negative width or height.
			if (rect.Width <= 0 || rect.Height <= 0)
				return;
			using (Pen pen = CreatePen(stroke))
			{
				if (pen != null)
					graphics.DrawArc(pen, (RectangleF)rect, (float)startAngle, (float)sweepAngle);
			}
		}

		/// <inheritdoc/>
		public override void DrawCircle(Stroke stroke, Vector center, double radius)
		{
			// Example: centre (10,10) with radius 5 gives the rectangle (5,5,10,10).
			DrawEllipse(stroke, new VectorRectangle(center.X - radius, center.Y - radius, radius * 2, radius * 2));
		}

		/// <inheritdoc/>
		public override void DrawEllipse(Stroke stroke, VectorRectangle rectangle)
		{
			using (Pen pen = CreatePen(stroke))
			{
				if (pen != null)
					graphics.DrawEllipse(pen, (RectangleF)rectangle);
			}
		}

		/// <inheritdoc/>
		public override void DrawPie(Stroke stroke, VectorRectangle rect, double startAngle, double sweepAngle)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
				return;
			using (Pen pen = CreatePen(stroke))
			{
				if (pen != null)
					graphics.DrawPie(pen, (RectangleF)rect, (float)startAngle, (float)sweepAngle);
			}
		}

		/// <inheritdoc/>
		public override void FillCircle(Fill fill, Vector center, double radius)
		{
			FillEllipse(fill, new VectorRectangle(center.X - radius, center.Y - radius, radius * 2, radius * 2));
		}

		/// <inheritdoc/>
		public override void FillEllipse(Fill fill, VectorRectangle rectangle)
		{
			using (Brush brush = CreateBrush(fill, rectangle))
			{
				if (brush != null)
					graphics.FillEllipse(brush, (RectangleF)rectangle);
			}
		}

		/// <inheritdoc/>
		public override void FillPie(Fill fill, VectorRectangle rect, double startAngle, double sweepAngle)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
				return;
			using (Brush brush = CreateBrush(fill, rect))
			{
				if (brush != null)
					graphics.FillPie(brush, (float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height, (float)startAngle, (float)sweepAngle);
			}
		}

		/// <inheritdoc/>
		public override void DrawText(string str, Font font, Fill fill, Vector centerPoint, double angle)
		{
			if (string.IsNullOrEmpty(str) || font == null)
				return;
			SizeF size = graphics.MeasureString(str, font);
			// The brush rectangle is centred on the origin, because the text is drawn at the
			// origin before the transform moves it.
			VectorRectangle textRect = new VectorRectangle(-size.Width / 2, -size.Height / 2, size.Width, size.Height);
			using (Brush brush = CreateBrush(fill, textRect))
			{
				if (brush == null)
					return;
				// The transform is restored in finally, so it does not carry over to later output
				// even if drawing throws.
				GraphicsState state = graphics.Save();
				try
				{
					// The text is centered on the origin, then rotated and moved to the point.
					graphics.TranslateTransform((float)centerPoint.X, (float)centerPoint.Y);
					graphics.RotateTransform((float)angle);
					using (StringFormat format = new StringFormat())
					{
						format.Alignment = StringAlignment.Center;
						format.LineAlignment = StringAlignment.Center;
						graphics.DrawString(str, font, brush, 0, 0, format);
					}
				}
				finally
				{
					graphics.Restore(state);
				}
			}
		}

		/// <inheritdoc/>
		public override void DrawText(string str, Font font, Fill fill, VectorRectangle layoutRect, ContentAlignment align)
		{
			if (string.IsNullOrEmpty(str) || font == null)
				return;
			using (Brush brush = CreateBrush(fill, layoutRect))
			{
				if (brush == null)
					return;
				using (StringFormat format = new StringFormat())
				{
					// The first switch picks the horizontal alignment from the column, and the
					// second the vertical one from the row. The defaults cover Right and Bottom.
					switch (align)
					{
						case ContentAlignment.TopLeft:
						case ContentAlignment.MiddleLeft:
						case ContentAlignment.BottomLeft:
							format.Alignment = StringAlignment.Near;
							break;
						case ContentAlignment.TopCenter:
						case ContentAlignment.MiddleCenter:
						case ContentAlignment.BottomCenter:
							format.Alignment = StringAlignment.Center;
							break;
						default:
							format.Alignment = StringAlignment.Far;
							break;
					}
					switch (align)
					{
						case ContentAlignment.TopLeft:
						case ContentAlignment.TopCenter:
						case ContentAlignment.TopRight:
							format.LineAlignment = StringAlignment.Near;
							break;
						case ContentAlignment.MiddleLeft:
						case ContentAlignment.MiddleCenter:
						case ContentAlignment.MiddleRight:
							format.LineAlignment = StringAlignment.Center;
							break;
						default:
							format.LineAlignment = StringAlignment.Far;
							break;
					}
					graphics.DrawString(str, font, brush, (RectangleF)layoutRect, format);
				}
			}
		}

		/// <inheritdoc/>
		public override void DrawHtmlText(VectorRectangle layoutRect, FormattedText formattedText)
		{
			if (formattedText == null)
				return;
			formattedText.Build(new GDIPlusFormattedTextBuilder(graphics), layoutRect);
		}

		/// <inheritdoc/>
		public override void DrawImage(Image image, VectorRectangle destRect, VectorRectangle srcRect, GraphicsUnit srcUnit)
		{
			if (image == null)
				return;
			graphics.DrawImage(image, (RectangleF)destRect, (RectangleF)srcRect, srcUnit);
		}

		/// <inheritdoc/>
		public override void DrawGraphicsPath(Stroke stroke, GraphicsPath path)
		{
			if (path == null)
				return;
			using (Pen pen = CreatePen(stroke))
			{
				if (pen != null)
					graphics.DrawPath(pen, path);
			}
		}

		/// <inheritdoc/>
		public override void FillPath(Fill fill, GraphicsPath path, VectorRectangle fillRect)
		{
			if (path == null)
				return;
			using (Brush brush = CreateBrush(fill, fillRect))
			{
				if (brush != null)
					graphics.FillPath(brush, path);
			}
		}

		/// <inheritdoc/>
		public override void Transform(Matrix m)
		{
			// The matrix is combined with the current transform, so it stacks. Use
			// BeginGroup/EndGroup to undo it.
			graphics.MultiplyTransform(m);
		}

		/// <inheritdoc/>
		public override void ClipRectangle(VectorRectangle rectangle)
		{
			// The rectangle is intersected with the current clip, so nested clips only narrow the
			// area.
			graphics.IntersectClip((RectangleF)rectangle);
		}

		/// <summary>
		/// Cuts graphic output to the outline of the path.
		/// </summary>
		public override void ClipPath(GraphicsPath path)
		{
			graphics.SetClip(path, CombineMode.Intersect);
		}

		/// <inheritdoc/>
		public override void SetSmoothMode(bool smooth)
		{
			graphics.SmoothingMode = smooth ? SmoothingMode.AntiAlias : SmoothingMode.None;
		}

		/// <inheritdoc/>
		public override void Close()
		{
			// The graphics belongs to the caller. Closing only flushes it and does not dispose it.
			Flush();
		}

		/// <inheritdoc/>
		public override void Flush()
		{
			graphics.Flush();
		}
	}
}
