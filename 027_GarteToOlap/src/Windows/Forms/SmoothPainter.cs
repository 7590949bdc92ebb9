/*
 * Draws the OLAP grid's cells, captions, buttons, splitters and titles in a rounded, gradient
 * style by overriding Painter's drawing methods. Text and fact content are handed to Painter's
 * static helpers, and this class then paints decoration over them. That decoration is a two-pen
 * rounded bevel, a translucent hover or pressed overlay, and radial-gradient ellipses and
 * triangles. Brushes from GetGradientBrush are new objects that the calling method disposes. In
 * each method, content is drawn first and decoration last, so the outline stays on top.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using GarteTo.Framework.Utilities;

namespace GarteTo.Olap.Windows.Forms
{
	[TypeConverter(typeof(GenericTypeConverter))]
	public class SmoothPainter : Painter
	{

		[DesignConstructor()]
		public SmoothPainter() : base()
		{
		}

		public override void DrawDimensionCell(Graphics graphics, Rectangle bounds, CellStyle cellStyle, CellBorder border, string text, Point startDrawPosition)
		{
			// The text is positioned in a rectangle offset by startDrawPosition, while bounds is
			// still passed for the cell itself; the bevel comes afterwards so it is not covered by
			// the text.
			Rectangle shiftRectangle = GetShiftRectangle(bounds, startDrawPosition);
			Painter.DrawTextCell(graphics, bounds, shiftRectangle, text, cellStyle);
			DrawSmothBevel(graphics, bounds, Pens.White, Pens.Gray);

		}

		public override void DrawTextCell(Graphics graphics, Rectangle bounds, CellStyle cellStyle, CellBorder border, string text)
		{

			// Same DrawFact helper as DrawProgressCell, with -1 passed where a progress cell
			// passes its value.
			Painter.DrawFact(graphics, bounds, text, -1, cellStyle, border);
		}

	

		public override void DrawProgressCell(Graphics graphics, Rectangle bounds, CellStyle cellStyle, CellBorder border, string text, double value)
		{
		

			Painter.DrawFact(graphics, bounds, text, value, cellStyle, border);
		}


		public override void DrawFieldCaption(Graphics graphics, Rectangle bounds, CellStyle cellStyle, CellBorder border, ControlState state, SortOrder sortOrder,  bool enabledSort ,string text, Size clientSize)
		{
			// Inset by one pixel on each side so the text area stays inside the bevel's outer
			// line.
			Rectangle textRectangle = new Rectangle(bounds.X + 1, bounds.Y + 1, bounds.Width - 2, bounds.Height - 2);

			Rectangle sortButton =  Rectangle.Empty;

			if (enabledSort)
			{
				// A 12x12 square at the right edge of clientSize, centred vertically; e.g. bounds
				// (0,0) with height 20 and clientSize width 100 give (88, 4, 12, 12).
				sortButton =  new Rectangle(
					bounds.Left + clientSize.Width -  12, bounds.Top + bounds.Size.Height / 2 - 6,
					12, 12);

			}

			// The layout width is reduced by sortButton.Width, which is 0 when sorting is off
			// (Rectangle.Empty), so text does not run under the arrow.
			Painter.DrawTextCell(graphics, textRectangle, new Rectangle(bounds.X, bounds.Y, clientSize.Width - sortButton.Width, clientSize.Height), text, cellStyle);
			// The state overlay is translucent, so it goes over the text without hiding it.
			FillState(graphics, bounds, state);


			// Ascending draws the arrow unrotated; any other sort order turns it 180 degrees.
			if (sortButton != Rectangle.Empty)
				FillGradientTriangle(graphics, sortButton, sortOrder == SortOrder.Ascending ? 0 : 180);


			DrawSmothBevel(graphics, bounds, Pens.White, Pens.Gray);
		}

		public override void DrawCollapseButton(Graphics graphics, Rectangle bounds, bool isCollapse)
		{

			// GetGradientBrush returns a new brush, so it is disposed here.
			using (Brush brush = GetGradientBrush(bounds, Color.White, Color.Gray))
			{
				graphics.FillEllipse(brush, bounds);
			}

			using (Pen pen = new Pen(Color.Black, 1))
			{

				RectangleF scaleRectangle = GetScaleRectangle(bounds, 0.5f);
				// A collapsed node shows a plus and an expanded one shows a minus, both in a
				// rectangle scaled by 0.5.
				if (isCollapse)
					DrawPlus(graphics, scaleRectangle, pen);
				else
					DrawMinus(graphics, scaleRectangle, pen);

			}

		}

        public override void DrawDropButton(Graphics graphics, Rectangle bounds, ControlState state, bool select)
		{
			// A selected button gets a blue arrow instead of black.
			Brush brushLine = select? Brushes.Blue:Brushes.Black;

			// Pressed reverses the gradient (gray centre, white edge), Hot is plain white, and
			// every other state uses the normal white-to-gray gradient.
			if (state == ControlState.Pressed)
			{
				using (Brush brush = GetGradientBrush(bounds, Color.Gray, Color.White))
				{
					graphics.FillEllipse(brush, bounds);
				}
			}
			else if (state == ControlState.Hot)
			{
				using (Brush brush = GetGradientBrush(bounds, Color.White, Color.White))
				{
					graphics.FillEllipse(brush, bounds);
				}
			}
			else
			{
				
				using (Brush brush = GetGradientBrush(bounds, Color.White, Color.Gray))
				{
					graphics.FillEllipse(brush, bounds);
				}

			}
			// The arrow rectangle is scaled 0.6 across and 0.4 down, giving a flat downward
			// triangle.
			RectangleF scaleRectangle = GetScaleRectangle(
				bounds, new PointF(0.6f, 0.4f));

				Painter.FillTriangle(graphics, scaleRectangle, brushLine, Direction.TopDown);
		}


		public override void DrawShiftButton(Graphics graphics, Rectangle bounds, Direction direct)
		{
			// The triangle is filled with a gradient first and then outlined in gray, so the
			// outline stays visible.
			RectangleF rectangle = GetScaleRectangle(bounds, 0.8f);
			FillGradientTriangle(graphics, rectangle, GetAngle(direct));
			Painter.DrawTriangle(graphics, rectangle, Brushes.Gray, direct);
		}

		public override void DrawSplitterLine(Graphics graphics, Rectangle bounds)
		{
			// Three one-pixel columns: light gray at Left-1, white at Left and gray at Left+1,
			// giving a groove.
			graphics.DrawLine(Pens.LightGray, bounds.Left - 1, bounds.Top, bounds.Left - 1, bounds.Bottom);
			graphics.DrawLine(Pens.Gray, bounds.Left + 1, bounds.Top, bounds.Left + 1, bounds.Bottom);
			graphics.DrawLine(Pens.White, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);
		}

		public override void DrawTitle(Graphics graphics, Rectangle bounds, CellStyle cellStyle, string text)
		{
			Painter.DrawTextCell(graphics, bounds, text, cellStyle);
			DrawSmothBevel(graphics, bounds, Pens.White, Pens.Gray);
		}

		/// <summary>
		/// The outer rounded outline sits on bounds and the inner one is inset by a pixel; callers
		/// pass white inside and gray outside.
		/// </summary>
		private void DrawSmothBevel(Graphics graphics, Rectangle bounds, Pen innerPen, Pen outerPen)
		{
			DrawRoundedRectangle(graphics, bounds, 1, outerPen);

			Rectangle rect = new Rectangle(bounds.X + 1, bounds.Y + 1, bounds.Width - 2, bounds.Height - 2);
			DrawRoundedRectangle(graphics, rect, 1, innerPen);

		}

		private	void DrawRoundedRectangle(
			Graphics graphics,
			Rectangle bounds,
			double round,
			Pen pen
			)
		{
			using (GraphicsPath path = new GraphicsPath())
			{


				// Corner radius is 5 times round; with round = 1 each corner arc fits a 10x10 box,
				// and the path runs clockwise from the top-left edge.
				float r = 5;
				r *= (float) round;

				path.StartFigure();

				path.AddLine(bounds.Left + r, bounds.Top, bounds.Right - r, bounds.Top);
				path.AddArc(bounds.Right - 2 * r, bounds.Top, 2 * r, 2 * r, -90, 90);
				path.AddLine(bounds.Right, bounds.Top + r, bounds.Right, bounds.Bottom - r);
				path.AddArc(bounds.Right - 2 * r, bounds.Bottom - 2 * r, 2 * r, 2 * r, 0, 90);
				path.AddLine(bounds.Right - r, bounds.Bottom, bounds.Left + r, bounds.Bottom);
				path.AddArc(bounds.Left, bounds.Bottom - 2 * r, 2 * r, 2 * r, 90, 90);
				path.AddLine(bounds.Left, bounds.Bottom - r, bounds.Left, bounds.Top + r);
				path.AddArc(bounds.Left, bounds.Top, 2 * r, 2 * r, 180, 90);

				graphics.DrawPath(pen, path	);

			}
		}


		/// <summary>
		/// The path is disposed on return but the brush is not; the caller owns and must dispose
		/// it.
		/// </summary>
		private  Brush GetGradientBrush(Rectangle bounds, Color centerColor, Color surroundColor)
		{

			using (GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
			{
				path.AddEllipse(bounds);

				PathGradientBrush brush = new PathGradientBrush(path);

				brush.CenterColor = centerColor;
				// Alpha 100 of 255 makes the edge colour partly transparent.
				brush.SurroundColors = new Color[] { Color.FromArgb(100, surroundColor)};

				return brush;
			}
		}

		private void FillGradientTriangle(
			Graphics g, RectangleF bounds, double angle)
		{

			PointF center = GetCenter(bounds);

			// Save and Restore bracket the transform so the translation and rotation do not affect
			// later drawing.
			GraphicsState state = g.Save();

			// Translating to the centre before rotating makes the triangle turn about the
			// rectangle's centre.
			g.TranslateTransform(center.X, center.Y);
			g.RotateTransform((float)angle);

			using(GraphicsPath path = new GraphicsPath())
			{
				path.AddPolygon(Painter.GetTriangle(bounds.Width, bounds.Height));



				using (PathGradientBrush brush = 

					new PathGradientBrush(path))
				{

					brush.CenterColor = Color.White;
					brush.SurroundColors = new Color []{Color.FromArgb(100, Color.DarkGray)};

					g.FillPath(brush, path);
				}
			}

			g.Restore(state);
		}

		private static void FillState(Graphics graphics, Rectangle bounds, ControlState state)
		{

			// Only Hot and Pressed get an overlay, light or dark gray at alpha 100; other states
			// draw nothing.
			if (state == ControlState.Hot)
			{
				using (Brush brush = new SolidBrush(Color.FromArgb(100, Color.LightGray)))
				{
					graphics.FillRectangle(brush, bounds);
				}
			}
			else if (state == ControlState.Pressed)
			{
				using (Brush brush = new SolidBrush(Color.FromArgb(100, Color.DarkGray)))
				{
					graphics.FillRectangle(brush, bounds);
				}

			}
		}

		public override string ToString()
		{
			// Fixed display name instead of the type's full name.
			return "SmoothPainter";
		}
	}
}
