using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.InstrumentationPDA.Mathematics;

namespace GarteTo.InstrumentationPDA
{
	/// <summary>
	/// The instrument dial
	/// </summary>
	public abstract class CircularControlBase : ValuePresenter
	{
		#region public int TotalAngle { get; set; }

		private int totalAngle = 270;

		/// <summary>
		/// Full control angle
		/// </summary>
		[DescriptionAttribute("Full control angle"),
		DefaultValue(270),
		CategoryAttribute("Appearance")]
		public int TotalAngle
		{
			get
			{
				return totalAngle;
			}
			set
			{
				// Zero becomes 1 so the later divisions by the total angle never divide by zero;
				// any non-zero multiple of 360 is kept as a full 360-degree circle instead of
				// collapsing to 0.
				if(value == 0)
					value = 1;
				else
					if(value % 360 == 0)
						value = 360;
					else
						value = ((value % 360) + 360) % 360;

				if(totalAngle != value)
				{
					totalAngle = value;
					InvalidateStatic();
				}
			}
		}

		#endregion

		#region public int StartAngle { get; set; }

		private int startAngle = 315;

		/// <summary>
		/// Start control angle
		/// </summary>
		[DescriptionAttribute("Start control angle"),
		DefaultValue(315),
		CategoryAttribute("Appearance")]
		public int StartAngle
		{
			get
			{
				return startAngle;
			}
			set
			{
				// Folding into 0..359 also takes negative input: -45 becomes 315.
				value = ((value % 360) + 360) % 360;

				if(startAngle != value)
				{
					startAngle = value;
					InvalidateStatic();
				}
			}
		}

		#endregion

		#region public int EndAngle { get; set; }

		/// <summary>
		/// End control angle
		/// </summary>
		[DescriptionAttribute("End control angle"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		CategoryAttribute("Appearance")]
		public int EndAngle
		{
			get
			{
				// Wraps past 360, so the defaults 315 + 270 give 225.
				return (startAngle + totalAngle) % 360;
			}
			set
			{
				// The total angle is rebuilt from the end angle; an end below the start means the
				// arc crosses 0, so 360 is added: start 315, end 225 gives 270.
				if(startAngle + totalAngle != value)
					if(value < startAngle)
						TotalAngle = value - startAngle + 360;
					else
						TotalAngle = value - startAngle;
			}
		}

		#endregion

		#region public bool ReverseScale { get; set; }

		private bool reverseScale = true;

		/// <summary>
		/// Scale reverse mode
		/// </summary>
		[DescriptionAttribute("Scale reverse mode"),
		DefaultValue(true),
		CategoryAttribute("Appearance")]
		public bool ReverseScale
		{
			get
			{
				return reverseScale;
			}
			set
			{
				if(value != reverseScale)
				{
					reverseScale = value;
					InvalidateStatic();
				}
			}
		}

		#endregion

		private Size center;

		/// <summary>
		/// Displacement between control center and dial center
		/// </summary>
		[DescriptionAttribute("Displacement between control center and dial center"),
		CategoryAttribute("Appearance")]
		public Size Center
		{
			get
			{
				return center;
			}
			set
			{
				if(center != value)
				{
					center = value;
					InvalidateStatic();
				}
			}
		}

		protected Vector CenterPoint
		{
			get
			{
				// The dial centre is the control centre moved by the Center offset; integer
				// halving drops the odd pixel.
				return new Vector(Width / 2, Height / 2) + new Vector(center);
			}
		}

		#region public int CurrentAngle { get; set; }

		/// <summary>
		/// Current angle of the arrow
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		CategoryAttribute("Behavior")]
		public int CurrentAngle
		{
			get
			{
				if(reverseScale)
					return StartAngle + Round((1 - ValueToPercent(Value)) * totalAngle);

				return StartAngle + Round(ValueToPercent(Value) * totalAngle);
			}
			set
			{
				if(reverseScale)
					Value = Maximum + Minimum - AngleToValue(value);
				else
					Value = AngleToValue(value);
			}
		}

		#endregion

