/*
 * Bevel works out how many pixels a bevel style takes up and draws that bevel inside a rectangle
 * using GDI+ lines. GetMargin counts the same layers that Draw paints from the edge inward. Those
 * layers are an optional black outer rectangle, one shaded ring, a second ring for the double and
 * frame styles, and an optional black inner rectangle. Each layer sits one pixel inside the last,
 * so the margin shows how far content must be inset to clear the bevel.
 */
using System;
using System.Drawing;

namespace GarteTo.InstrumentationPDA
{
	/// <summary>
	/// Styles for bevel
	/// </summary>
	public enum BevelStyle
	{
		None = 0,
		Flat = 1,
		Single = 2,
		Double = 3,
		Raised = 4,
		Lowered = 5,
		DoubleRaised = 6,
		DoubleLowered = 7,
		FrameRaised = 8,
		FrameLowered = 9,
	}

	public class Bevel
	{

		private BevelStyle style;
		private bool outterBorder;
		private bool innerBorder;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="style">Bevel style</param>
		/// <param name="outterBorder">Border around bevel</param>
		/// <param name="innerBorder">Border within bevel</param>
		public Bevel(BevelStyle style, bool outterBorder, bool innerBorder)
		{
			this.style = style;
			this.innerBorder = innerBorder;
			this.outterBorder = outterBorder;
		}

		/// <summary>
		/// Returns border margin
		/// </summary>
		/// <returns>Margin size</returns>
		public int GetMargin()
		{
			// The style gives 0, 1 or 2 pixels and each border adds one more. For example,
			// DoubleRaised with both borders gives 2 + 1 + 1 = 4.
			int m = 0;
			if(this.style == BevelStyle.None) {
				m = 0;
			}
			else if(this.style == BevelStyle.Flat || this.style == BevelStyle.Single ||
			        this.style == BevelStyle.Raised || this.style == BevelStyle.Lowered) {
				m = 1;
			}
			else {
				m = 2;
			}
			if(this.outterBorder) {
				m++;
			}
			if(this.innerBorder) {
				m++;
			}
			return m;
		}

		/// <summary>
		/// Draw bevel on graphics
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="r">Rectangle where bevel placed</param>
		public void Draw(Graphics g, Rectangle r)
		{

			if(this.style == BevelStyle.None) {
				return;
			}
       
			Point p1 = r.Location;
			// p2 is the far corner at X+Width and Y+Height. The shaded lines run along that edge,
			// the same edge GDI+ reaches when it outlines r.
			Point p2 = new Point(r.Location.X + r.Size.Width, r.Location.Y + r.Size.Height );
			if(this.outterBorder) {
				g.DrawRectangle(new Pen(Color.Black), r);
				// Moves both corners one pixel inward so the shaded ring sits just inside the
				// black outline.
				p1.X += 1;
				p1.Y += 1;
				p2.X -= 1;
				p2.Y -= 1;
			}

			Pen dark1, light1, dark2, light2;

			// dark1 holds the highlight colour and light1 the shadow colour. The switch then
			// chooses dark2 for the top and left edges and light2 for the bottom and right edges.
			dark1 = new Pen(SystemColors.ControlLightLight);
			light1 = new Pen(SystemColors.ControlDark);

			dark2 = new Pen(Color.Black);
			light2 = new Pen(Color.Black);

			// Raised-type styles put the highlight on the top and left and the shadow on the
			// bottom and right, and Lowered-type styles swap them. Flat uses the shadow colour on
			// all sides, and Single and Double stay black.
			switch(this.style)
			{
				case BevelStyle.Flat:
					dark2 = light1; 
					light2 = light1;
					break;
				case BevelStyle.Single:
					dark2 = new Pen(Color.Black);
					light2 = new Pen(Color.Black);
					break;
				case BevelStyle.Double:
					dark2 = new Pen(Color.Black);
					light2 = new Pen(Color.Black);
					break;
				case BevelStyle.Lowered:
					dark2 = light1; 
					light2 = dark1;
					break;
				case BevelStyle.Raised:
					dark2 = dark1;
					light2 = light1;
					break;
				case BevelStyle.DoubleLowered:
					dark2 = light1; 
					light2 = dark1;
					break;
				case BevelStyle.DoubleRaised:
					dark2 = dark1;
					light2 = light1;
					break;
				case BevelStyle.FrameLowered:
					dark2 = light1; 
					light2 = dark1;
					break;
				case BevelStyle.FrameRaised:
					dark2 = dark1;
					light2 = light1;
					break;
			}

			// The first two lines are the left and top edges and the last two are the bottom and
			// right edges.
			g.DrawLine(dark2, p1.X, p1.Y, p1.X, p2.Y);
			g.DrawLine(dark2, p1.X, p1.Y, p2.X, p1.Y);
			g.DrawLine(light2, p1.X, p2.Y, p2.X, p2.Y);
			g.DrawLine(light2, p2.X, p1.Y, p2.X, p2.Y);

			if(this.style == BevelStyle.Double || this.style == BevelStyle.DoubleRaised || this.style == BevelStyle.DoubleLowered ||
			   this.style == BevelStyle.FrameLowered || this.style == BevelStyle.FrameRaised) {

				// Frame styles swap the pens for the second ring, so its shading is the reverse of
				// the first ring's.
				if(this.style == BevelStyle.FrameLowered || this.style == BevelStyle.FrameRaised)
				{
					Pen tmp = dark2;
					dark2 = light2;
					light2 = tmp;
				}

				p1.X += 1;
				p1.Y += 1;
				p2.X -= 1;
				p2.Y -= 1;

				g.DrawLine(dark2, p1.X, p1.Y, p1.X, p2.Y);
				g.DrawLine(dark2, p1.X, p1.Y, p2.X, p1.Y);
				g.DrawLine(light2, p1.X, p2.Y, p2.X, p2.Y);
				g.DrawLine(light2, p2.X, p1.Y, p2.X, p2.Y);

			}


			if(this.innerBorder) {
				// The inner rectangle starts one pixel inside the last ring drawn. For example, r
				// = (0,0,20,20) with Single and no outer border gives p1 (0,0) and p2 (20,20), so
				// r1 = (1,1,18,18).
				Rectangle r1 = new Rectangle(p1.X + 1, p1.Y + 1, p2.X - p1.X - 2, p2.Y - p1.Y - 2);
				g.DrawRectangle(new Pen(Color.Black), r1);
			}

           

		}

		/// <summary>
		/// Get or set Bevel style
		/// </summary>
		public BevelStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				this.style = value;
			}
		}
		/// <summary>
		/// Get or set OutterBorder
		/// </summary>
		public bool OutterBorder
		{
			get
			{
				return this.outterBorder;
			}
			set
			{
				this.outterBorder = value;
			}
		}    
		/// <summary>
		/// Get or set InnerBorder
		/// </summary>
		public bool InnerBorder
		{
			get
			{
				return this.innerBorder;
			}
			set
			{
				this.innerBorder = value;
			}
		}

    
	}
}
