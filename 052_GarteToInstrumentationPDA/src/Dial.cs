/*
 * Paints a round dial control on top of CircularControl and splits its drawing into a static face
 * and a dynamic layer of notches. When no image is set, DrawStatic paints an outer disc, two
 * opposite bands of light spokes and an inner disc; otherwise it draws DialImage at one of four
 * placements instead. It then hands over to the base class. DrawDynamic draws NotchesCount evenly
 * spaced ticks between the two radii, turned by the angle of the current Value, so the ticks
 * rotate together as the value changes. Setters for anything drawn in DrawStatic call
 * InvalidateStatic, while the notch settings, drawn in DrawDynamic, call Invalidate.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarteTo.InstrumentationPDA
{
	[System.Drawing.ToolboxBitmap(typeof (Dial))]
	public class Dial : CircularControl
	{

		private Color externalCircleBorderColor = Color.Black;

				

		private Color externalCircleColor = Color.SlateGray;

				

		/// <summary>
		/// Radius of the outer disc around CenterPoint, in drawing units. The light spokes and the
		/// notches end on this circle.
		/// </summary>
		private int externalCircleRadius = 45;

				

		private Color internalCircleBorderColor = Color.Transparent;

				

		private Color internalCircleColor = Color.LightGray;

				

		/// <summary>
		/// Radius of the inner disc, where spokes and notches start. Nothing keeps it below
		/// ExternalCircleRadius; a larger value just paints the inner disc over the outer one,
		/// because the inner disc is drawn later.
		/// </summary>
		private int internalCircleRadius = 25;

				

		private Color lightCircleColor = Color.Gainsboro;

				

		/// <summary>
		/// When not null, this image replaces the whole painted face in DrawStatic. The notches
		/// from DrawDynamic are still drawn.
		/// </summary>
		private Image dialImage = null;

				

		private ImagePosition imagePosition = ImagePosition.DialCenter;

				

		private bool showNotches = true;

				

		/// <summary>
		/// Number of notches around the dial. Zero or a negative count draws none, because the loop
		/// body, which divides by the count, never runs.
		/// </summary>
		private int notchesCount = 5;

				

		private Color notchesColor = Color.Black;


        /// <summary>
        /// Draws the unchanging part of the dial. base.DrawStatic runs last in both branches, so
        /// whatever the base class draws lands on top of the face.
        /// </summary>
        protected override void DrawStatic(System.Drawing.Graphics g)
		{
            if (dialImage != null)
            {
                    switch (ImagePosition)
                    {
                        // Stretch scales the whole image into WorkRectangle, whatever its aspect
                        // ratio.
                        case ImagePosition.Stretch:
                            g.DrawImage(dialImage, WorkRectangle, new Rectangle(0, 0, dialImage.Width, dialImage.Height), GraphicsUnit.Pixel);
                            break;
                        // Normal uses WorkRectangle as both source and destination, so the image
                        // is drawn unscaled. Only the part of the image at the same coordinates as
                        // the work area shows.
                        case ImagePosition.Normal:
                            g.DrawImage(dialImage, WorkRectangle, WorkRectangle, GraphicsUnit.Pixel);
                            break;
                        // Centers the image in WorkRectangle at its own size. Halving the image
                        // size uses integer division, so a 31-pixel-wide image is offset by 15
                        // pixels.
                        case ImagePosition.ControlCenter:
                            {
                                Rectangle s = new Rectangle(Round(WorkRectangle.X + WorkRectangle.Width / 2 - dialImage.Width / 2),
                                                            Round(WorkRectangle.Y + WorkRectangle.Height / 2 - dialImage.Height / 2),
                                                            dialImage.Width,
                                                            dialImage.Height);
                                g.DrawImage(dialImage, s, new Rectangle(0, 0, dialImage.Width, dialImage.Height), GraphicsUnit.Pixel);
                            }
                            break;
                        // Centers the image on CenterPoint at its own size, using the same integer
                        // halving of the image size.
                        case ImagePosition.DialCenter:
                            {
                                Rectangle s = new Rectangle(Round(CenterPoint.X - dialImage.Width / 2),
                                                           Round(CenterPoint.Y - dialImage.Height / 2),
                                                           dialImage.Width,
                                                           dialImage.Height);
                                g.DrawImage(dialImage, s, new Rectangle(0, 0, dialImage.Width, dialImage.Height), GraphicsUnit.Pixel);
                            }
                            break;
                    }
            }
            else
            {
                #region External circle

                // Each disc is filled and outlined only when its color is not exactly
                // Color.Transparent. The box has corner center minus radius and side twice the
                // radius, and it is truncated to whole pixels: radius 45 gives a 90 by 90 box.
                if (externalCircleColor != Color.Transparent)
                    g.FillEllipse(new SolidBrush(externalCircleColor),
                        new Mathematics.VectorRectangle(
                            CenterPoint.X - externalCircleRadius,
                            CenterPoint.Y - externalCircleRadius,
                            2 * externalCircleRadius,
                            2 * externalCircleRadius).Truncate());
                if (externalCircleBorderColor != Color.Transparent)
                    g.DrawEllipse(new Pen(externalCircleBorderColor),
                        new Mathematics.VectorRectangle(
                            CenterPoint.X - externalCircleRadius,
                            CenterPoint.Y - externalCircleRadius,
                            2 * externalCircleRadius,
                            2 * externalCircleRadius).Truncate());
                #endregion

                #region Light circle
                // Draws ten pairs of radial spokes from the inner to the outer radius. The angles
                // are 120, 123 ... 147 degrees and their opposites 300 ... 327, which gives two
                // shaded sectors facing each other across the dial.
                Pen pen = new Pen(lightCircleColor);
                decimal i = 120M;
                decimal di = 3;

                for (int j = 0; j < 10; j++)
                {
                    // Angles are turned into radians with Math2.Degrees before FromPolar. For i =
                    // 120 and radius 45, the outer point is about (-22.5, 38.97) relative to the
                    // center.
                    Mathematics.Vector p1 = Mathematics.Vector.FromPolar(InternalCircleRadius, i * Mathematics.Math2.Degrees);
                    Mathematics.Vector p2 = Mathematics.Vector.FromPolar(ExternalCircleRadius, i * Mathematics.Math2.Degrees);

                    // Screen Y grows downward, so Y is subtracted from the center to keep angles
                    // counter-clockwise. The 120-degree point therefore lands up and to the left
                    // of center.
                    p1.X += CenterPoint.X;
                    p1.Y = CenterPoint.Y - p1.Y;
                    p2.X += CenterPoint.X;
                    p2.Y = CenterPoint.Y - p2.Y;

                    g.DrawLine(pen,
                        Round(p1.X),
                        Round(p1.Y),
                        Round(p2.X),
                        Round(p2.Y)
                        );

                    // Adds 180 degrees to draw the matching spoke on the opposite side of the
                    // dial.
                    p1 = Mathematics.Vector.FromPolar(InternalCircleRadius, (i + 180M) * Mathematics.Math2.Degrees);
                    p2 = Mathematics.Vector.FromPolar(ExternalCircleRadius, (i + 180M) * Mathematics.Math2.Degrees);

                    p1.X += CenterPoint.X;
                    p1.Y = CenterPoint.Y - p1.Y;
                    p2.X += CenterPoint.X;
                    p2.Y = CenterPoint.Y - p2.Y;

                    g.DrawLine(pen,
                        Round(p1.X),
                        Round(p1.Y),
                        Round(p2.X),
                        Round(p2.Y)
                        );
                    i += di;
                }
                #endregion

                #region Internal circle

                // Painted after the spokes, so the inner disc and its border lie on top of the
                // spokes' inner ends.
                if (internalCircleColor != Color.Transparent)
                    g.FillEllipse(new SolidBrush(internalCircleColor),
                        new Mathematics.VectorRectangle(
                            CenterPoint.X - internalCircleRadius,
                            CenterPoint.Y - internalCircleRadius,
                            2 * internalCircleRadius,
                            2 * internalCircleRadius).Truncate());
                if (internalCircleBorderColor != Color.Transparent)
                    g.DrawEllipse(new Pen(internalCircleBorderColor),
                        new Mathematics.VectorRectangle(
                            CenterPoint.X - internalCircleRadius,
                            CenterPoint.Y - internalCircleRadius,
                            2 * internalCircleRadius,
                            2 * internalCircleRadius).Truncate());
                #endregion
            }
            base.DrawStatic(g);
		}


        /// <summary>
        /// Draws the moving part of the dial: one line per notch, running from the inner radius to
        /// the outer radius.
        /// </summary>
        protected override void DrawDynamic(System.Drawing.Graphics g)
		{
            if (ShowNotches)
            {
                for (int i = 0; i < NotchesCount; ++i)
                {
                    // Notches are spaced 360 / NotchesCount degrees apart, and the angle of the
                    // current Value is added to all of them. With 5 notches they sit 72 degrees
                    // apart and shift together as Value changes. The angle is turned back into a
                    // value with AngleToValue because ToPoint takes a value and a radius.
                    decimal r = 360M / NotchesCount * i + ValueToAngle(Value);
                    Mathematics.Vector p1 = ToPoint(AngleToValue(r), internalCircleRadius);
                    Mathematics.Vector p2 = ToPoint(AngleToValue(r), externalCircleRadius);

                    g.DrawLine(new Pen(NotchesColor),
                        Round(p1.X),
                        Round(p1.Y),
                        Round(p2.X),
                        Round(p2.Y)
                        );
                }
            }
            base.DrawDynamic(g);
        }


		#region Properties



		/// <summary>
		/// These DefaultValue attributes match the field initializers, so the designer writes out a
		/// property only after it has been changed.
		/// </summary>
		[DefaultValue(typeof(System.Drawing.Color), "Black")]
		[Category("Appearance")]
		[Description("Color of the external circle border.")]
		public System.Drawing.Color ExternalCircleBorderColor
		{
			get 
			{ 
				return externalCircleBorderColor;
			}
			// Each setter stores the value and repaints only when the value actually differs, so
			// assigning the same color twice triggers no redraw.
			set
			{
				if (externalCircleBorderColor != value)
				{
					externalCircleBorderColor = value;
					InvalidateStatic();
				}
			}
		}
		

		

		
		[DefaultValue(typeof(System.Drawing.Color), "SlateGray")]
		[Category("Appearance")]
		[Description("Color of the external circle")]

		public System.Drawing.Color ExternalCircleColor
		{
			get 
			{ 
				return externalCircleColor;
			}
			set
			{
				if (externalCircleColor != value)
				{
					externalCircleColor = value;
					InvalidateStatic();
				}
			}
		}
		

		

		
		[DefaultValue(45)]
		[Category("Appearance")]
		[Description("Radius of the external circle")]

		public int ExternalCircleRadius
		{
			get 
			{ 
				return externalCircleRadius;
			}
			set
			{
				if (externalCircleRadius != value)
				{
					externalCircleRadius = value;
					InvalidateStatic();
				}
			}
		}

		

		[Category("Appearance")]
		[DefaultValue(typeof(System.Drawing.Color), "Transparent")]
		[Description("Color of the internal circle border")]
		public System.Drawing.Color InternalCircleBorderColor
		{
			get 
			{ 
				return internalCircleBorderColor;
			}
			set
			{
				if (internalCircleBorderColor != value)
				{
					internalCircleBorderColor = value;
					InvalidateStatic();
				}
			}
		}
		

		

		[Category("Appearance")]
		[Description("Color of the internal circle")]
		[DefaultValue(typeof(System.Drawing.Color), "LightGray")]
		public System.Drawing.Color InternalCircleColor
		{
			get 
			{ 
				return internalCircleColor;
			}
			set
			{
				if (internalCircleColor != value)
				{
					internalCircleColor = value;
					InvalidateStatic();
				}
			}
		}
		

		

		
		[DefaultValue(25)]
		[Category("Appearance")]
		[Description("Radius of the internal circle")]

		public int InternalCircleRadius
		{
			get 
			{ 
				return internalCircleRadius;
			}
			set
			{
				if (internalCircleRadius != value)
				{
					internalCircleRadius = value;
					InvalidateStatic();
				}
			}
		}


		
		[DefaultValue(typeof(System.Drawing.Color), "Gainsboro")]
		[Category("Appearance")]
		[Description("Ligthen area color")]
		public System.Drawing.Color LightCircleColor
		{
			get 
			{ 
				return lightCircleColor;
			}
			set
			{
				if (lightCircleColor != value)
				{
					lightCircleColor = value;
					InvalidateStatic();
				}
			}
		}

		
		[Category("Appearance")]
		[DefaultValue(null)]
		[Description("Dial image")]
		public System.Drawing.Image DialImage
		{
			get { return dialImage; }
			set
			{
				// Images are compared by reference, so assigning a different Image object with the
				// same pixels still repaints.
				if (dialImage != value)
				{
				    dialImage=value;
			        InvalidateStatic();
				}
			}
		}

				
		[Description("Dial image position")]
		[DefaultValue(ImagePosition.DialCenter)]
        [Category("Appearance")]
		public ImagePosition ImagePosition
		{
			get { return imagePosition; }
			set
			{
                if (imagePosition != value)
                {
                    imagePosition = value;
                    InvalidateStatic();
                }
			}
		}


		[DefaultValue(true)]
		[Category("Appearance")]
		[Description("Indicates whether dial notches should be displayed")]
		public bool ShowNotches
		{
			get 
			{ 
				return showNotches;
			}
			set
			{
				if (showNotches != value)
				{
					showNotches = value;
					Invalidate();
				}
			}
		}

		

		
		[Description("Count of deal notches")]
		[DefaultValue(5)]
		[Category("Appearance")]
		
		public int NotchesCount
		{
			get 
			{ 
				return notchesCount;
			}
			set
			{
				if (notchesCount != value)
				{
					notchesCount = value;
					Invalidate();
				}
			}
		}


		
		[Category("Appearance")]
		[Description("Color of the notches")]
		[DefaultValue(typeof(System.Drawing.Color), "Black")]
		public System.Drawing.Color NotchesColor 
		{
			get 
			{ 
				return notchesColor;
			}
			set
			{
				if (notchesColor != value)
				{
					notchesColor = value;
					Invalidate();
				}
			}
		}

		protected override Size DefaultSize
		{
			// Size a new dial gets when no explicit size is given: 200 by 200.
			get { return new Size(200, 200); }
		}

		#endregion
					
	}
	}
