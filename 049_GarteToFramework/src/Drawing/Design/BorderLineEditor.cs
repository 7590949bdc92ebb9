using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace GarteTo.Framework.Drawing.Design
{
	/// <summary>
	/// Paints a preview of a <see cref="BorderLine"/>: a line of its style and color.
	/// </summary>
	[ExcludeDocumentation]
	public class BorderLineEditor : UITypeEditor
	{
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			if (!(e.Value is BorderLine))
				return;
			BorderLine line = (BorderLine)e.Value;
			Rectangle rect = e.Bounds;
			// The preview width is capped so that it fits the small preview box.
			using (Pen pen = line.CreatePen(Unit.Pixel, 3))
			{
				if (pen != null)
				{
					int centerY = rect.Top + rect.Height / 2;
					e.Graphics.DrawLine(pen, rect.Left, centerY, rect.Right, centerY);
				}
			}
		}
	}
}
