/*
 * Describes a rectangular bevel frame as a style plus optional black outer and inner borders, and
 * paints it onto a Graphics. GetMargin counts the same one-pixel rings that Draw paints from the
 * outside in, so a caller can inset its content by that amount. The setters only store values and
 * repaint nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using GarteTo.InstrumentationPDA.Design;

namespace GarteTo.InstrumentationPDA
{
	[TypeConverter(typeof(BevelConverter))]
	public class Bevel
	{
		private BevelStyle style;
		private bool outterBorder = false;
		private bool innerBorder = false;

		public Bevel(BevelStyle style, bool outterBorder, bool innerBorder)
		{
			this.style = style;
			this.innerBorder = innerBorder;
			this.outterBorder = outterBorder;
		}

		public int GetMargin()
		{
			int margin = 0;
			// None gives 0, the four single-ring styles give 1, and every other style (the double
			// and frame ones) gives 2; each enabled border adds 1, so DoubleRaised with both
			// borders returns 4.
			if (this.style == BevelStyle.None) margin = 0;
			else if (style == BevelStyle.Flat || style == BevelStyle.Single || 
				style == BevelStyle.Raised || style == BevelStyle.Lowered) margin = 1;
			else margin = 2;
			if (outterBorder) margin++;
			if (innerBorder) margin++;
			return margin;
		}

		public void Draw(Graphics g, Rectangle r)
		{
			if (this.style != BevelStyle.None)
			{
				Point p1 = r.Location;
				// p2 is the corner at X + Width, Y + Height, the same far edge that DrawRectangle
				// outlines for r, so the first ring keeps the rectangle's full extent when there
				// is no outer border.
				Point p2 = new Point(r.Location.X + r.Size.Width, r.Location.Y + r.Size.Height);
				if (outterBorder)
				{
					g.DrawRectangle(new Pen(Color.Black), r);
					p1.X += 1;
					p1.Y += 1;
					p2.X -= 1;
					p2.Y -= 1;
				}
				Pen p = new Pen(SystemColors.ControlLightLight);
				Pen d = new Pen(SystemColors.ControlDark);
				Pen d1 = new Pen(Color.Black);
				// Black remains the pen for Single, Double and any style the switch does not list.
				Pen d2 = new Pen(Color.Black);
				switch (style)
				{
					case (BevelStyle.Flat) :
						d1 = d;
						d2 = d;
						break;
					case (BevelStyle.Single) :
						d1 = new Pen(Color.Black);
						d2 = new Pen(Color.Black);
						break;
					case (BevelStyle.Double) :
						d1 = new Pen(Color.Black);
						d2 = new Pen(Color.Black);
						break;
					case (BevelStyle.Lowered) :
						d1 = d;
						d2 = p;
						break;
					case (BevelStyle.Raised) :
						d1 = p;
						d2 = d;
						break;
					case (BevelStyle.DoubleLowered) :
						d1 = d;
						d2 = p;
						break;
					case (BevelStyle.DoubleRaised) :
						d1 = p;
						d2 = d;
						break;
					case (BevelStyle.FrameLowered) :
						d1 = d;
						d2 = p;
						break;
					case (BevelStyle.FrameRaised) :
						d1 = p;
						d2 = d;
						break;
				}

				// The first ring uses d1 for the left and top edges and d2 for the bottom and
				// right, so Raised lights the top-left corner and Lowered darkens it.
				g.DrawLine(d1, p1.X, p1.Y, p1.X, p2.Y);
				g.DrawLine(d1, p1.X, p1.Y, p2.X, p1.Y);
				g.DrawLine(d2, p1.X, p2.Y, p2.X, p2.Y);
				g.DrawLine(d2, p2.X, p1.Y, p2.X, p2.Y);

				Pen dt;
				if ((style == BevelStyle.Double) || 
					(style == BevelStyle.DoubleRaised) || 
					(style == BevelStyle.DoubleLowered) || 
					(style == BevelStyle.FrameLowered) || 
					(style == BevelStyle.FrameRaised))
				{
					// Frame styles swap the pens for the second ring, one pixel further in, so it
					// is shaded opposite to the first.
					if ((style == BevelStyle.FrameLowered) ||
						(style == BevelStyle.FrameRaised))
					{
						dt = d1;
						d1 = d2;
						d2 = dt;
					}
					p1.X += 1;
					p1.Y += 1;
					p2.X -= 1;
					p2.Y -= 1;
					g.DrawLine(d1, p1.X, p1.Y, p1.X, p2.Y);
					g.DrawLine(d1, p1.X, p1.Y, p2.X, p1.Y);
					g.DrawLine(d2, p1.X, p2.Y, p2.X, p2.Y);
					g.DrawLine(d2, p2.X, p1.Y, p2.X, p2.Y);
				}

				if (innerBorder)
				{
					// The inner border sits one pixel inside the last ring drawn, whether that is
					// the first ring or the second.
					Rectangle ir = new Rectangle(p1.X + 1, p1.Y + 1, p2.X - p1.X - 2, p2.Y - p1.Y - 2);
					g.DrawRectangle(new Pen(Color.Black), ir);
				}
			}
		}

		#region Properties

		[Category("Appearance"),
		Description("Style of control's bevel"),
		NotifyParentProperty(true)]
		public BevelStyle Style
		{
			get	{ return style; }
			set { style = value; }
		}

		[Category("Appearance"),
		Description("Indicate whether the outter border should be drawn"),
		DefaultValue(false),
		NotifyParentProperty(true)]
		public bool OutterBorder
		{
			get	{ return outterBorder; }
			set	{ outterBorder = value; }
		}

		[Description("Indicate whether the inner border should be drawn"),
		DefaultValue(false),
		NotifyParentProperty(true)]
		public bool InnerBorder
		{
			get	{ return innerBorder; }
			set	{ innerBorder = value; }
		}

		#endregion
	}
}
