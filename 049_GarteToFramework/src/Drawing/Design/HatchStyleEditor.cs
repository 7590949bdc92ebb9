/*
 * Draws a property grid swatch for a HatchStyle value by filling the given bounds with that
 * pattern in black on white.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace GarteTo.Framework.Drawing.Design
{
	class HatchStyleEditor: UITypeEditor
	{
		public override bool GetPaintValueSupported(ITypeDescriptorContext context) 
		{
			return true;
		}

		public override void PaintValue(PaintValueEventArgs e) 
		{
			Rectangle rect = e.Bounds;
			// The painted value must be a HatchStyle for this unboxing cast.
			HatchStyle style = (HatchStyle)e.Value;

			using(Brush br=new HatchBrush(style, Color.Black, Color.White))
				e.Graphics.FillRectangle(br, rect);
		}
	}
}