		protected decimal AngleToValue(decimal angle)
		{
			// Angles in the gap of the dial before its lower half are treated as one more turn on,
			// so a point just past 0 degrees still maps into an arc that starts near 360.
			if(angle < StartAngle - (360 - TotalAngle)/2)
				angle += 360;

			return Minimum + (Maximum - Minimum) * ((angle - StartAngle)/(decimal)TotalAngle);
		}

		/// <summary>
		/// Converts a percents in angle
		/// </summary>
		protected decimal PercentToAngle(decimal value)
		{
			return StartAngle + value*TotalAngle;
		}

		protected decimal ValueToAngle(decimal value)
		{
			return PercentToAngle(ValueToPercent(value));
		}

		protected override Vector ToPoint(decimal value)
		{
			return ToPoint(value, 10);
		}

		/// <summary>
		/// Converts a values to coordinates on the specified radius
		/// </summary>
		protected Vector ToPoint(decimal value, decimal radius)
		{
			decimal angle;

			// In the conversion is given as a percentage 
			if(reverseScale)
				angle = StartAngle + TotalAngle*(1 - ValueToPercent(value));
			else
				angle = StartAngle + TotalAngle*ValueToPercent(value);

			// Convert to polar coordinates
			Vector toReturn = Vector.FromPolar(radius, angle * Math2.Degrees);

			// Displacement relative to the center
			toReturn.X += CenterPoint.X;
			// Invert the Y coordinate
			toReturn.Y = CenterPoint.Y - toReturn.Y;

			return toReturn;
		}

		protected override decimal ToValue(Vector v)
		{
			// Translate the coordinate system to the center of calibration
			decimal x = v.X - CenterPoint.X;
			decimal y = v.Y - CenterPoint.Y;

			decimal angle, angleTemp;

			if(x == 0)
				angle = y < 0 ? 90 : -90;
			else
			{
				// Y is negated because screen Y points down; Atan only covers -90..90, so
				// left-half points are moved by 180 below.
				angleTemp = (decimal)(Math.Atan(-(double)(y/x))*180/Math.PI);

				if(x > 0)
					angle = angleTemp;
				else
					angle = y > 0 ? angleTemp - 180 : angleTemp + 180;
			}

			// Brings the touch angle into 0..359 and measures it from the start angle, then folds
			// it into 0..359 again.
			angle = (angle + 360) % 360 - startAngle;
			angle = (angle + 360) % 360;

			decimal percent = angle / (decimal)totalAngle;
			
			if(reverseScale)
				percent = 1 - percent;

			#region Выход за границы
			// A touch outside the arc, or right on one of its ends, is snapped to Minimum or
			// Maximum according to the side of the line through the centre and the mid-scale point
			// on which it lies.
			if(percent <= 0 || percent >= 1)
			{
				Vector middlePoint = ToPoint((Maximum + Minimum)/2);
				
				Vector point;

                decimal k;

				bool midPointMinLow, currPointMinLow;

				if(middlePoint.X != CenterPoint.X) // Ищем проекцию точки v на луч [центр, середина]
				{
					// Slope of the line from the centre through the mid-scale point, used to
					// compare which side of it the touch and the Minimum point fall on.
					k = (middlePoint.Y - CenterPoint.Y)/(middlePoint.X - CenterPoint.X);

					point = v;
					point.Y = (v.X - CenterPoint.X)*k + CenterPoint.Y;

					midPointMinLow = point.Y < v.Y;

					point = ToPoint(Minimum);

					currPointMinLow = (point.X - CenterPoint.X)*k + CenterPoint.Y < point.Y;
				}
				else
				{
					// A vertical mid line has no slope, so the side is decided from the X of the
					// touch and of the Minimum point instead.
					midPointMinLow = v.X < CenterPoint.X;
					currPointMinLow = ToPoint(Minimum).X < CenterPoint.X;
				}

				// Same side as the Minimum point gives Minimum, otherwise Maximum.
				if((midPointMinLow && currPointMinLow) || (!midPointMinLow && !currPointMinLow)) // Подходит минимальное значение
					return Minimum;
				else // Подходит максимальное значение
					return Maximum;
			}
			else
				return PercentToValue(percent);
			#endregion
		}
	}
}
