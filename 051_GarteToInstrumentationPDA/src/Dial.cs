/*
 * Dial paints a round knob on top of its circular base control. DrawStatic paints the fixed
 * background, which is either a positioned image or a stack of an outer circle, two fans of light
 * rays and an inner circle. DrawDynamic paints evenly spaced notches that turn with Value.
 * CenterPoint, WorkRectangle, ToPoint, ValueToAngle and AngleToValue are inherited from the base
 * class. Setters that change background parts call InvalidateStatic, while the notch settings call
 * Invalidate.
 */
using System.Drawing;
using System.Drawing.Imaging;
using GarteTo.InstrumentationPDA.Mathematics;

namespace GarteTo.InstrumentationPDA
{
	public class Dial : CircularControl
	{

		private Color externalCircleBorderColor = Color.Black;
		private Color externalCircleColor = Color.SlateGray;
		private int externalCircleRadius = 45;

		private Color internalCircleBorderColor = Color.Transparent;
		private Color internalCircleColor = Color.LightGray;
		private int internalCircleRadius = 25;

		private Color lightCircleColor = Color.Gainsboro;

		private Image dialImage = null;
		private Color imageTransparentColor = Color.Transparent;
		private ImagePosition imagePosition = ImagePosition.DialCenter;

		private bool showNotches = true;
		private int notchesCount = 5;
		private Color notchesColor = Color.Black;

		protected override void DrawStatic(Graphics g)
		{
			// When an image is set, it replaces all of the circle and ray drawing, and only the
			// base static drawing follows it.
			if(dialImage != null)
			{
				ImageAttributes attr = new ImageAttributes();
				// Giving SetColorKey the same low and high colour makes that one colour
				// transparent in the drawn image.
				attr.SetColorKey(ImageTransparentColor, ImageTransparentColor);
				switch (ImagePosition)
				{
					// Stretch scales the whole image to fill WorkRectangle.
					case ImagePosition.Stretch:
						g.DrawImage(dialImage, WorkRectangle,
						            0, 0, dialImage.Width, dialImage.Height,
						            GraphicsUnit.Pixel, attr);
						break;
					case ImagePosition.Normal:
						// Normal takes the source region at WorkRectangle's own coordinates at a
						// 1:1 scale, so the image is placed as if its origin were the control's
						// origin.
						g.DrawImage(dialImage, WorkRectangle, WorkRectangle.X, 
						            WorkRectangle.Y, WorkRectangle.Width, WorkRectangle.Height,
						            GraphicsUnit.Pixel, attr);
						break;
					case ImagePosition.ControlCenter:
						// This centres the image at its natural size inside WorkRectangle. For
						// example, a WorkRectangle of (0,0,200,200) and a 50x40 image give a
						// position of (75,80).
						Rectangle r = new Rectangle(
						                            Round(WorkRectangle.X + WorkRectangle.Width / 2 - dialImage.Width / 2),
						                            Round(WorkRectangle.Y + WorkRectangle.Height / 2 - dialImage.Height / 2),
						                            dialImage.Width, dialImage.Height
						                           );
						g.DrawImage(dialImage, r,
						            0, 0, dialImage.Width, dialImage.Height,
						            GraphicsUnit.Pixel, attr);
						break;
					case ImagePosition.DialCenter:
						// DialCenter centres the image on CenterPoint rather than on the middle of
						// WorkRectangle.
						r = new Rectangle(
						                  Round(CenterPoint.X - dialImage.Width / 2),
						                  Round(CenterPoint.Y - dialImage.Height / 2),
						                  dialImage.Width, dialImage.Height
						                 );
						g.DrawImage(dialImage, r,
						            0, 0, dialImage.Width, dialImage.Height,
						            GraphicsUnit.Pixel, attr);
						break;
				}
				base.DrawStatic (g);
				return;
			}

			// Choosing Transparent skips the fill or outline entirely instead of painting an
			// invisible shape.
			if(externalCircleColor != Color.Transparent) {
				g.FillEllipse(new SolidBrush(externalCircleColor),
				              new VectorRectangle(CenterPoint.X - externalCircleRadius,
				                                  CenterPoint.Y - externalCircleRadius,
				                                  2 * externalCircleRadius,
				                                  2 * externalCircleRadius).Truncate());
			}

			if(externalCircleBorderColor != Color.Transparent) {
				g.DrawEllipse(new Pen(externalCircleBorderColor),
				              new VectorRectangle(CenterPoint.X - externalCircleRadius,
				                                  CenterPoint.Y - externalCircleRadius,
				                                  2 * externalCircleRadius,
				                                  2 * externalCircleRadius).Truncate());
			}


			// Ten rays are drawn 3 degrees apart, from 120 to 147 degrees, along with a mirror set
			// 180 degrees away at 300 to 327 degrees. Each ray runs from the inner radius to the
			// outer radius. Y is subtracted from the centre because screen Y grows downward, which
			// makes angles turn counterclockwise.
			Pen pen = new Pen(lightCircleColor);
			decimal current = 120;
			decimal step = 3;
			for(int i = 0; i < 10; i ++)
			{
				// Multiplying by Math2.Degrees turns the angle from degrees into radians for
				// FromPolar.
				Vector p1 = Vector.FromPolar(InternalCircleRadius, current * Math2.Degrees);
				Vector p2 = Vector.FromPolar(ExternalCircleRadius, current * Math2.Degrees);

				p1.X += CenterPoint.X;
				p1.Y = CenterPoint.Y - p1.Y;
				p2.X += CenterPoint.X;
				p2.Y = CenterPoint.Y - p2.Y;
                   
				g.DrawLine(pen, Round(p1.X), Round(p1.Y), Round(p2.X), Round(p2.Y));

				p1 = Vector.FromPolar(InternalCircleRadius, (current + 180) * Math2.Degrees);
				p2 = Vector.FromPolar(ExternalCircleRadius, (current + 180) * Math2.Degrees);

				p1.X += CenterPoint.X;
				p1.Y = CenterPoint.Y - p1.Y;
				p2.X += CenterPoint.X;
				p2.Y = CenterPoint.Y - p2.Y;
                   
				g.DrawLine(pen, Round(p1.X), Round(p1.Y), Round(p2.X), Round(p2.Y));

				current += step;
			}

			// The inner circle is painted after the rays, so it is drawn over them.
			if(internalCircleColor != Color.Transparent) {
				g.FillEllipse(new SolidBrush(internalCircleColor),
				              new VectorRectangle(CenterPoint.X - internalCircleRadius,
				                                  CenterPoint.Y - internalCircleRadius,
				                                  2 * internalCircleRadius,
				                                  2 * internalCircleRadius).Truncate());
			}

			if(internalCircleBorderColor != Color.Transparent) {
				g.DrawEllipse(new Pen(internalCircleBorderColor),
				              new VectorRectangle(CenterPoint.X - internalCircleRadius,
				                                  CenterPoint.Y - internalCircleRadius,
				                                  2 * internalCircleRadius,
				                                  2 * internalCircleRadius).Truncate());
			}
		
			base.DrawStatic (g);
		}

