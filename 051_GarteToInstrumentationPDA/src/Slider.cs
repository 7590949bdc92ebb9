/*
 * Slider draws a track bar with a movable thumb on top of its linear base control. DrawStatic
 * paints the full-length inactive bar once. DrawDynamic then paints the active bar from the start
 * point to the current value, and after that the thumb, so the thumb lies over both bars. The
 * thumb is either an image or a box in SliderBarColor with an inset LED rectangle, centred on
 * ToPoint(Value). Each bar's position and size are taken along Direction from StartPoint, with
 * BarWidth centred on CenterLine.
 */
using System.Drawing;
using System.Drawing.Imaging;
using GarteTo.InstrumentationPDA.Mathematics;

namespace GarteTo.InstrumentationPDA
{
	public class Slider : LinearControl
	{
		private Size sliderSize = new Size(10, 20);
    
		private Color sliderBarColor = Color.Gray;
		private Color activeBarColor = Color.Red;
		private Color inactiveBarColor = Color.DarkBlue;

		private Image sliderImage = null;
		private Color imageTransparentColor = Color.Transparent;

		private Color ledColor = Color.LightGreen;

		protected override void DrawStatic(Graphics g)
		{
			DrawInactiveBar(g);
			base.DrawStatic (g);
		}

		protected virtual void DrawActiveBar(Graphics g)
		{
			// The length along Direction runs from StartPoint to the point for Value, so the
			// active bar grows as Value moves toward EndPoint.
			Vector p = new Vector(Direction, StartPoint[Direction], CenterLine - BarWidth / 2);
			Vector s = new Vector(Direction, ToPoint(Value)[Direction] - StartPoint[Direction], BarWidth);
			VectorRectangle rr = new VectorRectangle(p, s);

			g.FillRectangle(new SolidBrush(ActiveBarColor), rr.PositiveRectangle().Round());
		}

		protected virtual void DrawInactiveBar(Graphics g)
		{
			// This covers the whole track from StartPoint to EndPoint and is painted in the static
			// layer, with the active bar drawn over it later.
			Vector p = new Vector(Direction, StartPoint[Direction], CenterLine - BarWidth / 2);
			Vector s = new Vector(Direction, EndPoint[Direction] - StartPoint[Direction], BarWidth);
			VectorRectangle rr = new VectorRectangle(p, s);

			g.FillRectangle(new SolidBrush(InactiveBarColor), rr.PositiveRectangle().Round());
		}

		protected virtual void DrawSlider(Graphics g)
		{
			if (SliderImage != null)
			{
				ImageAttributes attr = new ImageAttributes();
				attr.SetColorKey(imageTransparentColor, imageTransparentColor);
				// The image is centred on SliderRectangle at its natural size, and the int casts
				// truncate. For example, a slider rectangle of (95,40,10,20) with a 16x16 image
				// gives a position of (92,42).
				g.DrawImage(SliderImage,
				            new Rectangle(
				                          (int)(SliderRectangle.X + SliderRectangle.Width  / 2 - SliderImage.Size.Width  / 2),
				                          (int)(SliderRectangle.Y + SliderRectangle.Height / 2 - SliderImage.Size.Height / 2),
				                          SliderImage.Width,
				                          SliderImage.Height
				                         ),
				            0, 0, SliderImage.Width, SliderImage.Height, GraphicsUnit.Pixel, attr);
				return;
			}
       
			// The casts truncate each coordinate toward zero rather than rounding it.
			Rectangle r = new Rectangle((int)SliderRectangle.X, (int)SliderRectangle.Y, (int)SliderRectangle.Width, (int)SliderRectangle.Height);
           
			g.FillRectangle(new SolidBrush(SliderBarColor), r);

			// This shrinks the box by 3 pixels on each side, leaving a 3-pixel frame in
			// SliderBarColor. The default 10x20 thumb gives a 4x14 LED area.
			r.Inflate(-3, -3);

			g.FillRectangle(new SolidBrush(LedColor), r);
		}

		protected override void DrawDynamic(Graphics g)
		{
			// The active bar is drawn before the thumb so that the thumb ends up on top.
			DrawActiveBar(g);
			DrawSlider(g);
			base.DrawDynamic (g);
		}

		private VectorRectangle SliderRectangle {
			get
			{
				// The rectangle is centred on the point for Value. For example, with the default
				// size 10x20 and a point at (100,50), it gives (95,40,10,20).
				Vector p = ToPoint(Value);
				return new VectorRectangle(p.X - SliderSize.Width / 2,
				                           p.Y - SliderSize.Height / 2,
				                           SliderSize.Width,
				                           SliderSize.Height);
			}
		}

		#region Properties
    
		public Size SliderSize
		{
			get
			{
				return sliderSize;
			}
			set
			{
				// An unchanged size does not trigger a repaint.
				if (sliderSize != value)
				{
					sliderSize = value;
					InvalidateStatic();
				}
			}
		}

		public Color SliderBarColor
		{
			get
			{
				return sliderBarColor;
			}
			set
			{
				if (value != sliderBarColor)
				{
					sliderBarColor = value;
					InvalidateStatic();
				}
			}
		}

		public Color ActiveBarColor
		{
			get
			{
				return activeBarColor;
			}
			set
			{
				if (value != activeBarColor)
				{
					activeBarColor = value;
					InvalidateStatic();
				}
			}
		}

		public Color InactiveBarColor
		{
			get
			{
				return inactiveBarColor;
			}
			set
			{
				if (value != inactiveBarColor)
				{
					inactiveBarColor = value;
					InvalidateStatic();
				}
			}
		}

		public Image SliderImage
		{
			get
			{
				return sliderImage;
			}
			set
			{
				if (value != sliderImage)
				{
					sliderImage = value;
					// The image and LED colour setters call Invalidate, while the other setters
					// call InvalidateStatic.
					Invalidate();
				}
			}
		}

		public Color ImageTransparentColor
		{
			get
			{
				return imageTransparentColor;
			}
			set
			{
				if (imageTransparentColor != value )
				{
					imageTransparentColor = value;
					InvalidateStatic();
				}
			}
		}

		public Color LedColor
		{
			get
			{
				return ledColor;
			}
			set
			{
				if (value != ledColor)
				{
					ledColor = value;
					Invalidate();
				}
			}
		}
		protected override Size DefaultControlSize
		{
			get
			{
				// The default size is 200 wide by 100 high.
				return new Size(200, 100);
			}
		}
		#endregion
	}
}
