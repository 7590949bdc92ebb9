/*
 * Translates the drawing calls of a GraphicStream into Flash output through a single FlashWriter.
 * The constructor starts the document and Flush ends it, so drawing calls belong between the two.
 * Close does nothing. Most drawing methods turn the given geometry into a System.Drawing
 * GraphicsPath and wrap it in a FlashPath. The writer defines a shape from that path, and the
 * stream then places the shape by the id the writer returns. Fills pass an empty stroke and a
 * bounding rectangle for the fill, while images and text go through the writer's own DrawImage and
 * DrawText calls before being placed the same way.
 */
namespace GarteTo.Writers.Flash
{
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using GarteTo.Framework;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Geometry;
using GarteTo.Framework.Text;
using GarteTo.Framework.Utilities;
using Rectangle=System.Drawing.Rectangle;

#endregion

	public class FlashStream : GraphicStream
	{
		#region Fields

		/// <summary>
		/// Receives every define, place, group, transform and clip call; created in the constructor
		/// and never replaced.
		/// </summary>
		private FlashWriter writer;

		#endregion

		#region Instance properties

		public FlashWriter Writer
		{
			get { return writer; }
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Wraps the given BinaryWriter and starts the document at once, so the stream can draw as
		/// soon as it exists; size goes to StartDocument unchanged.
		/// </summary>
		public FlashStream(BinaryWriter binaryWriter, Vector size)
		{
			writer = new FlashWriter(binaryWriter);
			writer.StartDocument(size);
		}

		/// <summary>
		/// Starts the document with Vector.Empty as its size.
		/// </summary>
		public FlashStream(BinaryWriter binaryWriter) : this(binaryWriter, Vector.Empty)
		{
		}
		#endregion

		#region Instance methods
		/// <summary>
		/// Ends the document that the constructor started, so it belongs after the last drawing
		/// call.
		/// </summary>
		public override void Flush()
		{
			writer.EndDocument();
		}

		public override void BeginGroup()
		{
			writer.BeginGroup();
		}

		public override void EndGroup()
		{
			writer.EndGroup();
		}

		/// <summary>
		/// Builds an open polyline that joins each point to the next, with no segment back to the
		/// first. points[0] is read unconditionally, so the array must not be empty, and a single
		/// point gives a path with no segments.
		/// </summary>
		public override void DrawLine(Stroke stroke, Vector[] points)
		{
			int count = points.Length;
			GraphicsPath path = new GraphicsPath();
			PointF pointStart = new PointF((float)points[0].X, (float)points[0].Y);
			PointF p;
			for (int i = 1; i < count; i++)
			{
				p = new PointF((float)points[i].X, (float)points[i].Y);
				path.AddLine(pointStart, p);
				pointStart = p;
			}
			// The shape id returned by DefineShape is what PlaceObject2 puts on the display; every
			// drawing method below ends with this define-then-place pair.
			ushort shapeId = writer.DefineShape(stroke, new FlashPath(path));
			writer.PlaceObject2(shapeId);
		}

		public override void DrawPolygon(Stroke stroke, Vector[] points)
		{
			int count = points.Length;
			GraphicsPath path = new GraphicsPath();
			PointF pointStart = new PointF((float)points[0].X, (float)points[0].Y);
			PointF p;
			for (int i = 1; i < count; i++)
			{
				p = new PointF((float)points[i].X, (float)points[i].Y);
				path.AddLine(pointStart, p);
				pointStart = p;
			}
			// Unlike DrawLine, this adds a closing segment from the last point back to the first,
			// so three points give a triangle with three edges.
			path.AddLine(pointStart, new PointF((float)points[0].X, (float)points[0].Y));
			ushort shapeId = writer.DefineShape(stroke, new FlashPath(path));
			writer.PlaceObject2(shapeId);
		}

		public override void DrawRectangle(Stroke stroke, VectorRectangle rectangle)
		{
			GraphicsPath path = new GraphicsPath();
			path.AddLine((float)rectangle.Left, (float)rectangle.Top, (float)rectangle.Right, (float)rectangle.Top);
			path.AddLine((float)rectangle.Right, (float)rectangle.Top, (float)rectangle.Right, (float)rectangle.Bottom);
			path.AddLine((float)rectangle.Right, (float)rectangle.Bottom, (float)rectangle.Left, (float)rectangle.Bottom);
			// Three edges are added explicitly, and CloseFigure supplies the fourth, from the
			// bottom-left corner back to the top-left start.
			path.CloseFigure();

			ushort shapeId = writer.DefineShape(stroke, new FlashPath(path));
			writer.PlaceObject2(shapeId);
		}

		public override void FillPolygon(Fill fill, Vector[] points, FillMode fillMode)
		{
			int count = points.Length;
			GraphicsPath path = new GraphicsPath();
			// Bounds start at the first point, cast to float like the path points, so the box uses
			// the same coordinates as the path.
			double minX = (float)points[0].X, maxX = (float)points[0].X, minY = (float)points[0].Y, maxY = (float)points[0].Y;
			PointF pointStart = new PointF((float)points[0].X, (float)points[0].Y);
			PointF p;
			for (int i = 1; i < count; i++)
			{
				p = new PointF((float)points[i].X, (float)points[i].Y);
				path.AddLine(pointStart, p);

				minX = Math.Min(minX, p.X);
				maxX = Math.Max(maxX, p.X);
				minY = Math.Min(minY, p.Y);
				maxY = Math.Max(maxY, p.Y);

				pointStart = p;
			}
			path.AddLine(pointStart, new PointF((float)points[0].X, (float)points[0].Y));

			// For points (0,0), (10,5) and (4,-3), the loop gives minX 0, maxX 10, minY -3 and
			// maxY 5, so fillRect sits at (0,-3) with a size of 10 by 8.
			VectorRectangle fillRect = new VectorRectangle(minX, minY, maxX - minX, maxY - minY);

			// Fills pass an EmptyStroke in place of an outline and give the bounding rectangle to
			// DefineShape ahead of the fill and path.
			ushort shapeId = writer.DefineShape(fillRect.GetPositiveRectangle(), 
				new EmptyStroke(), fill, new FlashPath(path));
			writer.PlaceObject2(shapeId);
		}

		public override void FillRectangle(Fill fill, VectorRectangle rect)
		{
			GraphicsPath path = new GraphicsPath();
			path.AddLine((float)rect.Left, (float)rect.Top, (float)rect.Right, (float)rect.Top);
			path.AddLine((float)rect.Right, (float)rect.Top, (float)rect.Right, (float)rect.Bottom);
			path.AddLine((float)rect.Right, (float)rect.Bottom, (float)rect.Left, (float)rect.Bottom);
			path.CloseFigure();

			// The rectangle itself serves as the fill bounds here, not a box computed from the
			// path.
			ushort shapeId = writer.DefineShape(rect.GetPositiveRectangle(), new EmptyStroke(),
                fill, new FlashPath(path));
			writer.PlaceObject2(shapeId);
		}

		public override void DrawArc(Stroke stroke, VectorRectangle rect, double startAngle, double sweepAngle)
		{
			GraphicsPath path = new GraphicsPath();
			// Angles are in degrees, as GraphicsPath.AddArc takes them; the arc is left open.
			path.AddArc((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height, (float)startAngle, (float)sweepAngle);

			ushort shapeId = writer.DefineShape(stroke, new FlashPath(path));
			writer.PlaceObject2(shapeId);
		}

		public override void DrawCircle(Stroke stroke, Vector center, double radius)
		{
			GraphicsPath path = new GraphicsPath();
			// Turns center and radius into the bounding box AddEllipse needs: center (10,10) with
			// radius 4 gives a box at (6,6) of size 8 by 8.
			float x = (float)(center.X - radius);
			float y = (float)(center.Y - radius);
			float width = (float)(2 * radius);
			float height = (float)(2 * radius);
			path.AddEllipse(x, y, width, height);

			ushort shapeId = writer.DefineShape(stroke, new FlashPath(path));
			writer.PlaceObject2(shapeId);
		}

		public override void DrawEllipse(Stroke stroke, VectorRectangle rect)
		{
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse((float)rect.Left, (float)rect.Top, (float)rect.Width, (float)rect.Height);

			ushort shapeId = writer.DefineShape(stroke, new FlashPath(path));
			writer.PlaceObject2(shapeId);
		}

		public override void DrawPie(Stroke stroke, VectorRectangle rect, double startAngle, double sweepAngle)
		{
			GraphicsPath path = new GraphicsPath();

			PointF center = new PointF((float)rect.CenterX, (float)rect.CenterY);
			// End point of the arc, at startAngle + sweepAngle on the ellipse inscribed in rect;
			// start 0 with sweep 90 gives the point at 90 degrees.
			Vector arc = GeometryUtilities.GetEllipsePoint(rect.Center, rect.Size / 2, startAngle + sweepAngle);

			path.AddArc((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height, (float)startAngle, (float)sweepAngle);
			// The line runs from the arc's end to the center, and CloseFigure then joins the
			// center back to the arc's start, which gives the pie its two radii.
			path.AddLine(new PointF((float)arc.X, (float)arc.Y), center);
            path.CloseFigure();

			ushort shapeId = writer.DefineShape(stroke, new FlashPath(path));
			writer.PlaceObject2(shapeId);
		}

		public override void FillCircle(Fill fill, Vector center, double radius)
		{
			// Converts the circle to its bounding box and reuses FillEllipse.
			FillEllipse(fill, new VectorRectangle(center.X - radius, center.Y - radius, radius * 2, radius * 2));
		}

		public override void FillEllipse(Fill fill, VectorRectangle rectangle)
		{
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse((float)rectangle.Left, (float)rectangle.Top, (float)rectangle.Width, (float)rectangle.Height);
			// Fill bounds come from the path's own bounds, converted from the RectangleF that
			// GetBounds returns.
			VectorRectangle fillRect = (VectorRectangle)path.GetBounds();

			ushort shapeId = writer.DefineShape(fillRect.GetPositiveRectangle(), 
				new EmptyStroke(), fill, new FlashPath(path));
			writer.PlaceObject2(shapeId);
		}

		public override void FillPie(Fill fill, VectorRectangle rect, double startAngle, double sweepAngle)
		{
			GraphicsPath path = new GraphicsPath();

			PointF center = new PointF((float)rect.CenterX, (float)rect.CenterY);
			Vector arc = GeometryUtilities.GetEllipsePoint(rect.Center, rect.Size / 2, startAngle + sweepAngle);

			path.AddArc((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height, (float)startAngle, (float)sweepAngle);
			path.AddLine(new PointF((float)arc.X, (float)arc.Y), center);
            path.CloseFigure();
			// The bounds cover only the slice and the center, not the whole ellipse.
			VectorRectangle fillRect = (VectorRectangle)path.GetBounds();

			ushort shapeId = writer.DefineShape(fillRect.GetPositiveRectangle(), 
				new EmptyStroke(), fill, new FlashPath(path));
			writer.PlaceObject2(shapeId);
		}
		
		public override void DrawImage(System.Drawing.Image image, VectorRectangle destRect, VectorRectangle srcRect, GraphicsUnit srcUnit)
		{
            // k is the factor of the source unit. srcRect is multiplied by it before the trimming
            // of negative offsets below and divided by it afterwards, so the trimming is done in
            // scaled units and the result returns to srcUnit.
            double k = 0;
			switch (srcUnit)
			{
				case GraphicsUnit.Document:
					k = Unit.InternalUnit.K;
					break; 
				case GraphicsUnit.Pixel:
					k = Unit.Pixel.K;
					break; 
				case GraphicsUnit.Inch:
					k = Unit.Inch.K;
					break; 
				case GraphicsUnit.Millimeter:
					k = Unit.Millimeter.K;
					break; 
				case GraphicsUnit.Point:
					k = Unit.Point.K;
					break; 
				default:
					// Any other GraphicsUnit, such as Display or World, is rejected by throwing
					// the exception ExceptionBuilder.ArgumentEqual builds.
					throw ExceptionBuilder.ArgumentEqual("srcUnit", srcUnit);
			}
			srcRect *= k;

			// A destination left of zero is cut off. With destRect.X at -5 and a width of 20,
			// srcRect.X moves right by 5 and srcRect.Width shrinks by 5, while destRect becomes X
			// 0 with width 15, its old Right.
			if (destRect.X < 0)
			{
				srcRect = new VectorRectangle(srcRect.X - destRect.X, srcRect.Y, srcRect.Width + destRect.X, srcRect.Height);
				destRect = new VectorRectangle(0, destRect.Y, destRect.Right, destRect.Height);
			}
			// The same trimming is done along Y for a destination above zero, using
			// destRect.Bottom as the new height.
			if (destRect.Y < 0)
			{
				srcRect = new VectorRectangle(srcRect.X, srcRect.Y - destRect.Y, srcRect.Width, srcRect.Height + destRect.Y);
				destRect = new VectorRectangle(destRect.X, 0, destRect.Width, destRect.Bottom);
			}

			srcRect /= k;

			// Copies only the trimmed source region into a new bitmap of srcRect's truncated
			// integer size; the writer gets this bitmap instead of the full image.
			System.Drawing.Image img = new System.Drawing.Bitmap((int)srcRect.Width, (int)srcRect.Height);
			Graphics g = System.Drawing.Graphics.FromImage(img);
            
			g.DrawImage(image, new Rectangle(0, 0, (int)srcRect.Width, (int)srcRect.Height), (RectangleF)srcRect, srcUnit);
			ushort shapeId = writer.DrawImage(img, new Vector(destRect.X, destRect.Y), new Vector(destRect.Width, destRect.Height));
			writer.PlaceObject2(shapeId);

			// The Graphics is disposed only after the writer has taken the bitmap.
			g.Dispose();
		}

		public override void DrawText(string str,
			Font font, Fill fill, Vector centerPoint, double angle)
		{
			// The measured size is enlarged by 10 percent, and the rect is centered on
			// centerPoint.
			Vector size = GraphicsUtilites.MeasureText(str, font) * 1.10;
			double width = size.Width;
			double height = size.Height;
			VectorRectangle rect = new VectorRectangle(centerPoint.X - width / 2, centerPoint.Y - height / 2, width, height);
			// Negative origins are clamped to 0 while the size is kept, so text near the top or
			// left edge is shifted rather than shrunk.
			rect = new VectorRectangle(Math.Max(0, rect.X), Math.Max(0, rect.Y), rect.Width, rect.Height);

			ushort shapeId = writer.DrawText(rect, str, font, fill.GetReplaceColor(), StringAlignment.Center);
			// Rotation is applied at placement, as a matrix that turns by angle degrees about
			// centerPoint, rather than in the defined text shape.
			Matrix m = new Matrix();
			m.RotateAt((float)angle, new PointF((float)centerPoint.X, (float)centerPoint.Y));
			writer.PlaceObject2(shapeId, m);
		}

		public override void DrawText(string str,
			Font font, Fill fill, VectorRectangle layoutRect, ContentAlignment align)
		{
			Vector size = GraphicsUtilites.MeasureText(str, font);
			// Estimates wrapped lines by dividing the single-line width by the layout width: text
			// 250 wide in a rect 100 wide gives Ceiling(2.5) = 3 lines.
			int lineCount = (int)Math.Ceiling(size.Width / layoutRect.Width);

			// Bottom and Middle alignments shrink layoutRect to the height of lineCount lines,
			// anchored at its bottom or centered on its middle; Top alignments keep the given
			// rect. For example, 3 lines of height 12 at the bottom of a rect ending at 100 give a
			// rect from 64 to 100.
			switch (align)
			{
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					layoutRect = new VectorRectangle(layoutRect.Left, (layoutRect.Bottom - size.Height * lineCount), layoutRect.Width, size.Height * lineCount);
					break;
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					layoutRect = new VectorRectangle(layoutRect.Left, layoutRect.CenterY - size.Height * lineCount / 2, layoutRect.Width, size.Height * lineCount);
					break;
			}

			// This switch sets only the horizontal alignment: the left, center or right part of
			// align maps to Near, Center or Far.
			StringAlignment sf = StringAlignment.Near;
			switch (align)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					sf = StringAlignment.Near;
					break;
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					sf = StringAlignment.Center;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					sf = StringAlignment.Far;
					break;
			}

			// The origin is clamped to be non-negative, as in the other DrawText overload.
			layoutRect = new VectorRectangle(Math.Max(0, layoutRect.X), Math.Max(0, layoutRect.Y), layoutRect.Width, layoutRect.Height);
			ushort shapeId = writer.DrawText(layoutRect, str, font, fill.GetReplaceColor(), sf);

			writer.PlaceObject2(shapeId);
		}

		public override void DrawHtmlText(VectorRectangle layoutRect, FormattedText formatedText)
		{
			// Passes the GetHtmlText string with a fixed Arial 12 font and black fill, centered in
			// layoutRect; no font or colour is read from formatedText here.
			this.DrawText(formatedText.GetHtmlText(), new Font("Arial", 12), new SolidFill(Color.Black),
				layoutRect, ContentAlignment.MiddleCenter);
		}
		
		public override void DrawGraphicsPath(Stroke stroke, 
			GraphicsPath path)
		{
			// The path is cloned so the FlashPath gets its own copy, separate from the caller's
			// GraphicsPath.
			ushort shapeId = writer.DefineShape(stroke, new FlashPath((GraphicsPath)path.Clone()));
			writer.PlaceObject2(shapeId);
		}

		public override void FillPath(Fill fill, GraphicsPath path,
			VectorRectangle fillRect)
		{
			// The caller supplies the fill bounds, unlike FillPolygon and FillEllipse, which
			// compute their own.
			ushort shapeId = writer.DefineShape(fillRect.GetPositiveRectangle(), new EmptyStroke(),
				fill, new FlashPath((GraphicsPath)path.Clone()));
			writer.PlaceObject2(shapeId);
		}
		/// <summary>
		/// Ignored: the smoothing flag has no effect on the output.
		/// </summary>
		public override void SetSmoothMode(bool smooth)
		{
		}

		public override void Transform(Matrix m)
		{
			writer.Transform(m);
		}

		public override void ClipRectangle(VectorRectangle rectangle)
		{
			writer.Clip(rectangle);
		}

		/// <summary>
		/// Does nothing; the document is ended by Flush, not here.
		/// </summary>
		public override void Close()
		{
		}
		#endregion
	}
}
