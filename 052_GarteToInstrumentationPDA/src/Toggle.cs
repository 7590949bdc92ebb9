/*
 * Paints a lever switch whose raised face fills one half of the work area, with a bevel, an LED
 * and optional notches. It builds on SwitchBase's Checked, Reverse and mouse handling. DrawStatic
 * clears the work area to BackColor. DrawDynamic then draws the face on the half chosen by Checked
 * and Reverse, so the other half shows the background. Each appearance setter repaints only when
 * its value changes.
 */
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace GarteTo.InstrumentationPDA
{
	[ToolboxBitmap(typeof(Toggle))]
	public class Toggle : SwitchBase
	{
		#region Properties

		private Size ledSize = new Size(20, 10);
		[Category("Appearance"),
		Description("Size of the led")]
		public Size LedSize
		{
			get
			{
				return ledSize;
			}
			set
			{
				if (ledSize != value)
				{
					ledSize = value;
					Invalidate();
				}
			}
		}

		private Color activeLedColor = Color.LightGreen;
		[Description("Color of the led in pressed state"),
		DefaultValue(typeof(Color),"LightGreen"),
		Category("Appearance")]
		public Color ActiveLedColor
		{
			get
			{
				return activeLedColor;
			}
			set
			{
				if (activeLedColor != value)
				{
					activeLedColor = value;
					Invalidate();
				}
			}
		}

		private Color inactiveLedColor = Color.Green;
		[Category("Appearance"),
		Description("Color of the led in unpressed state"),
		DefaultValue(typeof(Color), "Green")]
		public Color InactiveLedColor
		{
			get
			{
				return inactiveLedColor;
			}
			set
			{
				if (inactiveLedColor != value)
				{
					inactiveLedColor = value;
					Invalidate();
				}
			}
		}

		private FaceStyle faceStyle = FaceStyle.RaisedNotch;
		[Category("Appearance"),
		DefaultValue(FaceStyle.RaisedNotch),
		Description("Control face appearance")]
		public FaceStyle FaceStyle
		{
			get
			{
				return faceStyle;
			}
			set
			{
				if (faceStyle != value)
				{
					faceStyle = value;
					Invalidate();
				}
			}
		}

		private Color faceColor = Color.DarkGray;
		[Category("Appearance"),
		Description(""),
		DefaultValue(typeof(Color), "DarkGray")]
		public Color FaceColor
		{
			get	{ return faceColor; }
			set
			{
				if (faceColor != value)
				{
					faceColor = value;
					Invalidate();
				}
			}
		}

		private Color notchLightColor = SystemColors.ControlLightLight;
		[Category("Appearance"),
		Description("Light color of notches"),
		DefaultValue(typeof(Color), "ControlLightLight")]
		public Color NotchLightColor
		{
			get
			{
				return notchLightColor;
			}
			set
			{
				if (notchLightColor != value)
				{
					notchLightColor = value;
					Invalidate();
				}
			}
		}

		private Color notchDarkColor = Color.Gray;
		[Category("Appearance"),
		Description("Dark color of notches"),
		DefaultValue(typeof(Color), "Gray")]
		public Color NotchDarkColor
		{
			get
			{
				return notchDarkColor;
			}
			set
			{
				if (notchDarkColor != value)
				{
					notchDarkColor = value;
					Invalidate();
				}
			}
		}

		#endregion

		protected override void DrawStatic(Graphics g)
		{
			base.DrawStatic (g);
			g.FillRectangle(new SolidBrush(this.BackColor), this.WorkRectangle);
		}

		protected override void DrawDynamic(Graphics g)
		{
			base.DrawDynamic (g);

			// p is true when Checked and Reverse differ; then the face occupies the first half,
			// otherwise it starts at the middle.
			bool p = (Checked && !Reverse) || (!Checked && Reverse);
			Rectangle r = WorkRectangle;
			Mathematics.Vector p0 = new Mathematics.Vector(Direction, r.X, r.Y);
			Mathematics.Vector p1, p2, p3, p5;
			Pen l, d;
			Mathematics.Vector size = new Mathematics.Vector(Direction, r.Width, r.Height);

			l = new Pen(NotchLightColor);
			d = new Pen(NotchDarkColor);

			// The face extent is the full width and half the length; it and the start point p3
			// feed both the fill and the bevel lines below.
			p2 = new Mathematics.Vector(Direction, size.Width, size.Height / 2);
			if (p) p3 = new Mathematics.Vector(Direction, p0.X, p0.Y);
			else p3 = new Mathematics.Vector(Direction, p0.X, p0.Y + size.Height / 2);

			g.FillRectangle(new SolidBrush(FaceColor), Round(p3.X), Round(p3.Y), Round(p2.Width), Round(p2.Height));
			// Two nested one-pixel outlines in the notch colours bevel the face, light on the top
			// and left edges and dark on the bottom and right.
			g.DrawLine(l, (int)(p3.X), (int)(p3.Y), (int)(p3.X + p2.Width), (int)(p3.Y));
			g.DrawLine(l, (int)(p3.X), (int)(p3.Y), (int)(p3.X), (int)(p3.Y + p2.Height));
			g.DrawLine(l, (int)(p3.X + 1), (int)(p3.Y + 1), (int)(p3.X + p2.Width - 1), (int)(p3.Y + 1));
			g.DrawLine(l, (int)(p3.X + 1), (int)(p3.Y + 1), (int)(p3.X + 1), (int)(p3.Y + p2.Height - 1));
			g.DrawLine(d, (int)(p3.X + p2.Width), (int)(p3.Y + p2.Height), (int)(p3.X + p2.Width), (int)(p3.Y));
			g.DrawLine(d, (int)(p3.X + p2.Width), (int)(p3.Y + p2.Height), (int)(p3.X), (int)(p3.Y + p2.Height));
			g.DrawLine(d, (int)(p3.X + p2.Width - 1), (int)(p3.Y + p2.Height - 1), (int)(p3.X + p2.Width - 1), (int)(p3.Y + 1));
			g.DrawLine(d, (int)(p3.X + p2.Width - 1), (int)(p3.Y + p2.Height - 1), (int)(p3.X + 1), (int)(p3.Y + p2.Height - 1));
			// From here the pens serve the notches; RaisedNotch swaps them so the light line of
			// each notch comes before the dark one.
			if (this.FaceStyle == FaceStyle.RaisedNotch)
			{
				d = new Pen(NotchLightColor);
				l = new Pen(NotchDarkColor);
			}
			Brush sb;
			if (Checked)
			{
				// The LED is centred across the width and sits 3 pixels inside the face: at its
				// start when not reversed, at its far end when reversed. With height 100 and a
				// 10-pixel LED, Checked puts it at 3–13, or at 87–97 when reversed; unchecked puts
				// it at 53–63, or at 37–47 when reversed.
				if (Reverse) p1 = new Mathematics.Vector(Direction, p0.X + size.Width / 2 - (decimal)(LedSize.Width / 2), p0.Y + size.Y - 3 - ((decimal)LedSize.Height));
				else p1 = new Mathematics.Vector(Direction, p0.X + size.Width / 2 - (decimal)(LedSize.Width / 2), p0.Y + 3);
				sb = new SolidBrush(activeLedColor);
			}
			else
			{
				if (Reverse) p1 = new Mathematics.Vector(Direction, p0.X + size.Width / 2 - (decimal)(LedSize.Width / 2),p0.Y + size.Height/2 - 3 - ((decimal)LedSize.Height));
				else p1 = new Mathematics.Vector(Direction, p0.X + size.Width / 2 - (decimal)(LedSize.Width / 2), p0.Y + size.Height/2 + 3);
				sb = new SolidBrush(inactiveLedColor);
			}
			p2 = new Mathematics.Vector(Direction, LedSize.Width, LedSize.Height);
			g.FillRectangle(sb, Round(p1.X), Round(p1.Y), Round(p2.X), Round(p2.Y));
			
			if (this.FaceStyle != FaceStyle.Smooth)
			{
				decimal sp, yp;
				if (Reverse)
				{
					// The notch range leaves room for the LED. With height 100 and a 10-pixel LED
					// it is 18 to 48 when not reversed and 5 to 35 when reversed, then moved by 50
					// when the face lies in the second half.
					sp = size.Height / 2 - 5 - (decimal)LedSize.Height;
					yp = p0.Y + 5;
				}
				else
				{
					sp = size.Height / 2 - 2;
					yp = p0.Y + 8 + (decimal)LedSize.Height;
				}
				if (!p)
				{
					sp += size.Height / 2;
					yp += size.Height / 2;
				}
				// Each pass draws one notch as two lines a pixel apart, 3 pixels after the
				// previous one, inset 3 pixels at the start edge and 4 at the end across the
				// width.
				for (; yp <= sp; yp = yp + 3)
				{
					p5 = new Mathematics.Vector(Direction, p0.X + 3, yp);
					p2 = new Mathematics.Vector(Direction, p0.X + size.Width - 4, yp);
					g.DrawLine(d, (int)p5.X, (int)p5.Y, (int)p2.X, (int)p2.Y);
					p5 = new Mathematics.Vector(Direction, p0.X + 3, yp + 1);
					p2 = new Mathematics.Vector(Direction, p0.X + size.Width - 4, yp + 1);
					g.DrawLine(l, (int)p5.X, (int)p5.Y, (int)p2.X, (int)p2.Y);
				}
			}
		}

		protected override Size DefaultSize
		{
			get
			{
				return new Size(40, 100);
			}
		}
	}
}
