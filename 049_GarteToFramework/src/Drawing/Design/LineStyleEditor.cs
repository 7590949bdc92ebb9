/*
 * Draws a preview of a LineStyle value in a property grid by turning it into a thin black stroke
 * and drawing that as a horizontal line through the vertical centre of the given bounds.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace GarteTo.Framework.Drawing.Design
{
	internal class LineStyleEditor : UITypeEditor
	{
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			Rectangle rect = e.Bounds;
			LineStyle val = (LineStyle)e.Value;
			Stroke s = new SimpleStroke(val, Color.Black, 0.5);
			using (Pen pen = s.CreatePen())
				if (pen != null)
				{
					int centerY = rect.Top + rect.Height / 2;
					e.Graphics.DrawLine(pen, rect.Left, centerY, rect.Right, centerY);
				}
		}
	}
}
