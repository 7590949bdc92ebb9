namespace GarteTo.InstrumentationPDA
{
	using System;
	using System.Drawing;

	public class Toggle : SwitchBase
	{
		//---------------------------------------------------------------------
		// Private fields
		//---------------------------------------------------------------------

		private Size ledSize = new Size(20, 10);
		private Color activeLedColor = Color.LightGreen;
		private Color inactiveLedColor = Color.Green;
		private FaceStyle faceStyle = FaceStyle.RaisedNotch;
		private Color faceColor = Color.DarkGray;
		private Color notchLightColor = SystemColors.ControlLightLight;
		private Color notchDarkColor = Color.Gray;

		//---------------------------------------------------------------------
		// Public methods
		//---------------------------------------------------------------------

		public Toggle()
		{
			BackColor = Color.DimGray;
		}

		/// <summary>
		/// Осуществляет перерисовку статической части элемента управления.
		/// </summary>
		/// <param name="g">
		/// Объект, который будет использован для вывода.
		/// </param>
		protected override void DrawStatic(Graphics g)
		{
			base.DrawStatic(g);
			g.FillRectangle(new SolidBrush(this.BackColor), WorkRectangle);
		}

		/// <summary>
		/// Осуществляет перерисовку динамической части элемента управления.
		/// </summary>
		/// <param name="g">
		/// Объект, который будет использован для вывода.
		/// </param>
		protected override void DrawDynamic(Graphics g)
		{
			base.DrawDynamic(g);

			// Reverse flips which half of the switch shows the handle, so the lit state and the
			// handle position can be drawn independently.
			bool effectiveChecked = (Checked && !Reverse) || (!Checked && Reverse);

			Rectangle r = WorkRectangle;
			Mathematics.Vector ltCorner = new Mathematics.Vector(Direction, r.X, r.Y);
			Mathematics.Vector rbCorner = new Mathematics.Vector(Direction, r.Width, r.Height);

			Mathematics.Vector v1Corner, sizeV1;

			Pen llPen = new Pen(NotchLightColor);
			Pen dlPen = new Pen(NotchDarkColor);

			// The handle covers half the work area: the upper half when effectively on, the lower
			// half otherwise.
			sizeV1 = new Mathematics.Vector(Direction, rbCorner.Width, rbCorner.Height / 2);
			if (effectiveChecked)
				v1Corner = new Mathematics.Vector(Direction, ltCorner.X, ltCorner.Y);
			else
				v1Corner = new Mathematics.Vector(Direction,
					ltCorner.X, ltCorner.Y + rbCorner.Height / 2);

			g.FillRectangle(new SolidBrush(this.FaceColor),
				Round(v1Corner.X), Round(v1Corner.Y),
				Round(sizeV1.Width), Round(sizeV1.Height));

			// Two light lines on the top and left edges and two dark lines on the bottom and right
			// edges, one pixel inset, give the handle a raised bevel.
			g.DrawLine(llPen,
				(int)v1Corner.X, (int)v1Corner.Y,
				(int)(v1Corner.X + sizeV1.Width), (int)v1Corner.Y);
			g.DrawLine(llPen,
				(int)v1Corner.X, (int)v1Corner.Y,
				(int)v1Corner.X, (int)(v1Corner.Y + sizeV1.Height));

			g.DrawLine(llPen,
				(int)(v1Corner.X + 1), (int)(v1Corner.Y + 1),
				(int)(v1Corner.X + sizeV1.Width - 1), (int)(v1Corner.Y + 1));
			g.DrawLine(llPen,
				(int)(v1Corner.X + 1), (int)(v1Corner.Y + 1),
				(int)(v1Corner.X + 1), (int)(v1Corner.Y + sizeV1.Height - 1));

			g.DrawLine(dlPen,
				(int)(v1Corner.X + sizeV1.Width), (int)(v1Corner.Y + sizeV1.Height),
				(int)(v1Corner.X + sizeV1.Width), (int)(v1Corner.Y));
			g.DrawLine(dlPen,
				(int)(v1Corner.X + sizeV1.Width), (int)(v1Corner.Y + sizeV1.Height),
				(int)(v1Corner.X), (int)(v1Corner.Y + sizeV1.Height));

			g.DrawLine(dlPen,
				(int)(v1Corner.X + sizeV1.Width - 1), (int)(v1Corner.Y + sizeV1.Height - 1),
				(int)(v1Corner.X + sizeV1.Width - 1), (int)(v1Corner.Y + 1));
			g.DrawLine(dlPen,
				(int)(v1Corner.X + sizeV1.Width - 1), (int)(v1Corner.Y + sizeV1.Height - 1),
				(int)(v1Corner.X + 1), (int)(v1Corner.Y + sizeV1.Height - 1));

			// For a raised notch the pens are swapped so that the ridges below shade the opposite
			// way from the bevel.
			if (faceStyle == FaceStyle.RaisedNotch)
			{
				dlPen = new Pen(NotchLightColor);
				llPen = new Pen(NotchDarkColor);
			}

			Brush ledBrush;
			decimal delt;

			// The LED sits 3 pixels inside the end of the half chosen by Checked and Reverse,
			// centred across the width.
			if (Checked)
			{
				if (Reverse)
					v1Corner = new Mathematics.Vector((Direction),
						ltCorner.X+(rbCorner.Width/2-LedSize.Width / 2),
						ltCorner.Y+rbCorner.Y-3-LedSize.Height);
				else
					v1Corner = new Mathematics.Vector((Direction),
						ltCorner.X+(rbCorner.Width/2-LedSize.Width / 2), ltCorner.Y+3);

				ledBrush = new SolidBrush(activeLedColor);
			}
			else
			{
				if (Reverse)
					v1Corner = new Mathematics.Vector((Direction),
						ltCorner.X+(rbCorner.Width/2-LedSize.Width / 2),
						ltCorner.Y+rbCorner.Height/2-3-LedSize.Height);
				else
					v1Corner = new Mathematics.Vector((Direction),
						ltCorner.X+(rbCorner.Width/2-LedSize.Width / 2),
						ltCorner.Y+rbCorner.Height/ 2+3);

				ledBrush = new SolidBrush(inactiveLedColor);
			}
			// Width and height go through a Vector together with Direction, so the LED follows the
			// same orientation as the handle.
			sizeV1 = new Mathematics.Vector(Direction, LedSize.Width, LedSize.Height);

			g.FillRectangle(ledBrush,
				Round(v1Corner.X), Round(v1Corner.Y),
				Round(sizeV1.X), Round(sizeV1.Y));

			decimal endY, startY;

			// Ridges are drawn 3 pixels apart between startY and endY, each as a dark line over a
			// light line. The range leaves space for the LED, and the whole range is moved down
			// half the height when the handle sits in the lower half.
			if (FaceStyle != FaceStyle.Flat)
			{
				if (Reverse)
				{
					endY = (rbCorner.Height/2)-5-LedSize.Height;
					startY = ltCorner.Y + 5;
				}
				else
				{
					endY = (rbCorner.Height /2) - 2;
					startY = ltCorner.Y+8+LedSize.Height;
				}

				if (!effectiveChecked)
				{
					endY = endY + rbCorner.Height/2;
					startY = startY+rbCorner.Height/2;
				}

				for (delt = startY; delt <= endY; delt += 3)
				{
					v1Corner = new Mathematics.Vector((Direction),
						ltCorner.X + 3, delt);
					sizeV1 = new Mathematics.Vector((Direction),
						ltCorner.X + rbCorner.Width - 4, delt);
					g.DrawLine(dlPen,
						(int)v1Corner.X, (int)v1Corner.Y, (int)sizeV1.X, (int)sizeV1.Y);

					v1Corner = new Mathematics.Vector((Direction),
						ltCorner.X + 3, delt + 1);
					sizeV1 = new Mathematics.Vector((Direction),
						ltCorner.X + rbCorner.Width - 4, delt + 1);
					g.DrawLine(llPen,
						(int)v1Corner.X, (int)v1Corner.Y, (int)sizeV1.X, (int)sizeV1.Y);
				}
			}
		}

		/// <summary>
		/// Получает или устанавливает размер светодиода.
		/// </summary>
		public Size LedSize
		{
			get { return ledSize; }
			set
			{
				if (ledSize != value)
				{
					ledSize = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Получает или устанавливает цвет зажженного светодиода тумблера.
		/// </summary>
		public Color ActiveLedColor
		{
			get { return activeLedColor; }
			set
			{
				if (activeLedColor != value)
				{
					activeLedColor = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Получает или устанавливает цвет погашенного светодиода тумблера.
		/// </summary>
		public Color InactiveLedColor
		{
			get { return inactiveLedColor; }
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
		/// Получает или устанавливает стиль оформления рукоятки,
		/// которым будет изображаться тумблер.
		/// </summary>
		public FaceStyle FaceStyle
		{
			get { return faceStyle; }
			set
			{
				if (faceStyle != value)
				{
					faceStyle = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Получает или устанавливает цвет рукоятки.
		/// </summary>
		public Color FaceColor
		{
			get { return faceColor; }
			set
			{
				if (faceColor != value)
				{
					faceColor = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Получает или устанавливает оттенок отражения от верхней грани рукоятки.
		/// </summary>
		public Color NotchLightColor
		{
			get { return notchLightColor; }
			set
			{
				if (notchLightColor != value)
				{
					notchLightColor = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Получает или устанавливает оттенок отражения от нижней грани рукоятки.
		/// </summary>
		public Color NotchDarkColor
		{
			get { return notchDarkColor; }
			set
			{
				if (notchDarkColor != value)
				{
					notchDarkColor = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Получает размер элемента управления по умолчанию.
		/// </summary>
		protected override Size DefaultControlSize
		{
			// Tall and narrow by default; a vertical switch with its two halves stacked.
			get { return new Size(40,100); }
		}
	}
}
namespace GarteTo.InstrumentationPDA
{
	using System;
	using System.Drawing;

	/// <summary>
	/// Represents the class that implements the generic functionality of circular
	/// control elements.
	/// </summary>
	public abstract class CircularControlBase : ValuePresenter
	{
		private int totalAngle = 270;
		/// <summary>
		/// Gets or sets the total rotation angle of the pointer.
		/// </summary>
		public int TotalAngle
		{
			get { return totalAngle; }
			set
			{
				// Zero becomes 1 so the sweep is never empty and later divisions by TotalAngle
				// never divide by zero; any nonzero multiple of 360 becomes a full circle of 360,
				// and other values wrap into 1..359, so -90 becomes 270.
				if (value == 0)
					value = 1;
				else if (value % 360 == 0)
					value = 360;
				else
					value = (value % 360 + 360) % 360;
				if (totalAngle != value)
				{
					totalAngle = value;
					InvalidateStatic();
				}
			}
		}

		private int startAngle = 315;
		/// <summary>
		/// Gets or sets the initial angle of the pointer.
		/// </summary>
		public int StartAngle
		{
			get { return startAngle; }
			set
			{
				// Wraps any int into 0..359, so -45 becomes 315 and 405 becomes 45; the modulo is
				// applied twice because C# % keeps the sign of a negative dividend.
				value = (value % 360 + 360) % 360;
				if (startAngle != value)
				{
					startAngle = value;
					InvalidateStatic();
				}

			}
		}

		/// <summary>
		/// Gets or sets the end angle of the pointer.
		/// </summary>
		public int EndAngle
		{
			// Wrapped into 0..359, so the default start of 315 with a sweep of 270 gives an end of
			// 225.
			get { return (startAngle + totalAngle) % 360; }
			set
			{
				// The sweep is always measured forward from StartAngle, so an end below the start
				// adds a full turn: start 315 and end 225 give 225 - 315 + 360 = 270.
				if (startAngle + totalAngle != value)
				{
					if (value < startAngle)
					{
						TotalAngle = value - startAngle + 360;
					}
					else
					{
						TotalAngle = value - startAngle;
					}
				}
			}
		}

		private bool reverseScale = true;
		/// <summary>
		/// Gets or sets a value whether the scale is reversed.
		/// </summary>
		public bool ReverseScale
		{
			get { return reverseScale; }
			set
			{
				if (value != reverseScale)
				{
					reverseScale = value;
					InvalidateStatic();
				}
			}
		}

		private Size center = new Size(0, 0);
		/// <summary>
		/// Gets or sets the displacement coordinates of the pointer center
		/// relative to the exact control center.
		/// </summary>
		public Size Center
		{
			get { return center; }
			set
			{
				if (center != value)
				{
					center = value;
					InvalidateStatic();
				}

			}
		}

		/// <summary>
		/// Represents the coordinates of the pointer center in the control coordinates.
		/// </summary>
		protected Mathematics.Vector CenterPoint
		{
			get
			{
				return new Mathematics.Vector(Width / 2, Height / 2) + new Mathematics.Vector(Center);
			}
		}

		public int CurrentAngle
		{
			// The result is not wrapped and can go past 359; with start 315, sweep 270 and a value
			// at 50% it is 315 + 135 = 450.
			get { return StartAngle + Round((reverseScale ? 1 - ValueToPercent(Value) : ValueToPercent(Value)) * TotalAngle); }
			set { Value = reverseScale ? Maximum + Minimum - AngleToValue(value) : AngleToValue(value); }
		}

		protected decimal AngleToValue(decimal angle)
		{
			// Angles more than half the unused gap behind StartAngle are moved forward a full turn
			// so that they fall inside the sweep. With start 315 and sweep 270 the gap is 90, so
			// anything below 270 gets 360 added and 0 becomes 360, i.e. 45 degrees into the sweep.
			if (angle < StartAngle - (360-TotalAngle)/2) angle += 360;

			return Minimum +
				(Maximum - Minimum) * ((angle - StartAngle) / TotalAngle);
		}

		protected decimal PercentToAngle(decimal value)
		{
			return StartAngle + value * TotalAngle;
		}

		/// <summary>
		/// Определяет угол указателя, соответствующий значению.
		/// </summary>
		/// <param name="value">
		/// Значение.
		/// </param>
		/// <returns>
		/// Угол указателя.
		/// </returns>
		protected decimal ValueToAngle(decimal value)
		{
			return PercentToAngle(ValueToPercent(value));
		}

		/// <summary>
		/// Задает проекцию острия указателя на плоскость элемента управления, который
		/// соответствует переданному значению.
		/// </summary>
		/// <param name="value">
		/// Значение, для которого будет построена проекция.
		/// </param>
		/// <returns>
		/// Проекция острия указателя.
		/// </returns>
		protected override Mathematics.Vector ToPoint(decimal value)
		{
			// Short fixed radius: only the direction of the point is used here, as the
			// out-of-range test in ToValue shows.
			return ToPoint(value, 10.0M);
		}

		/// <summary>
		/// Задает проекцию острия указателя на плоскость элемента управления, который
		/// соответствует переданному значению.
		/// </summary>
		/// <param name="value">
		/// Значение, для которого будет построена проекция.
		/// </param>
		/// <param name="radius">
		/// Радиус построения проекции.
		/// </param>
		/// <returns>
		/// Проекция острия указателя.
		/// </returns>
		protected Mathematics.Vector ToPoint(decimal value, decimal radius)
		{
			decimal someValue;

			// With a reversed scale the minimum sits at StartAngle + TotalAngle and the maximum at
			// StartAngle, so the same value turns the other way.
			if (reverseScale)
				someValue = StartAngle + TotalAngle * (1 - ValueToPercent(value));
			else
				someValue = StartAngle + TotalAngle * ValueToPercent(value);

			// Degrees are turned into radians for FromPolar; the angle counts counter-clockwise
			// from the positive X axis, as on paper.
			Mathematics.Vector v2 = Mathematics.Vector.FromPolar(
				radius, someValue * (decimal)(Math.PI / 180.0));

			v2.X += CenterPoint.X;
			// Screen Y grows downward, so the polar Y is subtracted from the centre instead of
			// added.
			v2.Y = CenterPoint.Y - v2.Y;

			return v2;
		}

		/// <summary>
		/// Turns a point in control coordinates, such as a click, into a value: it finds the angle
		/// around CenterPoint, measures it forward from StartAngle and scales it by TotalAngle.
		/// </summary>
		protected override decimal ToValue(Mathematics.Vector v)
		{
			decimal deltX = v.X - CenterPoint.X;
			decimal deltY = v.Y - CenterPoint.Y;
			decimal angle;
			decimal angleRadians;

			// A point straight above or below the centre: screen Y grows downward, so negative
			// deltY means above, which is 90 degrees.
			if (deltX == 0)
			{
				angle = deltY < 0 ? 90 : -90;
			}
			else
			{
				// The Y difference is negated to match the upward-positive angles ToPoint uses;
				// Atan only returns -90..90, so points to the left of the centre are moved half a
				// turn below.
				angleRadians = (decimal)(
					Math.Atan((double)(-deltY/deltX)) * 180.0 / Math.PI);
				if (deltX > 0)
				{
					angle = angleRadians;
				}
				else
				{
					angle = deltY > 0 ? angleRadians - 180 : angleRadians + 180;
				}
			}

			// Angle measured forward from StartAngle in 0..359; with start 315, a point at 0
			// degrees gives 45, so 45/270 is about 0.17 of the scale.
			decimal v3 = ((angle + 360) % 360 - startAngle + 360) % 360;
			decimal perc = v3 / totalAngle;

			if (reverseScale)
				perc = 1 - perc;

			// Points in the unused gap, or exactly at either end, are snapped to Minimum or
			// Maximum, whichever end of the scale lies on the same side as the point.
			if (perc<=0 || perc>=1)
			{
				// The direction of the scale midpoint, through the centre, serves as the dividing
				// line between the Minimum side and the Maximum side.
				Mathematics.Vector min = ToPoint((Maximum + Minimum) / 2);

				bool bigCatet, localCond;

				if (min.X != CenterPoint.X)
				{
					decimal otn = (min.Y - CenterPoint.Y) / (min.X - CenterPoint.X);

					// Tells which side of that line the point lies on; the same test is then run
					// on the Minimum end.
					bigCatet = (v.X - CenterPoint.X) * otn + CenterPoint.Y < v.Y;
					v = ToPoint(Minimum);
					localCond = (v.X - CenterPoint.X) * otn + CenterPoint.Y < v.Y;
				}
				else
				{
					// The midpoint lies straight above or below the centre, so the slope would
					// divide by zero and the sides are told apart by X instead.
					bigCatet = v.X < CenterPoint.X;
					localCond = ToPoint(Minimum).X < CenterPoint.X;
				}

				// True when the point and the Minimum end lie on the same side of the dividing
				// line.
				bool cond = bigCatet && localCond || !bigCatet && !localCond;

				return cond ? Minimum : Maximum;
			}
			else
				return PercentToValue(perc);
		}
	}
}
namespace GarteTo.InstrumentationPDA
{
	using System;
	using System.Drawing;
	using GarteTo.InstrumentationPDA.Mathematics;

	/// <summary>
	/// Представляет абстрактный класс, реализующий общую функциональность круговых
	/// элементов управления.
	/// </summary>
	public abstract class CircularControl : CircularControlBase
	{
		//---------------------------------------------------------------------
		// Private fields
		//---------------------------------------------------------------------

		private string[] labels = new string[0];
		private Color pointerColor = Color.Red;
		private PointerType pointerType = PointerType.Triangle;
		private decimal pointerSize = 7M;
		private int internalPointerRadius = 25;
		private int externalPointerRadius = 45;
		private int ticksCount = 10;
		private int ticksSubDivisionsCount = 5;
		private int ticksLenght = 8;
		private bool ticksVisible = true;
		private bool labelVisible = true;
		private int labelsCount = 5;
		private int labelsRadius = 72;
		private ColorSection[] sectionsColors = {
			new ColorSection(Color.Black, 60.0M),
			new ColorSection(Color.SaddleBrown, 80.0M),
			new ColorSection(Color.Red, 100.0M)
		};
		private int radiusTicks = 50;

		//---------------------------------------------------------------------
		// Protected methods
		//---------------------------------------------------------------------

		/// <summary>
		/// Осуществляет рисовку шкалы измеряемого значения на поверхности элемента
		/// управления.
		/// </summary>
		/// <param name="g">
		/// Поверхность, на которой будет отображаться шкала измеряемого значения.
		/// </param>
		protected void DrawScale(Graphics g)
		{
			// рисуем риски
			if (ticksVisible)
			{
				for (int i = 0; i <= ticksCount; i++)
				{
					// Main ticks run from 0 to 1 inclusive, so ticksCount 10 draws 11 ticks;
					// TicksCount refuses values that are zero or below, which keeps this division
					// safe.
					decimal perc = (decimal)i / (decimal)ticksCount;
					decimal value = PercentToValue(perc);

					Vector v1, v2;

					// рисуем основную риску
					v1 = ToPoint(value, TicksRadius);
					v2 = ToPoint(value, TicksRadius + ticksLenght);
					using (Pen tickPen = new Pen(GetColor(perc*100)))
					g.DrawLine(tickPen,
						Round(v1.X), Round(v1.Y), Round(v2.X), Round(v2.Y));

					// рисуем дополнительные риски
					if (i != ticksCount)
					{
						// Minor ticks are drawn only between main ticks, and at half length. With
						// 5 subdivisions and 10 ticks they sit every 0.02 of the scale.
						for (int j = 1; j < ticksSubDivisionsCount; j++)
						{
							decimal percomm = perc +
								((decimal)j / (decimal)ticksSubDivisionsCount) / ticksCount;
							decimal valuecomm = PercentToValue(percomm);

							v1 = ToPoint(valuecomm, TicksRadius);
							v2 = ToPoint(valuecomm, TicksRadius + ticksLenght / 2);
							using (Pen subTickPen = new Pen(GetColor(percomm * 100)))
							g.DrawLine(subTickPen,
								Round(v1.X), Round(v1.Y), Round(v2.X), Round(v2.Y));
						}
					}
				}
			}

			// рисуем подписи
			if (labelVisible)
			{
				// Custom labels replace the numbers only when at least one entry is neither empty
				// nor null. They are then spread evenly, one per entry, from the start to the end
				// of the scale.
				bool needُrawCustomLabels = false;

				if (labels != null)
				{
					for (int i = 0; i < labels.Length; i++)
					{
						if (labels[i] != string.Empty && labels[i] != null)
						{
							needُrawCustomLabels = true;
							break;
						}
					}
				}

				int callsLenght = needُrawCustomLabels ? labels.Length - 1 : labelsCount;

				for (int i = 0; i <= callsLenght; i++)
				{
					string stringLabel = string.Empty;
					// A single label goes at the middle of the scale, which avoids dividing by
					// zero.
					decimal perc = callsLenght != 0 ?
						(decimal)i / (decimal)callsLenght : 0.5M;
					decimal value = PercentToValue(perc);

					// The number is always formatted first; custom text only replaces it, while
					// the position still comes from the numeric value.
					stringLabel = FormatValue(value);

					if (needُrawCustomLabels)
					{
						stringLabel = labels[i];
					}

					// Labels are centred on their point by shifting back half their measured size.
					Vector stringSize = new Vector(g.MeasureString(stringLabel, Font).ToSize());

					Vector v1 = ToPoint(value, LabelsRadius);

					// рисуем подписи
					using (SolidBrush labelBrush = new SolidBrush(GetColor(perc * 100)))
					g.DrawString(stringLabel, Font, labelBrush,
						(float)(v1.X - stringSize.Width / 2),
						(float)(v1.Y - stringSize.Height / 2));
				}
			}
		}

		/// <summary>
		/// Осуществляет рисовку указателя значения на поверхности элемента управления.
		/// </summary>
		/// <param name="g">
		/// Поверхность, на которой будет отображаться указатель.
		/// </param>
		protected void DrawPointer(Graphics g)
		{
			switch (pointerType)
			{
				case PointerType.Circle:
					DrawCirclePointer(g);
					break;

				case PointerType.Line:
					DrawLinePointer(g);
					break;

				case PointerType.Triangle:
					DrawTrianglePointer(g);
					break;
			}
		}

		private void DrawCirclePointer(Graphics g)
		{
			Vector v = ToPoint(Value, externalPointerRadius) - new Vector(pointerSize,pointerSize);

			using (SolidBrush pointerBrush = new SolidBrush(pointerColor))
			g.FillEllipse(pointerBrush,
				Round(v.X), Round(v.Y), Round(2*pointerSize), Round(2*pointerSize));
		}

		private void DrawLinePointer(Graphics g)
		{
			Vector point1 = ToPoint(Value, internalPointerRadius);
			Vector point2 = ToPoint(Value, externalPointerRadius);

			using (Pen pointerPen = new Pen(pointerColor))
			g.DrawLine(pointerPen, Round(point1.X), Round(point1.Y),
				Round(point2.X), Round(point2.Y));
		}

		private void DrawTrianglePointer(Graphics g)
		{
			Vector v1 = ToPoint(Value, externalPointerRadius);
			Vector v2 = ToPoint(Value, internalPointerRadius) - CenterPoint;
			Vector v3 = ToPoint(Value, pointerSize) - CenterPoint;
			Vector v4 = v3;
			// Rotating the short base vector by plus and minus 90 degrees gives two corners
			// pointerSize out to each side of the inner radius, while the tip sits at the outer
			// radius.
			decimal angle = 90M * (decimal)(Math.PI / 180.0);
			v3.Rotation += angle;
			v4.Rotation -= angle;

			Point[] points = new Point[3];

			points[0] = v1.Truncate();
			points[1] = (v2 + v3 + CenterPoint).Truncate();
			points[2] = (v2 + v4 + CenterPoint).Truncate();

			using (SolidBrush pointerBrush = new SolidBrush(pointerColor))
			g.FillPolygon(pointerBrush, points);
		}

		/// <summary>
		/// Осуществляет перерисовку статической части элемента управления.
		/// </summary>
		/// <param name="g">
		/// Объект, который будет использован для вывода.
		/// </param>
		protected override void DrawStatic(Graphics g)
		{
			DrawScale(g);
		}

		/// <summary>
		/// Осуществляет перерисовку динамической части элемента управления.
		/// </summary>
		/// <param name="g">
		/// Объект, который будет использован для вывода.
		/// </param>
		protected override void DrawDynamic(Graphics g)
		{
			DrawPointer(g);
		}

		/// <summary>
		/// Определяет цвет соответствующий значению указателя.
		/// </summary>
		/// <param name="curentValue">Значение указателя.</param>
		/// <returns>Цвет, соответствующий значению.</returns>
		protected Color GetColor(decimal curentValue)
		{
			// Sections are checked in array order and the first whose MaximumPercent reaches the
			// value wins, so they must be in ascending order. Percentages run 0..100; a value
			// above every section is drawn black.
			foreach (ColorSection a in SectionsColors)
			{
				if (a.MaximumPercent >= curentValue)
					return a.Color;
			}
			return Color.Black;
		}

		public string[] Labels
		{
			get { return labels; }
			set
			{
				// Null is stored as an empty array, which leaves the numeric labels in use.
				if (value == null)
					value = new string[0];
				labels = value;
				InvalidateStatic();
			}
		}

		public Color PointerColor
		{
			get { return pointerColor; }
			set
			{
				if (value != pointerColor)
				{
					pointerColor = value;
					Invalidate();
				}
			}
		}

		public PointerType PointerType
		{
			get { return pointerType; }
			set
			{
				if (pointerType != value)
				{
					pointerType = value;
					Invalidate();
				}
			}
		}

		public decimal PointerSize
		{
			get { return pointerSize; }
			set
			{
				if (value != pointerSize)
				{
					pointerSize = value;
					Invalidate();
				}
			}
		}

		public int InternalPointerRadius
		{
			get { return internalPointerRadius; }
			set
			{
				if (internalPointerRadius != value)
				{
					internalPointerRadius = value;
					Invalidate();
				}
			}
		}

		public int ExternalPointerRadius
		{
			get { return externalPointerRadius; }
			set
			{
				if (externalPointerRadius != value)
				{
					externalPointerRadius = value;
					Invalidate();
				}
			}
		}

		public int TicksCount
		{
			get { return ticksCount; }
			set
			{
				if (ticksCount != value && value > 0)
				{
					ticksCount = value;
					InvalidateStatic();
				}
			}
		}

		public int TicksSubDivisionsCount
		{
			get { return ticksSubDivisionsCount; }
			set
			{
				if (value != ticksSubDivisionsCount)
				{
					ticksSubDivisionsCount = value;
					InvalidateStatic();
				}
			}
		}

		public int TicksLenght
		{
			get { return ticksLenght; }
			set
			{
				if (value != ticksLenght)
				{
					ticksLenght = value;
					InvalidateStatic();
				}
			}
		}

		public bool TicksVisible
		{
			get { return ticksVisible; }
			set
			{
				if (value != ticksVisible)
				{
					ticksVisible = value;
					InvalidateStatic();
				}
			}
		}

		public bool LabelsVisible
		{
			get { return labelVisible; }
			set
			{
				if (value != labelVisible)
				{
					labelVisible = value;
					InvalidateStatic();
				}
			}
		}

		public int LabelsCount
		{
			get { return labelsCount; }
			set
			{
				if (value != labelsCount)
				{
					labelsCount = value;
					InvalidateStatic();
				}
			}
		}

		public int LabelsRadius
		{
			get { return labelsRadius; }
			set
			{
				if (labelsRadius != value)
				{
					labelsRadius = value;
					InvalidateStatic();
				}
			}
		}

		public ColorSection[] SectionsColors
		{
			get { return sectionsColors; }
			set
			{
				// Null or empty falls back to one black section that covers the whole scale, so
				// GetColor always has a section to match.
				if (value == null || value.Length == 0)
				{
					value = new ColorSection[]{
						new ColorSection(Color.Black, 100.0M)
					};
				}

				sectionsColors = value;
				InvalidateStatic();
			}
		}

		public int TicksRadius
		{
			get { return radiusTicks; }
			set
			{
				if (value != radiusTicks)
				{
					radiusTicks = value;
					InvalidateStatic();
				}
			}
		}
	}
}
namespace GarteTo.InstrumentationPDA
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using GarteTo.InstrumentationPDA.Mathematics;

	/// <summary>
	/// Represents the class that implements the functionality of the circular meter.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The circular meter displays the value as circular pointer. Position of the
	/// pointer corresponds with the value specified by the <see cref="Value" />
	/// property.
	/// </para>
	/// <para>
	/// Scale signs on the meter have concentric arrangement relative to the pointer
	/// and to each other. Value of these labels is determined by spacing between
	/// them (<see cref="LabelsCount" /> property).
	/// </para>
	/// <para>
	/// Scale scratches are intended for detailing of location of scale labels (<see
	/// cref="TicksVisible" /> property). You can specify several dashes, located
	/// between gradations (<see cref="TicksSubDivisionsCount" /> property).
	/// </para>
	/// <para>
	/// Any value in the scale range has its own gamma correction, it is determined
	/// by the <see cref="SectionsColors" /> property.
	/// </para>
	/// </remarks>
	public class Meter : CircularControl
	{
		//---------------------------------------------------------------------
		// Private fields
		//---------------------------------------------------------------------
		private Color borderCircleСolor = Color.Black;
		private Color circleСolor = Color.LightSkyBlue;
		private int сircleRadius = 90;

		//---------------------------------------------------------------------
		// Protected methods
		//---------------------------------------------------------------------

		protected override void DrawStatic(Graphics g)
		{
			// The dial disc is drawn before base.DrawStatic, so the scale is painted on top of it.
			g.FillEllipse(new SolidBrush(circleСolor),
				new VectorRectangle(
				CenterPoint.X - CircleRadius,
					CenterPoint.Y - CircleRadius,
					2 * CircleRadius,
					2 * CircleRadius).Truncate());
			g.DrawEllipse(new Pen(BorderCircleColor),
				new VectorRectangle(
				CenterPoint.X - CircleRadius,
					CenterPoint.Y - CircleRadius,
					2 * CircleRadius,
					2 * CircleRadius).Truncate());
			base.DrawStatic(g);
		}

		/// <summary>
		/// Получает или устанавливает цвет границы круга.
		/// </summary>
		public Color BorderCircleColor
		{
			get { return borderCircleСolor; }
			set
			{
				if (borderCircleСolor != value)
				{
					borderCircleСolor = value;
					InvalidateStatic();
				}
			}
		}

		/// <summary>
		/// Получает или устанавливает цвет круга.
		/// </summary>
		public Color CircleColor
		{
			get { return circleСolor; }
			set
			{
				if (circleСolor != value)
				{
					circleСolor = value;
					InvalidateStatic();
				}
			}
		}

		/// <summary>
		/// Получает или устанавливает радиус круга.
		/// </summary>
		public int CircleRadius
		{
			get { return сircleRadius; }
			set
			{
				if (сircleRadius != value)
				{
					сircleRadius = value;
					InvalidateStatic();
				}
			}
		}

		/// <summary>
		/// Получает размер элемента управления по умолчанию.
		/// </summary>
		protected override Size DefaultControlSize
		{
			// A square default size, so the default 90-pixel dial fits about the centre.
			get { return new Size(200, 200); }
		}
	}
}