		protected override void DrawDynamic(Graphics g)
		{
			if (ShowNotches)
			{
				for (int i = 0; i < NotchesCount; i++)
				{
					// Notches are spaced 360/NotchesCount degrees apart and offset by the angle of
					// Value, so the whole set turns with Value. For example, 5 notches at a value
					// angle of 10 give 10, 82, 154, 226 and 298. If NotchesCount is zero, the loop
					// never runs and the division is never reached.
					decimal angle = 360m / NotchesCount * i + ValueToAngle(Value);
					// ToPoint takes a value rather than an angle, so each angle is first converted
					// back through AngleToValue.
					Vector p1 = ToPoint(AngleToValue(angle), internalCircleRadius);
					Vector p2 = ToPoint(AngleToValue(angle), externalCircleRadius);
					g.DrawLine(new Pen(NotchesColor),
					           Round(p1.X), Round(p1.Y), Round(p2.X), Round(p2.Y));
				}
			}
			base.DrawDynamic (g);
		}

		#region Properties

		public Color ExternalCircleBorderColor
		{
			get
			{
				return externalCircleBorderColor;
			}
			set
			{
				// Assigning an equal value does not trigger a repaint. Changes to circle
				// appearance invalidate the static layer.
				if (externalCircleBorderColor != value)
				{
					externalCircleBorderColor = value;
					InvalidateStatic();
				}
			}
		}
    
		public Color ExternalCircleColor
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
    
		public Color InternalCircleBorderColor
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
    
		public Color InternalCircleColor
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

		public Color LightCircleColor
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

		public Image DialImage
		{
			get
			{
				return dialImage;
			}
			set
			{
				if (dialImage != value)
				{
					dialImage = value;
					InvalidateStatic();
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
				if (imageTransparentColor != value)
				{
					imageTransparentColor = value;
					InvalidateStatic();
				}
			}
		}

		public ImagePosition ImagePosition
		{
			get
			{
				return imagePosition;
			}
			set
			{
				if (imagePosition != value)
				{
					imagePosition = value;
					InvalidateStatic();
				}
			}
		}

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
					// The notch settings are read only in DrawDynamic, and their setters call
					// Invalidate instead of InvalidateStatic.
					Invalidate();
				}
			}
		}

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

		public Color NotchesColor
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
		protected override Size DefaultControlSize
		{
			get
			{
				// The control defaults to a 200 by 200 square.
				return new Size(200, 200);
			}
		}
		#endregion
	}
}
