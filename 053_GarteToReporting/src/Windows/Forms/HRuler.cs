using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Designer;

namespace GarteTo.Reporting.Windows.Forms
{
	/// <summary>
	/// The designer's horizontal ruler: the page with its left and right margins, a scale in the
	/// document's unit counted from the left margin, and the margin markers, which are dragged to
	/// change the page's margins.
	/// </summary>
	[ToolboxItem(false)]
	internal class HRuler : RulerBase
	{
		/// <summary>
		/// Gets the pixels per internal unit at the designer's zoom.
		/// </summary>
		internal static double PixelsPerUnit(ReportDesigner designer)
		{
			if (designer == null || designer.ViewController == null)
				return View.ViewController.ScaleFactor;
			return View.ViewController.ScaleFactor * designer.ViewController.Zoom.Scale;
		}

		public override double ConvertInternalUnitsToCoordinates(double val)
		{
			return StartPage + val * PixelsPerUnit(designer);
		}

		public override double ConvertCoordinatesToInternalUnits(double val)
		{
			return (val - StartPage) / PixelsPerUnit(designer);
		}

		private RulerMouseArgs CreateArgs(MouseEventArgs e)
		{
			double grid = designer.GridStep;
			return new RulerMouseArgs(e, designer.GridEnabled, new Vector(grid, grid), GarteTo.Reporting.Designer.Orientation.Horizontal, RulerType.Near, this);
		}

		public override void HRuler_MouseDown(object sender, MouseEventArgs e)
		{
			if (designer != null && designer.Document != null && e.Button == MouseButtons.Left)
				designer.RulerMouseVisualizator.MouseDown(CreateArgs(e));
		}

		public override void HRuler_MouseMove(object sender, MouseEventArgs e)
		{
			if (designer != null && designer.Document != null)
				designer.RulerMouseVisualizator.MouseMove(CreateArgs(e));
		}

		public override void HRuler_MouseUp(object sender, MouseEventArgs e)
		{
			if (designer != null && designer.Document != null)
				designer.RulerMouseVisualizator.MouseUp(CreateArgs(e));
		}

		protected override void Draw(PaintEventArgs e)
		{
			RulerPainter.Paint(e.Graphics, this, true, Width, Height);
		}
	}

	/// <summary>
	/// Paints a ruler along its length: the page in the margin colour, the area inside the
	/// margins in white, and ticks every unit of the scale with a number every Step units.
	/// </summary>
	internal static class RulerPainter
	{
		public static void Paint(Graphics g, RulerBase ruler, bool horizontal, int length, int thickness)
		{
			if (!horizontal)
			{
				int t = length;
				length = thickness;
				thickness = t;
			}
			using (Brush back = new SolidBrush(ruler.BackgroundColor))
				g.FillRectangle(back, 0, 0, horizontal ? length : thickness, horizontal ? thickness : length);
			if (ruler.PageLenght <= 0 || ruler.UnitSize <= 0)
				return;

			float pageStart = (float)(ruler.FreeSpace + ruler.ConvertInternalUnitsToCoordinates(0));
			float pageEnd = (float)(ruler.FreeSpace + ruler.ConvertInternalUnitsToCoordinates(ruler.PageLenght));
			float contentStart = (float)(ruler.FreeSpace + ruler.ConvertInternalUnitsToCoordinates(ruler.NearMargin));
			float contentEnd = (float)(ruler.FreeSpace + ruler.ConvertInternalUnitsToCoordinates(ruler.PageLenght - ruler.FarMargin));
			float inset = 3;
			using (Brush margin = new SolidBrush(ruler.MarginColor))
				FillAlong(g, margin, horizontal, pageStart, pageEnd, inset, thickness - 2 * inset);
			FillAlong(g, Brushes.White, horizontal, contentStart, contentEnd, inset, thickness - 2 * inset);
			using (Pen border = new Pen(ruler.MarginBorderColor))
				DrawAlong(g, border, horizontal, pageStart, pageEnd, inset, thickness - 2 * inset);

			// One tick per unit (or per Step units when units are too dense), numbered every
			// Step units from the near margin; Divisions adds shorter ticks between them.
			double unit = ruler.UnitSize;
			double step = Math.Max(ruler.Step, 1);
			int divisions = Math.Max(ruler.Divisions, 1);
			double tick = unit * step / divisions;
			if (tick < 2)
				return;
			using (Pen pen = new Pen(ruler.TextColor))
			using (Brush text = new SolidBrush(ruler.TextColor))
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				int first = (int)Math.Ceiling((pageStart - contentStart) / tick);
				int last = (int)Math.Floor((pageEnd - contentStart) / tick);
				for (int i = first; i <= last; i++)
				{
					float at = (float)(contentStart + i * tick);
					if (i % divisions == 0)
					{
						if (i != 0)
						{
							string label = (Math.Abs(i / divisions) * step).ToString();
							RectangleF box = horizontal ?
								new RectangleF(at - 20, 0, 40, thickness) :
								new RectangleF(0, at - 20, thickness, 40);
							g.DrawString(label, ruler.Font, text, box, format);
						}
					}
					else
					{
						float mid = thickness / 2f;
						if (horizontal)
							g.DrawLine(pen, at, mid - 2, at, mid + 2);
						else
							g.DrawLine(pen, mid - 2, at, mid + 2, at);
					}
				}
			}
		}

		private static void FillAlong(Graphics g, Brush brush, bool horizontal, float from, float to, float across, float width)
		{
			if (to <= from)
				return;
			if (horizontal)
				g.FillRectangle(brush, from, across, to - from, width);
			else
				g.FillRectangle(brush, across, from, width, to - from);
		}

		private static void DrawAlong(Graphics g, Pen pen, bool horizontal, float from, float to, float across, float width)
		{
			if (to <= from)
				return;
			if (horizontal)
				g.DrawRectangle(pen, from, across, to - from, width);
			else
				g.DrawRectangle(pen, across, from, width, to - from);
		}
	}
}
