/*
 * Paints a two-position rocker switch with an LED and optional notches; its pressed half sinks by
 * Depth pixels. It builds on SwitchBase, which owns Checked, Reverse and the mouse handling. All
 * drawing happens in DrawDynamic, which lays points out along the switch's length and passes them
 * with Direction into Mathematics.Vector, so one set of arithmetic serves both orientations. Each
 * appearance setter repaints only when the value actually changes.
 */
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace GarteTo.InstrumentationPDA
{
	[ToolboxBitmap(typeof(Switch))]
	public class Switch : SwitchBase
	{
		#region Properties

		/// <summary>
		/// The LED width is halved with integer division when it is centred, so an odd width places
		/// it half a pixel off centre.
		/// </summary>
		private Size ledSize = new Size(20, 10);
		[Description("Size of the led"),
		Category("Appearance")]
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
		[Category("Appearance"),
		DefaultValue(typeof(Color),"LightGreen"),
		Description("Color of the led in pressed state")]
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

		/// <summary>
		/// Depth sets the thickness of the dark band on the pressed end and how far the LED shifts
		/// when Checked changes. It also sets how much the notch range moves.
		/// </summary>
		private int depth = 4;
		[Description("Press depth"),
		DefaultValue(4),
		Category("Appearance")]
		public int Depth
		{
			get
			{
				return depth;
			}
			set
			{
				if (depth != value)
				{
					depth = value;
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

		private Color darkColor = Color.Gray;
		[Description("Dark control part color"),
		DefaultValue(typeof(Color), "Gray"),
		Category("Appearance")]
		public Color DarkColor
		{
			get	{ return darkColor; }
			set
			{
				if (darkColor != value)
				{
					darkColor = value;
					Invalidate();
				}
			}
		}

		private Color middleColor = Color.DarkGray;
		[Category("Appearance"),
		Description("Middle control part color"),
		DefaultValue(typeof(Color), "DarkGray")]
		public Color MiddleColor
		{
			get	{	return middleColor;	}
			set
			{
				if (middleColor != value)
				{
					middleColor = value;
					Invalidate();
				}
			}
		}

		private Color lightColor = Color.Silver;
		[Category("Appearance"),
		Description("Light control part color"),
		DefaultValue(typeof(Color), "Silver")]
		public Color LightColor
		{
			get
			{
				return lightColor;
			}
			set
			{
				if (lightColor != value)
				{
					lightColor = value;
					Invalidate();
				}
			}
		}

		private Color lightLightColor = Color.Gainsboro;
		[Category("Appearance"),
		Description("Gets or sets lightest control part color"),
		DefaultValue(typeof(Color), "Gainsboro")]
		public Color LightLightColor
		{
			get
			{
				return lightLightColor;
			}
			set
			{
				if (lightLightColor != value)
				{
					lightLightColor = value;
					Invalidate();
				}
			}
		}

		private Color notchLightColor = SystemColors.ControlLightLight;
		[Category("Appearance"),
		Description("Light color of nothes"),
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

		private Color notchDarkColor = SystemColors.ControlDark;
		[Category("Appearance"),
		Description("Dark color of notches"),
		DefaultValue(typeof(Color), "ControlDark")]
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

		protected override void DrawDynamic(Graphics g)
		{
			base.DrawDynamic(g);
			// p is true when Checked and Reverse differ, and it chooses which end of the face
			// looks pressed.
			bool p = (Checked && !Reverse) || (!Checked && Reverse);
			Mathematics.VectorRectangle r = WorkRectangle;
			Mathematics.Vector p0 = new Mathematics.Vector(Direction, r.X, r.Y);
			Mathematics.Vector size = new Mathematics.Vector(Direction, r.Width, r.Height);

			// p1, p2 and p3 are extents, not positions: half the length, half the length minus
			// depth, and depth. Each VectorRectangle pairs a start point with one of them.
			Mathematics.Vector p1 = new Mathematics.Vector(Direction, size.X, size.Y / 2);
			Mathematics.Vector p2 = new Mathematics.Vector(Direction, size.X, size.Y / 2 - (decimal)depth);
			Mathematics.Vector p3 = new Mathematics.Vector(Direction, size.X, (decimal)depth);

			// With height 100 and depth 4, this layout fills 0–50 with LightColor, 50–96 with
			// LightLightColor and a 96–100 strip with DarkColor.
			if (p)
			{
				Mathematics.Vector p4 = new Mathematics.Vector(Direction, p0.X, p0.Y + size.Y / 2);
				Mathematics.Vector p5 = new Mathematics.Vector(Direction, p0.X, p0.Y + size.Y - (decimal)depth);

				Mathematics.VectorRectangle dl = new Mathematics.VectorRectangle(p0, p1).PositiveRectangle();
				Mathematics.VectorRectangle l = new Mathematics.VectorRectangle(p4, p2).PositiveRectangle();
				Mathematics.VectorRectangle d = new Mathematics.VectorRectangle(p5, p3).PositiveRectangle();

				g.FillRectangle(new SolidBrush(LightColor), dl.Round());
				g.FillRectangle(new SolidBrush(LightLightColor), l.Round());
				g.FillRectangle(new SolidBrush(DarkColor), d.Round());
			}
			else
			{
				// With height 100 and depth 4, this layout fills 0–4 with LightLightColor, 4–50
				// with MiddleColor and 50–100 with LightColor.
				Mathematics.Vector p4 = new Mathematics.Vector(Direction, p0.X, p0.Y + depth);
				Mathematics.Vector p5 = new Mathematics.Vector(Direction, p0.X, p0.Y + size.Y / 2);
				Mathematics.VectorRectangle l = new Mathematics.VectorRectangle(p0, p3).PositiveRectangle();
				Mathematics.VectorRectangle m = new Mathematics.VectorRectangle(p4, p2).PositiveRectangle();
				Mathematics.VectorRectangle dl = new Mathematics.VectorRectangle(p5, p1).PositiveRectangle();

				g.FillRectangle(new SolidBrush(LightLightColor), l.Round());
				g.FillRectangle(new SolidBrush(MiddleColor), m.Round());
				g.FillRectangle(new SolidBrush(LightColor), dl.Round());
			}

			Brush ledBrush;
			if (Checked) ledBrush = new SolidBrush(activeLedColor);
			else ledBrush = new SolidBrush(inactiveLedColor);

			if (!Reverse)
			{
				// The LED is centred across the width, 3 pixels in from the start, and is pushed a
				// further depth pixels when not Checked; with width 40 and a 20-pixel LED it spans
				// 10–30.
				if (!Checked) p1 = new Mathematics.Vector(Direction, p0.X + (size.X / 2 - (decimal)(ledSize.Width / 2)), p0.Y + 3 + depth);
				else p1 = new Mathematics.Vector(Direction, p0.X + (size.X / 2 - (decimal)(ledSize.Width / 2)), p0.Y + 3);
				p2 = new Mathematics.Vector(Direction, ledSize.Width, ledSize.Height);
			}
			else
			{
				// When reversed, the anchor is measured from the far corner and the extent is
				// negative, so the LED mirrors to the other end: 40 − (20 − 10) = 30 with extent
				// −20 again covers 10–30.
				if (!Checked) p1 = new Mathematics.Vector(Direction, p0.X + size.X - (size.X / 2 - (decimal)(ledSize.Width / 2)), p0.Y + size.Y - 3 - depth);
				else p1 = new Mathematics.Vector(Direction, p0.X + size.X - (size.X / 2 - (decimal)(ledSize.Width / 2)), p0.Y + size.Y - 3);
				p2 = new Mathematics.Vector(Direction, -ledSize.Width, -ledSize.Height);
			}
			Mathematics.VectorRectangle ledR = new Mathematics.VectorRectangle(p1, p2).PositiveRectangle();
			g.FillRectangle(ledBrush, ledR.Round());
			
			decimal sp;
			Pen l0, d0;
			if (this.FaceStyle != FaceStyle.Smooth)
			{
				// Notches run every 3 pixels from 4 past the middle to the end, less depth when
				// Checked. With height 100 at Y 0, that is 54 to 99 (sixteen notches), or 54 to 96
				// (fifteen) when Checked.
				sp = size.Height;
				decimal yp = p0.Y + size.Height / 2 + 4;
				if (Checked) sp -= depth;
				if (Reverse)
				{
					// Reverse moves the range into the first half, 4 to 50 for height 100; when
					// Checked, it starts depth pixels later instead of ending earlier.
					sp -= size.Height / 2;
					yp -= size.Height / 2;
					if (Checked)
					{
						sp += depth;
						yp += depth;
					}
				}
				l0 = new Pen(NotchLightColor);
				d0 = new Pen(NotchDarkColor);
				// Each notch is two lines one pixel apart. By default the dark line comes first,
				// and RaisedNotch swaps the pens so the light one does.
				if (this.FaceStyle == FaceStyle.RaisedNotch)
				{
					d0 = new Pen(NotchLightColor);
					l0 = new Pen(NotchDarkColor);
				}
				for (; yp <= sp; yp = yp + 3)
				{
					p2 = new Mathematics.Vector(Direction, p0.X + 2, yp);
					p1 = new Mathematics.Vector(Direction, p0.X + size.Width - 4, yp);
					g.DrawLine(d0, (int)p2.X, (int)p2.Y, (int)p1.X, (int)p1.Y);
					p2 = new Mathematics.Vector(Direction, p0.X + 2, yp + 1);
					p1 = new Mathematics.Vector(Direction, p0.X + size.Width - 4, yp + 1);
					g.DrawLine(l0, (int)p2.X, (int)p2.Y, (int)p1.X, (int)p1.Y);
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
