/*
 * Draws a linear slider control on top of LinearControl. The static layer holds a full-length
 * inactive track. The dynamic layer holds an active bar from the start point to the current value,
 * plus a thumb at the value. Positions along the track come from the base class's StartPoint,
 * EndPoint and ToPoint(Value), and the Direction-aware Vector constructor lets the same code serve
 * both orientations. Bars are centered across the track on CenterLine with thickness BarWidth, and
 * they are normalized and rounded before GDI+ fills them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarteTo.InstrumentationPDA
{
    [System.Drawing.ToolboxBitmap(typeof (Slider))]
	public class Slider : LinearControl
	{
		/// <summary>
		/// Thumb size in pixels. SliderRectangle centers the thumb on the value point.
		/// </summary>
		private Size sliderSize = new Size(10, 20);



        private Color sliderBarColor = Color.Gray;



        private Color activeBarColor = Color.Red;



        private Color inactiveBarColor = Color.DarkBlue;

       

        /// <summary>
        /// When set, this image is drawn at its own size in place of the two painted thumb
        /// rectangles.
        /// </summary>
        private Image sliderImage;



        private Color ledColor = Color.LightGreen;


		/// <summary>
		/// Only the full track is static; anything that depends on Value is drawn in DrawDynamic.
		/// </summary>
		protected override void DrawStatic(Graphics g)
		{
			DrawInactiveBar(g);
			base.DrawStatic (g);
		}

        protected virtual void DrawActiveBar(Graphics g)
        {
            // The primary coordinate runs along Direction from StartPoint. The secondary
            // coordinate puts the bar's near edge half a BarWidth before CenterLine. For an X
            // slider with start 20, value point 80, CenterLine 50 and BarWidth 6, the rectangle is
            // x 20, y 47, width 60, height 6.
            Mathematics.Vector start = new Mathematics.Vector(Direction, StartPoint[Direction], (decimal)(CenterLine - BarWidth / 2));
            Mathematics.Vector size = new Mathematics.Vector(Direction, ToPoint(Value)[Direction] - StartPoint[Direction], (decimal)BarWidth);
            Mathematics.VectorRectangle rect = new Mathematics.VectorRectangle(start, size);
            // The length is negative when the value point lies before StartPoint along the axis.
            // PositiveRectangle flips such a rectangle before Round turns it into pixels.
            g.FillRectangle(new SolidBrush(ActiveBarColor), rect.PositiveRectangle().Round());
        }

        protected virtual void DrawInactiveBar(Graphics g)
        {
            Mathematics.Vector start = new Mathematics.Vector(Direction, StartPoint[Direction], (decimal)(CenterLine - BarWidth / 2));
            // Uses the same geometry as the active bar but runs to EndPoint, so both bars start at
            // the same place and share the same thickness.
            Mathematics.Vector size = new Mathematics.Vector(Direction, EndPoint[Direction] - StartPoint[Direction], (decimal)BarWidth);
            Mathematics.VectorRectangle rect = new Mathematics.VectorRectangle(start, size);
            g.FillRectangle(new SolidBrush(InactiveBarColor), rect.PositiveRectangle().Round());
        }

        protected virtual void DrawSlider(Graphics g)
        {
            if (SliderImage != null)
            {
                // Centers the image on the thumb rectangle at its natural size; the cast to int
                // truncates the fraction.
                g.DrawImage(SliderImage,
                    (int)(SliderRectangle.X + SliderRectangle.Width / 2 - SliderImage.Size.Width / 2),
                    (int)(SliderRectangle.Y + SliderRectangle.Height / 2 - SliderImage.Size.Height / 2));
            }
            else
            {
                Rectangle r = new Rectangle((int)SliderRectangle.X, (int)SliderRectangle.Y, (int)SliderRectangle.Width, (int)SliderRectangle.Height);

                g.FillRectangle(new SolidBrush(SliderBarColor), r);
                // Shrinks the rectangle by 3 pixels on every side for the LED. A 10 by 20 thumb
                // gets a 4 by 14 LED inside a frame in SliderBarColor.
                r.Inflate(-3, -3);
                g.FillRectangle(new SolidBrush(LedColor), r);
            }
        }

		protected override void DrawDynamic(Graphics g)
		{
			// The active bar is drawn before the thumb, so the thumb is painted over the bar's end
			// at the value point.
			DrawActiveBar(g);
			DrawSlider (g);
			base.DrawDynamic (g);
		}


		#region Private properties

        Mathematics.VectorRectangle SliderRectangle 
        {
            get 
            {
                // SliderSize is halved with integer division. A 10 by 20 thumb at value point (80,
                // 50) gives (75, 40, 10, 20), and an odd width of 11 is still offset by only 5.
                Mathematics.Vector v = ToPoint(Value);
                return new Mathematics.VectorRectangle(v.X - SliderSize.Width / 2,
                                                       v.Y - SliderSize.Height / 2,
                                                       SliderSize.Width,
                                                       SliderSize.Height
                                                      );
            }
        }
		#endregion


        #region Properties

        [Description("Size of the slider")]
        [Category("Appearance")]
        public Size SliderSize
        {
            get
            {
                return sliderSize;
            }
            // Setters repaint only when the value changes. SliderImage and LedColor call
            // Invalidate; the others call InvalidateStatic.
            set
            {
                if (sliderSize != value)
                {
                    sliderSize = value;
                    InvalidateStatic();
                }
            }
        }


        [Description("Color of the slider")]
        [Category("Appearance")]
        [DefaultValue(typeof(System.Drawing.Color), "Gray")]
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

        [DefaultValue(typeof(System.Drawing.Color), "Red")]
        [Category("Appearance")]
        [Description("Color of the active part of bar")]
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

        [DefaultValue(typeof(System.Drawing.Color), "DarkBlue")]
        [Category("Appearance")]
        [Description("Color of the inactive part of bar")]
        public Color InactiveBarColor 
        {
            get { return inactiveBarColor; }
            set 
            {
                if (value != inactiveBarColor)
                {
                    inactiveBarColor = value;
                    InvalidateStatic();
                }
            }
        }


        [Category("Appearance")]
        [Description("Image for slider")]
        [DefaultValue(null)]
        public Image SliderImage
        {
            get { return sliderImage; }
            set
            {
                if (value != sliderImage)
                {
                    sliderImage = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(typeof(System.Drawing.Color), "LightGreen")]
        [Category("Appearance")]
        [Description("Color of the led")]
        public Color LedColor
        {
            get { return ledColor; }
            set
            {
                if (value != ledColor)
                {
                    ledColor = value;                   
                    Invalidate();
                }
            }
        }
        
        protected override Size DefaultSize
        {
            // Size a new slider gets when no explicit size is given: 200 by 100.
            get { return new Size(200, 100); }
        }

        #endregion





    }
}
