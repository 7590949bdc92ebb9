/*
 * Turns GraphicStream drawing calls into SVG output by forwarding each one to an SvgWriter that
 * wraps the given XmlWriter. The constructor starts the SVG document and Flush ends it, so every
 * drawing call belongs between the two. Draw calls pass the given stroke with an EmptyFill, and
 * Fill calls pass the given fill with an EmptyStroke. Arcs and pies are converted from a bounding
 * rectangle and angles into endpoints plus SVG arc flags. Text is placed by measuring it and
 * working out its start point. BeginGroup, ClipRectangle and Transform each start a group through
 * the writer, and EndGroup calls the writer's EndGroup.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarteTo.Framework.Geometry;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Utilities;
using GarteTo.Framework.Text;

namespace GarteTo.Writers.Svg
{
    public class SvgStream : GraphicStream
    {
        /// <summary>
        /// Created once in the constructor and shared by every drawing member; the Writer property
        /// exposes it.
        /// </summary>
        private SvgWriter writer;

        /// <summary>
        /// Uses Vector.Empty for the size and VectorRectangle.Empty for the view box.
        /// </summary>
        public SvgStream(System.Xml.XmlWriter xmlWriter)
            : this(xmlWriter, Vector.Empty, VectorRectangle.Empty)
        {
        }

        /// <summary>
        /// The view box starts at the origin and its size is the given size multiplied by
        /// Unit.Pixel.K.
        /// </summary>
        public SvgStream(System.Xml.XmlWriter xmlWriter, Vector size)
            : this(xmlWriter, size, new VectorRectangle(Vector.Empty, size * Unit.Pixel.K))
        {
        }

        public SvgStream(System.Xml.XmlWriter xmlWriter, Vector size, VectorRectangle viewBox)
        {
            writer = new SvgWriter(xmlWriter);
            // The document is opened here, so drawing calls can follow at once.
            writer.StartDocument(size, viewBox);
        }

        public SvgWriter Writer { get { return writer; } }
        
        #region GraphicStream Members

        public override void BeginGroup()
        {
            writer.StartGroup();
        }

        public override void ClipRectangle(VectorRectangle rect)
        {
            writer.StartClipGroup(rect);
        }

        /// <summary>
        /// Writes nothing; the document is completed by Flush, not here.
        /// </summary>
        public override void Close()
        {
        }

        public override void DrawArc(Stroke stroke, VectorRectangle rect, double startAngle, double sweepAngle)
        {
            // The endpoints lie on the ellipse at startAngle and startAngle + sweepAngle, with
            // radii of half the rectangle and rotation 0. The large-arc flag is set when the
            // absolute sweep modulo 360 exceeds 180: a sweep of 270 gives true, -90 gives false,
            // and 360 gives 0 and so false, with both endpoints at the same point. A positive
            // sweep sets the sweep-direction flag.
            writer.WriteArc(GeometryUtilities.GetEllipsePoint(rect.Center, rect.Size / 2, startAngle),
                GeometryUtilities.GetEllipsePoint(rect.Center, rect.Size / 2, startAngle + sweepAngle),
                rect.Size / 2, 0,
                (Math.Abs(sweepAngle % 360) > 180),
                sweepAngle > 0, stroke);
        }

        public override void DrawCircle(Stroke stroke, Vector center, double radius)
        {
            writer.WriteCircle(new Vector(center.X, center.Y), radius, new EmptyFill(), stroke);
        }

        public override void DrawEllipse(Stroke stroke, VectorRectangle rect)
        {
            writer.WriteEllipse(rect.Center, rect.Size / 2, 0, new EmptyFill(), stroke);
        }

        public override void DrawGraphicsPath(Stroke stroke, GraphicsPath path)
        {
            writer.WriteGraphicsPath(path, new EmptyFill(), stroke);
        }

        public override void DrawImage(Image image, VectorRectangle destRect, VectorRectangle srcRect, GraphicsUnit srcUnit)
        {
            // The requested source region is copied into a new bitmap sized to srcRect, with its
            // width and height truncated to int. That bitmap is then written at destRect's corner
            // with destRect's size.
            var srcImage = new Bitmap((int)srcRect.Width, (int)srcRect.Height);
            var gr = Graphics.FromImage(srcImage);
            gr.DrawImage(image, (RectangleF)new Rectangle(0, 0, (int)srcRect.Width, (int)srcRect.Height), (RectangleF)srcRect, GraphicsUnit.Pixel);
            writer.WriteImage(srcImage, new Vector(destRect.X, destRect.Y), new Vector(destRect.Width, destRect.Height));
            // The Graphics is disposed only after the bitmap has been written.
            gr.Dispose();
        }

        public override void DrawLine(Stroke stroke, Vector[] points)
        {
            writer.WritePolyline(points, stroke);
        }

        public override void DrawPie(Stroke stroke, VectorRectangle rect, double startAngle, double sweepAngle)
        {
            // Uses the same endpoint and flag rules as DrawArc, and also passes the rectangle's
            // center so the pie can be closed through it.
            writer.WritePie(GeometryUtilities.GetEllipsePoint(rect.Center, rect.Size / 2, startAngle),
                GeometryUtilities.GetEllipsePoint(rect.Center, rect.Size / 2, startAngle + sweepAngle),
                rect.Size / 2, 0,
                (Math.Abs(sweepAngle % 360) > 180),
                sweepAngle > 0,
                rect.Center,
                new EmptyFill(), stroke);
        }

        public override void DrawPolygon(Stroke stroke, Vector[] points)
        {
            writer.WritePolygon(points, new EmptyFill(), stroke);
        }

        public override void DrawRectangle(Stroke stroke, VectorRectangle rect)
        {
            // The writer's WriteRect takes a RoundedVectorRectangle, so the plain rectangle is
            // wrapped first.
            var rrect = new RoundedVectorRectangle(rect);
            writer.WriteRect(rrect, new EmptyFill(), stroke);
        }

        public override void DrawText(string str, Font font, Fill fill, Vector centerPoint, double angle)
        {
            // Only the family name and the point size scaled by Unit.Pixel.K carry over into the
            // written font.
            Font fnt = new Font(font.FontFamily.Name, (float)(font.SizeInPoints * Unit.Pixel.K));
            // The text is measured with the unscaled font, and the result is divided by
            // Unit.Pixel.K.
            Vector textVector = GraphicsUtilites.MeasureText(str, font) / Unit.Pixel.K;
            // The start point is found by stepping back half the text Length along the angle from
            // the center. For example, at angle 0 with Length 100 and center (50,20), the text
            // starts at (0,20).
            Vector leftTop = new Vector(centerPoint.X - textVector.Length * Math.Cos(angle * Math.PI / 180) / 2,
                centerPoint.Y - textVector.Length * Math.Sin(angle * Math.PI / 180) / 2);
            writer.WriteText(str, leftTop, angle, fnt, fill);
        }

        public override void DrawText(string str, Font font, Fill fill, VectorRectangle layoutRect, ContentAlignment align)
        {
            Font fnt = new Font(font.FontFamily.Name, (float)(font.SizeInPoints * Unit.Pixel.K));
            Vector textVector = GraphicsUtilites.MeasureText(str, font) / Unit.Pixel.K;

            // y is chosen by the alignment's row and x by its column, in two separate switches.
            double x = 0, y = 0;

            switch (align)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    // Top rows put y one text height below the top. For example, a top of 10 and a
                    // height of 12 give 22.
                    y = layoutRect.Y + textVector.Height; 
                    y = Math.Min(y, layoutRect.Bottom + textVector.Height);
                    break;

                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    // Middle rows put y half a text height below the vertical center.
                    y = layoutRect.CenterY + textVector.Height / 2;
                    y = Math.Min(y, layoutRect.Bottom + textVector.Height);
                    break;

                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    // Bottom rows put y one text height above the bottom, but never less than top
                    // plus height. For example, a top of 0, a bottom of 30 and a height of 12 give
                    // max(18,12) = 18.
                    y = layoutRect.Bottom - textVector.Height;
                    y = Math.Max(y, layoutRect.Top + textVector.Height);
                    break;
            }

            switch (align)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    x = layoutRect.Left;
                    break;

                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    // Centered text is never started left of the rectangle's left edge.
                    x = layoutRect.CenterX - textVector.Width / 2;
                    x = Math.Max(x, layoutRect.Left);
                    break;

                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    // When the text is wider than the rectangle, the clamp makes it start at the
                    // left edge instead.
                    x = layoutRect.Right - textVector.Width;
                    x = Math.Max(x, layoutRect.Left);
                    break;
            }

            // Text placed by alignment is always written unrotated.
            writer.WriteText(str, new Vector(x, y), 0, fnt, fill);
        }

        public override void DrawHtmlText(VectorRectangle layoutRect, FormattedText formattedText)
        {
            // The text from GetHtmlText is written as a plain string in Arial 12, solid black,
            // centered in the rectangle.
            DrawText(formattedText.GetHtmlText(), new Font("Arial", 12), new SolidFill(Color.Black), layoutRect, ContentAlignment.MiddleCenter);
        }

        public override void EndGroup()
        {
            writer.EndGroup();
        }

        public override void FillCircle(Fill fill, Vector center, double radius)
        {
            writer.WriteCircle(center, radius, fill, new EmptyStroke());
        }

        public override void FillEllipse(Fill fill, VectorRectangle rect)
        {
            writer.WriteEllipse(rect.Center, rect.Size / 2, 0, fill, new EmptyStroke());
        }

        public override void FillPath(Fill fill, GraphicsPath path, VectorRectangle fillRect)
        {
            // Only the path, the fill and an empty stroke are passed to the writer.
            writer.WriteGraphicsPath(path, fill, new EmptyStroke());
        }

        public override void FillPie(Fill fill, VectorRectangle rect, double startAngle, double sweepAngle)
        {
            writer.WritePie(GeometryUtilities.GetEllipsePoint(rect.Center, rect.Size / 2, startAngle),
                GeometryUtilities.GetEllipsePoint(rect.Center, rect.Size / 2, startAngle + sweepAngle),
                rect.Size / 2, 0,
                (Math.Abs(sweepAngle % 360) > 180),
                sweepAngle > 0,
                rect.Center,
                fill, new EmptyStroke());
        }

        public override void FillPolygon(Fill fill, Vector[] points, FillMode fillMode)
        {
            writer.WritePolygon(points, fill, new EmptyStroke());
        }

        public override void FillRectangle(Fill fill, VectorRectangle rectangle)
        {
            var rrect = new RoundedVectorRectangle(rectangle);
            writer.WriteRect(rrect, fill, new EmptyStroke());
        }

        public override void Flush()
        {
            // Ends the document that the constructor started, so this belongs after the last
            // drawing call.
            writer.EndDocument();
        }

        public override void SetSmoothMode(bool smooth)
        {
            writer.SetSmoothMode(smooth);
        }

        public override void Transform(Matrix m)
        {
            // The matrix is written as a transformation group instead of changing any state held
            // in this class.
            writer.StartTransformationGroup(m);
        }

        #endregion
    }
}
