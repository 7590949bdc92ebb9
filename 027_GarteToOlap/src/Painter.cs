/*
 * Base class for the cell and button painters of the OLAP view. Concrete subclasses implement the
 * abstract Draw methods, and the protected static helpers give them shared geometry and drawing
 * routines. Triangles are built around the origin by GetTriangle and placed by translating the
 * Graphics to the center of the target rectangle and rotating it by GetAngle. Graphics state is
 * saved and restored around each such drawing. Cells are drawn by filling a background brush from
 * CellStyle, which may be a two-color gradient, then writing aligned, non-wrapping text, and for
 * fact cells a progress bar and a border.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using GarteTo.Framework;


namespace GarteTo.Olap
{
    /// <summary>
    /// Represent an abstract painter that is setted up for CellStyle and CellBorder
    /// then draw control
    /// </summary>
    [Editor(typeof(GarteTo.Olap.Design.PainterEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public abstract class Painter
    {
        public abstract void DrawFieldCaption(Graphics graphics, Rectangle bounds, CellStyle cellStyle, CellBorder border, ControlState state, SortOrder sortOrder, bool enabledSort, string text, Size clientSize);
        public abstract void DrawDimensionCell(Graphics graphics, Rectangle bounds, CellStyle cellStyle, CellBorder border, string text, System.Drawing.Point startTextPosition);
        public abstract void DrawProgressCell(Graphics graphics, Rectangle bounds, CellStyle cellStyle, CellBorder border, string text, double value);
        public abstract void DrawTextCell(Graphics graphics, Rectangle bounds, CellStyle cellStyle, CellBorder border, string text);
        public abstract void DrawShiftButton(Graphics graphics, Rectangle bounds, Direction direct);
        public abstract void DrawDropButton(Graphics graphics, Rectangle bounds, ControlState state, bool select);
        public abstract void DrawCollapseButton(Graphics graphics, Rectangle bounds, bool isCollapse);
        public abstract void DrawSplitterLine(Graphics graphics, Rectangle bounds);
        public abstract void DrawTitle(Graphics graphics, Rectangle bounds, CellStyle cellStyle, string text);


        /// <summary>
        /// Width is measured on a Graphics for the screen with a fixed 10-point Arial font, so the
        /// result does not depend on the graphics argument or on any cell style. Both the Graphics
        /// and the Font are disposed before returning.
        /// </summary>
        public virtual float GetCaptionStringWidth(Graphics graphics, string text)
        {
            using (Graphics g = Graphics.FromHwnd(System.IntPtr.Zero))
                using (Font f = new Font("Arial", 10))
                    return g.MeasureString(text, f).Width;
        }
 

        #region Static members
        /// <summary>
        /// Moves the top-left corner by shift while keeping the right and bottom edges fixed. For
        /// example, bounds (10, 10, 100, 20) with shift (5, 2) gives (15, 12, 95, 18).
        /// </summary>
        [ExcludeDocumentation]
        protected Rectangle GetShiftRectangle(Rectangle bounds, Point shift)
        {
            Point start = new Point(bounds.X + shift.X, bounds.Y + shift.Y);
            return new Rectangle(start, new Size(bounds.Right - start.X, bounds.Bottom - start.Y));
        }

        /// <summary>
        /// Scales the rectangle about its own center. For (0, 0, 100, 50) with scale (0.5, 0.5),
        /// the location moves by half of the lost size to (25, 12.5) and the size becomes (50, 25).
        /// </summary>
        [ExcludeDocumentation]
        protected static RectangleF GetScaleRectangle(RectangleF rect, PointF scale)
        {
            PointF newLocation = new PointF(rect.Location.X + (rect.Width / 2) * (1 - scale.X), 
                rect.Location.Y + (rect.Height / 2) * (1 - scale.Y));
            SizeF newSize = new SizeF(rect.Width * scale.X, rect.Height * scale.Y);
            return new RectangleF(newLocation, newSize);
        }

        [ExcludeDocumentation]
        protected static RectangleF GetScaleRectangle(RectangleF rect, float scale)
        {
            return GetScaleRectangle(rect, new PointF(scale, scale));
        }

        /// <summary>
        /// GetTriangle points its apex toward negative Y, which is up on screen, so BottomUp needs
        /// no rotation and TopDown turns it by 180 degrees. Any value not listed also gives 0.
        /// </summary>
        [ExcludeDocumentation]
        protected static float GetAngle( Direction direct)
        {
            float angle = 0;
            switch (direct)
            {
                case Direction.BottomUp:
                    angle = 0;
                    break;
                case Direction.LeftToRight:
                    angle = 90;
                    break;
                case Direction.RightToLeft:
                    angle = -90;
                    break;
                case Direction.TopDown:
                    angle = 180;
                    break;
            }
            return angle;
        }

        /// <summary>
        /// Vertices are centered on the origin, apex first, so callers must translate to the target
        /// center before drawing; the triangle spans width by height.
        /// </summary>
        [ExcludeDocumentation]
        protected static PointF[] GetTriangle(float width, float height)
        {
            PointF[] curve = new PointF[3]; 
            curve[0] = new PointF(0, - height / 2); 
            curve[1] = new PointF(- width / 2, height / 2);
            curve[2] = new PointF(width / 2, height / 2);
            return curve;
        }

        [ExcludeDocumentation]
        protected static PointF GetCenter(RectangleF bounds)
        {
            return new PointF(bounds.Location.X + bounds.Width / 2, bounds.Location.Y + bounds.Height / 2);
        }

        private static void Rotate(Graphics graphics, Direction direct, RectangleF bounds)
        {
        }

        /// <summary>
        /// Draws a sort arrow as three lines in gray and white; Descending turns it upside down and
        /// shrinks the height by one. Save and Restore undo the translation, rotation and smoothing
        /// mode, so the caller's Graphics is left as it was.
        /// </summary>
        [ExcludeDocumentation]
        protected static void DrawTriangle(Graphics graphics, RectangleF bounds, SortOrder sortOrder)
        {
            System.Drawing.Drawing2D.GraphicsState state = graphics.Save();
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            PointF center = GetCenter(bounds);
            graphics.TranslateTransform(center.X, center.Y);
            if (sortOrder == SortOrder.Descending)
            {
                graphics.RotateTransform(180);
                PointF[] curve = GetTriangle(bounds.Width, bounds.Height - 1); 
                graphics.DrawLine(Pens.White, curve[0], curve[1]);
                graphics.DrawLine(Pens.Gray, curve[1], curve[2]);
                graphics.DrawLine(Pens.Gray, curve[2], curve[0]);
            }
            else
            {
                PointF[] curve = GetTriangle(bounds.Width, bounds.Height); 
                graphics.DrawLine(Pens.Gray, curve[0], curve[1]);
                graphics.DrawLine(Pens.White, curve[1], curve[2]);
                graphics.DrawLine(Pens.White, curve[2], curve[0]);
            }
            graphics.Restore(state);
        }

        /// <summary>
        /// Draws the outline of a triangle pointing in the given direction, sized to bounds. The
        /// pen made from the brush is disposed here; the brush stays with the caller.
        /// </summary>
        [ExcludeDocumentation]
        protected static void DrawTriangle(Graphics graphics, RectangleF bounds, Brush brush, Direction direct)
        {
            System.Drawing.Drawing2D.GraphicsState state = graphics.Save();
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            PointF center = GetCenter(bounds);
            graphics.TranslateTransform(center.X, center.Y);
            graphics.RotateTransform(GetAngle(direct));
            using (Pen pen = new Pen(brush))
            {
                graphics.DrawPolygon(pen, GetTriangle(bounds.Width, bounds.Height)); 
            }
            graphics.Restore(state); ;
        }

        /// <summary>
        /// Same placement as the directional DrawTriangle, but the triangle is filled with the
        /// brush instead of outlined.
        /// </summary>
        [ExcludeDocumentation]
        protected static void FillTriangle(Graphics graphics, RectangleF bounds, Brush brush, Direction direct)
        {
            System.Drawing.Drawing2D.GraphicsState state = graphics.Save();
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            PointF center = GetCenter(bounds);
            graphics.TranslateTransform(center.X, center.Y);
            graphics.RotateTransform(GetAngle(direct));
            graphics.FillPolygon(brush, GetTriangle(bounds.Width, bounds.Height)); 
            graphics.Restore(state);
        }

        /// <summary>
        /// Both strokes pass through the center of bounds and run edge to edge, so DrawMinus draws
        /// exactly the horizontal stroke of this plus.
        /// </summary>
        [ExcludeDocumentation]
        protected static void DrawPlus(Graphics graphics, RectangleF bounds, Pen pen)
        {
            float centreV = bounds.Location.Y + bounds.Height / 2;
            float centreH = bounds.Location.X + bounds.Width / 2;

            graphics.DrawLine(pen, bounds.Left, centreV,
                bounds.Right, centreV);

            graphics.DrawLine(pen, centreH, bounds.Top,
                centreH, bounds.Bottom);
        }

        [ExcludeDocumentation]
        protected static void DrawMinus(Graphics graphics, RectangleF bounds, Pen pen)
        {
            float centre = bounds.Location.Y + bounds.Height / 2;

            graphics.DrawLine(pen, bounds.Left, centre,
                bounds.Right, centre);
        }

        /// <summary>
        /// Maps the row of a ContentAlignment to a vertical StringAlignment: Bottom values give
        /// Far, Top values give Near, and Middle values fall through to Center.
        /// </summary>
        private static StringAlignment GetVStringAligmen(ContentAlignment aligment)
        {
            if ((aligment == ContentAlignment.BottomCenter) ||
                (aligment == ContentAlignment.BottomLeft) ||
                (aligment == ContentAlignment.BottomRight))
                return StringAlignment.Far;
            else if ((aligment == ContentAlignment.TopCenter) ||
                (aligment == ContentAlignment.TopLeft) ||
                (aligment == ContentAlignment.TopRight))
                return StringAlignment.Near;
            return StringAlignment.Center;
        }

        /// <summary>
        /// Maps the column of a ContentAlignment to a horizontal StringAlignment: Right values give
        /// Far, Left values give Near, and Center values fall through to Center.
        /// </summary>
        private static StringAlignment GetHStringAligmen(ContentAlignment aligment)
        {
            if ((aligment == ContentAlignment.TopRight) || 
                (aligment == ContentAlignment.MiddleRight) ||
                (aligment == ContentAlignment.BottomRight))
                return StringAlignment.Far;
            else if ((aligment == ContentAlignment.TopLeft) ||
                (aligment == ContentAlignment.MiddleLeft) ||
                (aligment == ContentAlignment.BottomLeft))
                return StringAlignment.Near;
            return StringAlignment.Center;
        }

        [ExcludeDocumentation]
        protected static void DrawText(Graphics graphics, RectangleF bounds, string text, CellStyle style)
        {
            StringFormat format = new StringFormat();
            format.Alignment = GetHStringAligmen(style.ContentAlignment);
            format.LineAlignment = GetVStringAligmen(style.ContentAlignment);
            // NoWrap keeps the text on one line, and text longer than the bounds is clipped
            // instead of moving to a second line.
            format.FormatFlags = StringFormatFlags.NoWrap;

            using (Brush foreBrush = new SolidBrush(style.ForeColor))
            {
                graphics.DrawString(text, style.Font, foreBrush, bounds, format);
            }
        }

        /// <summary>
        /// A gradient brush is built only for rectangles at least 1 by 1, since LinearGradientBrush
        /// rejects an empty rectangle. Otherwise, or with Gradient.None, a solid BackColor brush is
        /// used. The caller owns the returned brush and must dispose it.
        /// </summary>
        private static Brush GetBackBrush(RectangleF bounds, CellStyle style)
        {
            Brush backBrush;
            if ((style.Gradient != Gradient.None) && (bounds.Height >= 1) && (bounds.Width >= 1))
            {
                // Any gradient value other than Horizontal is drawn as vertical.
                LinearGradientMode glmode = (style.Gradient == Gradient.Horizontal ? LinearGradientMode.Horizontal :
                    LinearGradientMode.Vertical);
                backBrush = new LinearGradientBrush(bounds, style.BackColor, style.GradientBackColor, glmode);
            }
            else
            {
                backBrush = new SolidBrush(style.BackColor);
            }
            return backBrush;
        }

        /// <summary>
        /// Top and bottom use HorizontalLineColor, and left and right use VerticalLineColor. Lines
        /// are drawn at Right and Bottom, which lie one pixel past the last pixel inside bounds.
        /// </summary>
        [ExcludeDocumentation]
        protected static void DrawBorder(Graphics graphics, Rectangle bounds, CellBorder border)
        {
            using (Pen horizontalPen = new Pen(border.HorizontalLineColor))
            {
                graphics.DrawLine(horizontalPen, bounds.Left, bounds.Top, bounds.Right, bounds.Top);
                graphics.DrawLine(horizontalPen, bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom);
            }
            using (Pen verticalPen = new Pen(border.VerticalLineColor))
            {
                graphics.DrawLine(verticalPen, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);
                graphics.DrawLine(verticalPen, bounds.Right, bounds.Top, bounds.Right, bounds.Bottom);
            }
        }

        /// <summary>
        /// Fills bounds with the background but lays out the text in textBounds, so the two areas
        /// can differ.
        /// </summary>
        [ExcludeDocumentation]
        protected static void DrawTextCell(Graphics graphics, Rectangle bounds, Rectangle textBounds, 
            string text, CellStyle style)
        {
            using (Brush backBrush = GetBackBrush(bounds, style))
                graphics.FillRectangle(backBrush, bounds);

            DrawText(graphics, textBounds, text, style);
        }

        /// <summary>
        /// Uses the same rectangle for background and text.
        /// </summary>
        [ExcludeDocumentation]
        protected static void DrawTextCell(Graphics graphics, Rectangle bounds, 
            string text, CellStyle style)
        {
            using (Brush backBrush = GetBackBrush(bounds, style))
                graphics.FillRectangle(backBrush, bounds);

            DrawText(graphics, bounds, text, style);
        }


        /// <summary>
        /// Draws a fact cell: background, then a progress bar for a positive value read as a
        /// percentage of the cell width, then text and border on the original bounds.
        /// </summary>
        [ExcludeDocumentation]
        protected static void DrawFact(Graphics graphics, Rectangle bounds, string text, double value, CellStyle style, CellBorder border)
        {
            // The fill area starts one pixel right of and below the border line drawn on bounds.
            Rectangle factRect = new Rectangle(bounds.X + 1, bounds.Y + 1, bounds.Width, bounds.Height);
            using (Brush backBrush = GetBackBrush(factRect, style))
                graphics.FillRectangle(backBrush, factRect);
            // Bar width is width * value / 100, rounded; for example, width 200 and value 25 give
            // 50 pixels. Zero or negative values draw no bar.
            if (value > 0)
                using (Brush curveBrush = new SolidBrush(style.ProgressBarColor))
                    graphics.FillRectangle(curveBrush, factRect.X, factRect.Y, (int)Math.Round((double)factRect.Size.Width * value / 100.0, 0), factRect.Height);
            DrawText(graphics, bounds, text, style);
            DrawBorder(graphics, bounds, border);
        }
        #endregion
    }
}
