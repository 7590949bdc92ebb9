/*
 * Provides the shared layout and drawing for bar-like controls that show a value on a straight
 * scale, either horizontal or vertical. A value maps to a point by interpolating linearly between
 * StartPoint and EndPoint along the axis picked by Direction; FromPoint, ToPoint and ToValue
 * convert between scale fraction, value and position. The static layer draws major and minor ticks
 * and the labels, each colored by SectionsColors at its position, and the dynamic layer draws the
 * current value as text. CenterLine sets where the bar lies across the axis and shifts it toward
 * one edge when labels and value text are on the other side. Every property setter requests a
 * static redraw when it changes something.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using GarteTo.InstrumentationPDA.Mathematics;

namespace GarteTo.InstrumentationPDA
{
	/// <summary>
	/// Base class for linear-style controls, that have similar properties
	/// </summary>
	public abstract class LinearControl : ValuePresenter
	{
		#region LinearControl appearance properties
		/// <summary>
		/// Width of the bar
		/// </summary>
		private int barWidth = 8;
		/// <summary>
		/// Width of the scale
		/// </summary>
		private int scaleWidth = 20;
		/// <summary>
		/// Indents
		/// </summary>
		private int indent = 16;

		/// <summary>
		/// When every entry is null or empty, DrawScale writes formatted values instead of these
		/// texts.
		/// </summary>
		private string[] labels = new string[] {};
		private SliderElementsPosition ticksPosition = SliderElementsPosition.Both;
		private SliderElementsPosition labelsPosition = SliderElementsPosition.TopLeft;
		
		private int scaleDivisions = 10;
		private int scaleSubDivisions = 5;
		private int ticksLenght = 8;
		private int scaleLabelDivisions = 4;

		private Orientation orientation = Orientation.Horizontal;

		private ColorSection[] sectionColors = new ColorSection[3]
				 {
					new ColorSection(Color.Black, 60),
					new ColorSection(Color.SaddleBrown, 80),
					new ColorSection(Color.Red, 100)
				 };

		private bool reverseScale = false;

		/// <summary>
		/// Width of the bar
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(8), Description("Width of the bar")]
		public int BarWidth
		{
			get
			{
				return barWidth;
			}
			set
			{
				if (barWidth != value)
				{
					barWidth = value;
					InvalidateStatic();
				}
			}
		}

		/// <summary>
		/// Width of scale
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(20), Description("Width of scale")]
		public int ScaleWidth
		{
			get
			{
				return scaleWidth;
			}
			set
			{
				if (scaleWidth != value)
				{
					scaleWidth = value;
					InvalidateStatic();
				}
			}
		}

		/// <summary>
		/// Control indents
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(16), Description("Control indents")]
		public int Indent
		{
			get
			{
				return indent;
			}
			set
			{
				if (value != indent)
				{
					indent = value;
					InvalidateStatic();
				}
			}
		}

		/// <summary>
		/// Lebels texts
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(""), Description("Lebels texts")]
		public string[] Labels
		{
			get
			{
				return labels;
			}
			set
			{
				if (value == null)
					value = new string[] {};

				labels = value;
				InvalidateStatic();
			}
		}

		[Category("Appearance")]
		[DefaultValue(SliderElementsPosition.Both), Description("Position of the ticks on the scale")]
		public SliderElementsPosition TicksPosition
		{
			get
			{
				return ticksPosition;
			}
			set
			{
				// Ticks have no internal placement, so Internal is stored as Both; the same holds
				// for labels below.
				if (value == SliderElementsPosition.Internal)
					value = SliderElementsPosition.Both;
				if(ticksPosition != value)
				{
					ticksPosition = value;
					InvalidateStatic();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(SliderElementsPosition.TopLeft), Description("Position of the labels on the scale")]
		public SliderElementsPosition LabelsPosition
		{
			get
			{
				return labelsPosition;
			}
			set
			{
				if (value == SliderElementsPosition.Internal)
					value = SliderElementsPosition.Both;
				if(labelsPosition != value)
				{
					labelsPosition = value;
					InvalidateStatic();
				}
			}
		}

		
		[Category("Appearance")]
		[DefaultValue(10), Description("")]
		public int ScaleDivisions
		{
			get
			{
				return scaleDivisions;
			}
			set
			{
				if (scaleDivisions != value)
				{
					// Zero or negative values are ignored because DrawScale divides by this count.
					if (value > 0)
					{
						scaleDivisions = value;
						InvalidateStatic();
					}
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(5), Description("")]
		public int ScaleSubDivisions
		{
			get
			{
				return scaleSubDivisions;
			}
			set
			{
				if (value != scaleSubDivisions)
				{
					scaleSubDivisions = value;
					InvalidateStatic();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(8), Description("")]
		public int TicksLenght
		{
			get
			{
				return ticksLenght;
			}
			set
			{
				if (value != ticksLenght)
				{
					ticksLenght = value;
					InvalidateStatic();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(4), Description("")]
		public int ScaleLabelDivisions
		{
			get
			{
				return scaleLabelDivisions;
			}
			set
			{
				if (scaleLabelDivisions != value)
				{
					if (value > 0)
					{
						scaleLabelDivisions = value;
						InvalidateStatic();
					}
				}
			}
		}

		/// <summary>
		/// Control orientation
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(GarteTo.InstrumentationPDA.Orientation.Horizontal), Description("Control orientation")]
		public Orientation Orientation
		{
			get
			{
				return orientation;
			}

			set
			{
				if (value != orientation)
				{
					orientation = value;
					InvalidateStatic();
				}
			}
		}

		/// <summary>
		/// Selects which coordinate of a Vector runs along the scale; the other coordinate runs
		/// across it.
		/// </summary>
		protected Direction Direction
		{
			get
			{
				if (Orientation == GarteTo.InstrumentationPDA.Orientation.Horizontal)
					return Direction.X;
				else
					return Direction.Y;
			}
		}

		[Category("Appearance")]
		[Description("Scale colors")]
		public ColorSection[] SectionsColors
		{
			get
			{
				return sectionColors;
			}
			set
			{
				// A null or empty list is replaced by one black section reaching 100 percent.
				if (value == null || value.Length == 0)
					value = new ColorSection[] {new ColorSection(Color.Black, 100)};
				sectionColors = value;
				InvalidateStatic();
			}
		}

		/// <summary>
		/// This value indicating if the scale should be reversed. I.e., instead of ''from left to right''
		/// it should be ''from right to left''.
		/// </summary>
		[Category("Behavior"), DefaultValue(false), Description("Indicates if the scale should be reversed")]
		public bool ReverseScale
		{
			get { return reverseScale; }
			set
			{
				if (value == reverseScale)
					return;

				reverseScale = value;
				InvalidateStatic();
			}
		}
		#endregion

		#region LinearControl appearance methodes

		protected override void DrawStatic(Graphics g)
		{
			DrawScale(g);
		}

		/// <summary>
		/// v1 to v2 is the tick on the top or left side of the scale and v4 to v3 the one on the
		/// bottom or right; None and Internal draw nothing here.
		/// </summary>
		private void DrawLine(Graphics g, Color c, Vector v1, Vector v2, Vector v3, Vector v4)
		{
			if (ticksPosition == SliderElementsPosition.TopLeft)
				g.DrawLine(new Pen(c), (int)Math.Round(v1.X, 0), (int)Math.Round(v1.Y, 0), 
							(int)Math.Round(v2.X, 0), (int)Math.Round(v2.Y, 0));

			if (ticksPosition == SliderElementsPosition.BottomRight)
				g.DrawLine(new Pen(c), (int)Math.Round(v4.X, 0), (int)Math.Round(v4.Y, 0), 
								(int)Math.Round(v3.X, 0), (int)Math.Round(v3.Y, 0));

			if (ticksPosition == SliderElementsPosition.Both)
			{
				g.DrawLine(new Pen(c), (int)Math.Round(v1.X, 0), (int)Math.Round(v1.Y, 0), 
					(int)Math.Round(v2.X, 0), (int)Math.Round(v2.Y, 0));
				g.DrawLine(new Pen(c), (int)Math.Round(v4.X, 0), (int)Math.Round(v4.Y, 0), 
					(int)Math.Round(v3.X, 0), (int)Math.Round(v3.Y, 0));
			}
		}
		

		private void DrawText(Graphics g, decimal k, string text, SliderElementsPosition position, Color color)
		{
			Color c = GetColor(k*100);
			// The measured text size is used both to centre the text on its scale point and to
			// clear it from the ticks.
			Vector textSize = new Vector(g.MeasureString(text, Font).ToSize());
			Vector point = FromPoint(k);
			// Above the scale the text is lifted by the tick length when ticks are on that side,
			// by half of ScaleWidth (integer halved, so 7 gives 3), by a 2-pixel gap and by its
			// own height.
			Vector p1 = new Vector(Direction, point.X - textSize[Direction]/2, point.Y - 
				(decimal)(TicksPosition == SliderElementsPosition.Both || 
				TicksPosition == SliderElementsPosition.TopLeft ? TicksLenght : 0) - 
				(decimal)(ScaleWidth/2) - 2 - textSize.GetSecondaryValue(Direction));
			// Below the scale the same offsets apply, except the text's height, because the text
			// grows away from the scale.
			Vector p2 = new Vector(Direction, point.X - textSize[Direction]/2, point.Y + 
				(decimal)(TicksPosition == SliderElementsPosition.Both || 
				TicksPosition == SliderElementsPosition.BottomRight ? TicksLenght : 0) + 
				(decimal)(ScaleWidth/2) + 2);

			if (position == SliderElementsPosition.TopLeft || position == SliderElementsPosition.Both)
			{
				// A Transparent background means only the text is drawn, with no filled box behind
				// it.
				if (color != Color.Transparent)
					g.FillRectangle(new SolidBrush(color), Round(p1.X), Round(p1.Y), Round(textSize.Width), Round(textSize.Height));
				g.DrawString(text, Font, new SolidBrush(c), Round(p1.X), Round(p1.Y));
			}

			if (position == SliderElementsPosition.BottomRight || position == SliderElementsPosition.Both)
			{
				if (color != Color.Transparent)
					g.FillRectangle(new SolidBrush(color), Round(p2.X), Round(p2.Y), Round(textSize.Width), Round(textSize.Height));
				g.DrawString(text, Font, new SolidBrush(c), Round(p2.X), Round(p2.Y));
			}

			if (position == SliderElementsPosition.Internal)
			{
                // Internal places the text centred on the scale point itself, across both axes.
                p1 = new Vector(point[Direction] - textSize.Width/2, point.GetSecondaryValue(Direction) - textSize.Height/2);
				if (color != Color.Transparent)
					g.FillRectangle(new SolidBrush(color), Round(p1.X), Round(p1.Y), Round(textSize.Width), Round(textSize.Height));
				g.DrawString(text, Font, new SolidBrush(c), Round(p1.X), Round(p1.Y));
			}
		}

		protected virtual void DrawScale(Graphics g)
		{
			//Deviding lines
			if (TicksPosition != SliderElementsPosition.None)
			{
				// ScaleDivisions + 1 major ticks are drawn so both ends of the scale get one.
				for(int i = 0; i <= ScaleDivisions; i++)
				{
					Vector A = FromPoint((decimal)i/ScaleDivisions);

					Vector A1 = new Vector(Direction, A.X, A.Y - TicksLenght - (decimal)(ScaleWidth/2));
					Vector A2 = new Vector(Direction, A.X, A.Y - (decimal)(ScaleWidth/2));
					Vector A3 = new Vector(Direction, A.X, A.Y + (decimal)(ScaleWidth/2));
					Vector A4 = new Vector(Direction, A.X, A.Y + TicksLenght + (decimal)(ScaleWidth/2));


					// Integer division gives the percent for the color; with 3 divisions, tick 1
					// gets 33.
					DrawLine(g, GetColor(i*100/ScaleDivisions), A1, A2, A3, A4);

					// No minor ticks follow the last major tick, since it ends the scale.
					if (i != ScaleDivisions)
					{
						for(int j = 1; j < ScaleSubDivisions; j++)
						{
							// Minor tick positions split one division into ScaleSubDivisions
							// parts; with 10 divisions and 5 subdivisions, i = 2 and j = 3 give
							// 0.2 + 0.06 = 0.26. A count of 1 or less draws none.
							decimal k = (decimal)i/ScaleDivisions + (decimal)j/ScaleSubDivisions/ScaleDivisions;
							Vector B = FromPoint(k);
							Vector B1 = new Vector(Direction, B.X, B.Y - TicksLenght/2 - (decimal)(ScaleWidth/2));
							Vector B2 = new Vector(Direction, B.X, B.Y - (decimal)(ScaleWidth/2));
							Vector B3 = new Vector(Direction, B.X, B.Y + (decimal)(ScaleWidth/2));
							Vector B4 = new Vector(Direction, B.X, B.Y + TicksLenght/2 + (decimal)(ScaleWidth/2));

							DrawLine(g, GetColor(k*100), B1, B2, B3, B4);
						}
					}
				}
			}

			//Notes
			if (labelsPosition != SliderElementsPosition.None)
			{
				// Custom labels are used once any entry holds text; entries that are empty are
				// then drawn as empty text.
				bool customValues = false;
				if (labels != null)
				{
					foreach(string value in labels)
					{
						if (value != string.Empty && value != null)
						{
							customValues = true;
							break;
						}
					}
				}
                // num is the number of gaps between labels: custom labels give one per entry,
                // otherwise ScaleLabelDivisions + 1 labels appear, e.g. 4 gives fractions 0, 0.25,
                // 0.5, 0.75 and 1.
                int num = customValues ? labels.Length - 1 : ScaleLabelDivisions;

                for(int i = 0; i <= num; i++)
				{
					// With a single label num is 0, and that label is placed at the middle of the
					// scale (fraction 0.5) to avoid dividing by zero.
					string text = FormatValue(PercentToValue(num != 0 ? (decimal)i/num : 0.5m));
					if (customValues)
						text = labels[i];

                    DrawText(g, num != 0 ? (decimal)i/num : 0.5m, text, LabelsPosition, Color.Transparent);
				}
			}
		}
		#endregion

		#region LinearControlDynamic
		protected override void DrawDynamic(System.Drawing.Graphics g)
		{
			DrawCurrentValue(g);
		}

		protected virtual void DrawCurrentValue(Graphics g)
		{
			// The value text sits at the value's own position on the scale and uses
			// ValueBackgroundColor behind it.
			if (ValuePosition != SliderElementsPosition.None)
			{
				string text = Value.ToString(Format);

				DrawText(g, ValueToPercent(Value), text, ValuePosition, valueBackgroundColor);
			}
		}
		#endregion

		#region LinearControl parameters methodes
		protected Vector FromPoint(decimal value)
		{
			// Takes a fraction of the scale, turns it into a value and back into a point, then
			// rebuilds it with the axis coordinate first as the other methods expect.
			return new Vector(ToPoint(PercentToValue(value))[Direction], ToPoint(PercentToValue(value)).GetSecondaryValue(Direction));
		}

		protected override Vector ToPoint(decimal value)
		{
			// Linear interpolation between the ends; e.g. start 16, end 184 and fraction 0.25 give
			// 16 + 168 * 0.25 = 58.
			return StartPoint + (EndPoint - StartPoint)*ValueToPercent(value);
		}

		protected override decimal ToValue(Vector v)
		{
			// The inverse of ToPoint, using only the coordinate along the axis, so a point off the
			// bar still maps to a value.
			return PercentToValue((v[Direction] - StartPoint[Direction]) / (EndPoint[Direction] - StartPoint[Direction]));
		}

		protected virtual Color GetColor(decimal curentValue)
		{
			// Returns the first section whose MaximumPercent reaches the given percent, so the
			// sections must be in ascending order; above them all the color is black.
			foreach (ColorSection color in SectionsColors)
				if (color.MaximumPercent >= curentValue)
					return color.Color;
			return Color.Black;
		}

		#endregion

		#region LinearControl appearance properties
		private Color valueBackgroundColor = Color.Transparent;
		private SliderElementsPosition valuePosition = SliderElementsPosition.BottomRight;

		[Category("Appearance")]
		[Description("Background color for the current value label")]
		[DefaultValue(typeof(Color), "Transparent")]
		public Color ValueBackgroundColor
		{
			get
			{
				return valueBackgroundColor;
			}
			set
			{
				if (valueBackgroundColor != value)
				{
					valueBackgroundColor = value;
					InvalidateStatic();
				}
			}
		}


		[Category("Appearance")]
		[DefaultValue(SliderElementsPosition.BottomRight), Description("Position of the current value label")]
		public SliderElementsPosition ValuePosition
		{
			get
			{
				return valuePosition;
			}
			set
			{
				if (valuePosition != value)
				{
					// The value's position also feeds CenterLine, which moves the scale, so the
					// static layer must redraw too.
					valuePosition = value;
					InvalidateStatic();
				}
			}
		}
		#endregion

		#region LinearControl parameters properties
		protected int CenterLine
		{
			get
			{
				// point2 holds the work area's size, not its far corner.
				Vector point1 = new Vector(WorkRectangle.X, WorkRectangle.Y);
				Vector point2 = new Vector(WorkRectangle.Width, WorkRectangle.Height);
				// By default the bar runs through the middle of the work area across the axis.
				decimal result = point2.GetSecondaryValue(Direction)/2 + point1.GetSecondaryValue(Direction);

				// When labels are below or right and the value text is not above, everything lives
				// on one side, so the bar is pushed to the other edge.
				bool bottomRightBarValue = LabelsPosition == SliderElementsPosition.BottomRight &&
					(ValuePosition == SliderElementsPosition.BottomRight || ValuePosition == SliderElementsPosition.None ||
					ValuePosition == SliderElementsPosition.Internal);

				bool topLeftBarValue = LabelsPosition == SliderElementsPosition.TopLeft &&
					(ValuePosition == SliderElementsPosition.TopLeft || ValuePosition == SliderElementsPosition.None ||
					ValuePosition == SliderElementsPosition.Internal);

				if (bottomRightBarValue)
				{
					// Sits 4 pixels plus half the bar from the top or left edge, and further by
					// tick length plus 4 when ticks stand on that side.
					result = 4 + BarWidth/2 + point1.GetSecondaryValue(Direction);
					if (TicksPosition == SliderElementsPosition.TopLeft || TicksPosition == SliderElementsPosition.Both)
						result += TicksLenght + 4;
				}

				else if (topLeftBarValue)
				{
					// Mirror case; e.g. height 100 at 0, BarWidth 8, ticks Both of length 8 give
					// 100 - 4 - 4 = 92, then 92 - 12 = 80.
					result = point2.GetSecondaryValue(Direction) - BarWidth/2 - 4 + point1.GetSecondaryValue(Direction);
					if (TicksPosition == SliderElementsPosition.BottomRight || TicksPosition == SliderElementsPosition.Both)
						result -= TicksLenght + 4;
				}

				return Round(result);
			}
		}

		protected Vector StartPoint
		{
			get
			{
				Vector point = new Vector(WorkRectangle.X, WorkRectangle.Y);
				// The ends sit Indent inside the control along the axis and swap when the scale is
				// reversed; width 200 at offset 0 with Indent 16 gives 16 and 184.
				if(ReverseScale)
					return new Vector(this.Direction, new Vector(Size)[Direction] - indent - point[Direction], CenterLine);
				return new Vector(Direction, indent + point[Direction], CenterLine);
			}
		}

		protected Vector EndPoint
		{
			get
			{
				Vector point = new Vector(WorkRectangle.X, WorkRectangle.Y);
				if(ReverseScale)
					return new Vector(this.Direction, indent + point[Direction], CenterLine);
				return new Vector(Direction, new Vector(Size)[Direction] - indent - point[Direction], CenterLine);
			}
		}
		#endregion
	}
}
