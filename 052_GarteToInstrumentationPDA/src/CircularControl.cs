/*
 * Draws a circular scale and a value pointer on the dial geometry set up by CircularControlBase.
 * DrawStatic paints major ticks, sub-ticks and labels, and DrawDynamic paints the pointer in the
 * shape chosen by PointerType. Every position comes from ToPoint(value, radius), so the start
 * angle, total angle, reverse mode and center offset place ticks, labels and pointer alike. Each
 * scale mark is colored by GetColor from its percent position along the scale. Setters for scale
 * settings call InvalidateStatic, while pointer settings call base.Invalidate.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using GarteTo.InstrumentationPDA.Mathematics;

namespace GarteTo.InstrumentationPDA
{
	/// <summary>
	/// Dial with a dial and arrow
	/// </summary>
	public abstract class CircularControl : CircularControlBase
	{
		/// <summary>
		/// Draws ticksCount + 1 major ticks, one at each end of the scale, so a ticksCount of 10
		/// puts them at 0%, 10%, and so on up to 100%.
		/// </summary>
		protected void DrawScale(Graphics g)
		{
			if(ticksVisible)
			{
				for(int i = 0; i <= ticksCount; i++)
				{
					// The TicksCount setter rejects values of zero or less, so this divisor is at
					// least 1.
					decimal currentPercent = i/(decimal)ticksCount;
					decimal currentValue = PercentToValue(currentPercent);

					// Draw the base mark
					Vector ticksFrom = ToPoint(currentValue, TicksRadius),
						ticksTo = ToPoint(currentValue, ticksLenght + TicksRadius);

					// GetColor compares against section limits from 0 to 100, so the 0..1 fraction
					// is scaled by 100 first.
					using(Pen tickPen = new Pen(GetColor(currentPercent*100)))
					g.DrawLine(tickPen,
						Round(ticksFrom.X), Round(ticksFrom.Y),
						Round(ticksTo.X), Round(ticksTo.Y));

					// Sub-ticks fill only the gap up to the next major tick, so none follow the
					// last one; a TicksSubDivisionsCount of 1 or less draws none at all.
					if(i != ticksCount)
						for(int j = 1; j < ticksSubDivisionsCount; j++)
						{
							// Draw a sub mark
							decimal tempPercent = currentPercent + j/(decimal)ticksSubDivisionsCount/(decimal)ticksCount;
							// With ticksCount 10 and ticksSubDivisionsCount 5, j = 1..4 gives
							// offsets of 0.02, 0.04, 0.06 and 0.08 past currentPercent.
							decimal tempValue = PercentToValue(tempPercent);

							// Sub-ticks start on the same radius as major ticks but are half as
							// long.
							Vector subTicksFrom = ToPoint(tempValue, TicksRadius),
								subTicksTo = ToPoint(tempValue, ticksLenght/2 + TicksRadius);

							using(Pen subTickPen = new Pen(GetColor(tempPercent*100)))
							g.DrawLine(subTickPen, 
								Round(subTicksFrom.X), Round(subTicksFrom.Y),
								Round(subTicksTo.X), Round(subTicksTo.Y));
						}
				}
			}

			if(labelVisible)
			{
				// Custom labels replace the numeric ones only when at least one entry is
				// non-empty; an array of empty strings falls back to FormatValue text.
				bool useLabel = false;

				if(labels != null)
					foreach(string label in labels)
						if(label != string.Empty && label != null)
						{
							useLabel = true;
							break;
						}

				// count is the number of gaps between labels: three custom labels give count 2 and
				// percents 0, 0.5 and 1, and a LabelsCount of 5 draws six numeric labels.
				int count = useLabel ? labels.Length - 1 : LabelsCount;

				for(int i = 0; i <= count; i++)
				{
					string labelText;

					decimal currentPercent;

					// When count is 0 (a single custom label, or LabelsCount 0), the one label
					// goes to the middle of the scale and no division takes place.
					if(count != 0)
						currentPercent = i/(decimal)count;
					else
						currentPercent = 0.5m;

					decimal currentValue = PercentToValue(currentPercent);
					// The numeric text is always computed and is then overwritten by custom
					// labels, so empty entries in a partly filled array are drawn empty.
					labelText = FormatValue(currentValue);

					if(useLabel)
						labelText = labels[i];

					// Half the measured text size is subtracted below so the text is centered on
					// the point at labelsRadius.
					Vector textSize = new Vector(g.MeasureString(labelText, Font).ToSize());

					Vector point = ToPoint(currentValue, labelsRadius);

					using(SolidBrush labelBrush = new SolidBrush(GetColor(currentPercent*100)))
					g.DrawString(labelText, 
						Font,
						labelBrush, 
						(float)(point.X - textSize.Width/2),
						(float)(point.Y - textSize.Height/2));
				}
			}
		}

		protected void DrawPointer(Graphics g)
		{
			// Only these three shapes are handled, and any other value draws no pointer.
			switch(pointerType)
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
			// ToPoint gives the circle's center on the external radius; shifting by pointerSize on
			// both axes gives the top-left corner of its 2 * pointerSize bounding square.
			Vector toDraw = ToPoint(Value, externalPointerRadius) - new Vector(pointerSize, pointerSize);

			using(SolidBrush pointerBrush = new SolidBrush(pointerColor))
			g.FillEllipse(pointerBrush,
				Round(toDraw.X), Round(toDraw.Y),
				Round(2*pointerSize), Round(2*pointerSize));
		}

		private void DrawLinePointer(Graphics g)
		{
			// The line runs along the value's angle from the internal radius out to the external
			// radius.
			Vector from = ToPoint(Value, internalPointerRadius),
				to = ToPoint(Value, externalPointerRadius);

			using(Pen pointerPen = new Pen(pointerColor))
				g.DrawLine(pointerPen, Round(from.X), Round(from.Y), Round(to.X), Round(to.Y));
		}

		private void DrawTrianglePointer(Graphics g)
		{
			// The tip sits on the external radius. baseLeft is the center of the base on the
			// internal radius, and addLeft runs pointerSize along the same direction, both taken
			// relative to CenterPoint.
			Vector tip = ToPoint(Value, externalPointerRadius),
				baseLeft = ToPoint(Value, internalPointerRadius) - CenterPoint,
				addLeft = ToPoint(Value, pointerSize) - CenterPoint,
				addRight = addLeft;

			// The constant is π/2. Turning addLeft one way and addRight the other puts the two
			// base corners on opposite sides of the pointer axis, pointerSize away from the base
			// center.
			decimal angle = 1.570796326794897m;

			addLeft.Rotation = addLeft.Rotation + angle;
			addRight.Rotation = addRight.Rotation - angle;

			using(SolidBrush pointerBrush = new SolidBrush(pointerColor))
			g.FillPolygon(pointerBrush, new Point[]
				{
					tip.Truncate(),
					(baseLeft + addLeft + CenterPoint).Truncate(),
					(baseLeft + addRight + CenterPoint).Truncate()
				});
		}

		/// <summary>
		/// The scale belongs to the static layer. Meter paints its background first and then calls
		/// this.
		/// </summary>
		protected override void DrawStatic(Graphics g)
		{
			// Drawing a scale
			DrawScale(g);
		}

		protected override void DrawDynamic(Graphics g)
		{
			// Draw a pointer
			DrawPointer(g);
		}

		/// <summary>
		/// Returns the color corresponding to the current value
		/// </summary>
		protected Color GetColor(decimal curentValue)
		{
			// Sections are checked in array order, and the first whose MaximumPercent is at least
			// the input wins. With the defaults, 50 gives Black, 70 gives SaddleBrown and 90 gives
			// Red. An input past every section gives Black, so the array should be in ascending
			// order.
			foreach(ColorSection sector in SectionsColors)
				if(curentValue <= sector.MaximumPercent)
					return sector.Color;

			return Color.Black;
		}

		#region public string[] Labels { get; set; }

		private string[] labels = new string[] {};

		/// <summary>
		/// Scale labels
		/// </summary>
		[DescriptionAttribute("Scale labels"),
		CategoryAttribute("Appearance")]
		public string[] Labels
		{
			get
			{
				return labels;
			}
			set
			{
				// A null assignment is stored as an empty array, which DrawScale treats as having
				// no custom labels.
				if(value == null)
					value = new string[] {};

				labels = value;
				InvalidateStatic();
			}
		}

		#endregion

		#region public Color PointerColor { get; set; }

		private Color pointerColor = Color.Red;

		/// <summary>
		/// Color of the pointer
		/// </summary>
		[DefaultValue(typeof(Color), "Red"),
		DescriptionAttribute("Color of the pointer"),
		CategoryAttribute("Appearance")]
		public Color PointerColor
		{
			get
			{
				return pointerColor;
			}
			set
			{
				// Pointer settings call base.Invalidate rather than InvalidateStatic, because the
				// pointer is drawn in DrawDynamic.
				if(value != pointerColor)
				{
					pointerColor = value;
					base.Invalidate();
				}
			}
		}

		#endregion

		#region public PointerType PointerType { get; set; }

		private PointerType pointerType = PointerType.Triangle;

		/// <summary>
		/// Shape of pointer
		/// </summary>
		[DefaultValue(PointerType.Triangle),
		DescriptionAttribute("Shape of pointer"),
		CategoryAttribute("Appearance")]
		public PointerType PointerType
		{
			get
			{
				return pointerType;
			}
			set
			{
				if(pointerType != value)
				{
					pointerType = value;
					base.Invalidate();
				}
			}
		}

		#endregion

		#region public decimal PointerSize { get; set; }

		/// <summary>
		/// Used as the circle pointer's radius and as the triangle's half base width; the line
		/// pointer ignores it.
		/// </summary>
		private decimal pointerSize = 7;

		/// <summary>
		/// Sizxe of the pointer
		/// </summary>
		[DescriptionAttribute("Sizxe of the pointer"),
		DefaultValue(7),
		CategoryAttribute("Appearance")]
		public decimal PointerSize
		{
			get
			{
				return pointerSize;
			}
			set
			{
				if(value != pointerSize)
				{
					pointerSize = value;
					base.Invalidate();
				}
			}
		}

		#endregion

		#region public int InternalPointerRadius { get; set; }

		/// <summary>
		/// Base end of the line and triangle pointers; the circle pointer uses only the external
		/// radius.
		/// </summary>
		private int internalPointerRadius = 25;

		/// <summary>
		/// Internal radius of the pointer
		/// </summary>
		[DescriptionAttribute("Internal radius of the pointer"),
		DefaultValue(25),
		CategoryAttribute("Appearance")]
		public int InternalPointerRadius
		{
			get
			{
				return internalPointerRadius;
			}
			set
			{
				if(internalPointerRadius != value)
				{
					internalPointerRadius = value;
					base.Invalidate();
				}
			}
		}

		#endregion

		#region public int ExternalPointerRadius { get; set; }

		private int externalPointerRadius = 45;

		/// <summary>
		/// External radius of the pointer
		/// </summary>
		[DescriptionAttribute("External radius of the pointer"),
		DefaultValue(45),
		CategoryAttribute("Appearance")]
		public int ExternalPointerRadius
		{
			get
			{
				return externalPointerRadius;
			}
			set
			{
				if(externalPointerRadius != value)
				{
					externalPointerRadius = value;
					base.Invalidate();
				}
			}
		}
		#endregion

		#region public int TicksCount { get; set; }

		private int ticksCount = 10;

		[DescriptionAttribute(""),
		DefaultValue(10),
		CategoryAttribute("Appearance")]
		public int TicksCount
		{
			get
			{
				return ticksCount;
			}
			set
			{
				// Values of zero or less are ignored, which keeps the divisor in DrawScale from
				// reaching zero.
				if(ticksCount != value && value > 0)
				{
					ticksCount = value;
					InvalidateStatic();
				}
			}
		}
		#endregion

		#region public int TicksSubDivisionsCount { get; set; }

		private int ticksSubDivisionsCount = 5;

		[DescriptionAttribute(""),
		DefaultValue(5),
		CategoryAttribute("Appearance")]
		public int TicksSubDivisionsCount
		{
			get
			{
				return ticksSubDivisionsCount;
			}
			set
			{
				// There is no lower bound here; 0 or 1 simply draws no sub-ticks.
				if(value != ticksSubDivisionsCount)
				{
					ticksSubDivisionsCount = value;
					InvalidateStatic();
				}
			}
		}
		#endregion

		#region public int TicksLenght { get; set; }

		/// <summary>
		/// Major ticks reach from TicksRadius to TicksRadius + ticksLenght, and sub-ticks reach
		/// half that far.
		/// </summary>
		private int ticksLenght = 8;

		/// <summary>
		/// Lenght of the scale ticks
		/// </summary>
		[DescriptionAttribute("Lenght of the scale ticks"),
		DefaultValue(8),
		CategoryAttribute("Appearance")]
		public int TicksLenght
		{
			get
			{
				return ticksLenght;
			}
			set
			{
				if(value != ticksLenght)
				{
					ticksLenght = value;
					InvalidateStatic();
				}
			}
		}
		#endregion

		#region public bool TicksVisible { get; set; }

		private bool ticksVisible = true;

		/// <summary>
		/// Indicates whether scale ticks should be displayed
		/// </summary>
		[DescriptionAttribute("Indicates whether scale ticks should be displayed"),
		DefaultValue(true),
		CategoryAttribute("Appearance")]
		public bool TicksVisible
		{
			get
			{
				return ticksVisible;
			}
			set
			{
				if(value != ticksVisible)
				{
					ticksVisible = value;
					InvalidateStatic();
				}
			}
		}
		#endregion

		#region public bool LabelsVisible { get; set; }

		private bool labelVisible = true;

		/// <summary>
		/// Indicates whether scale labels should be displayed
		/// </summary>
		[DescriptionAttribute("Indicates whether scale labels should be displayed"),
		DefaultValue(true),
		CategoryAttribute("Appearance")]
		public bool LabelsVisible
		{
			get
			{
				return labelVisible;
			}
			set
			{
				if(value != labelVisible)
				{
					labelVisible = value;
					InvalidateStatic();
				}
			}
		}
		#endregion

		#region public int LabelsCount { get; set; }

		/// <summary>
		/// Counts gaps rather than labels, so numeric labels number LabelsCount + 1; it is ignored
		/// while custom labels are in use.
		/// </summary>
		private int labelsCount = 5;

		[DescriptionAttribute(""),
		DefaultValue(5),
		CategoryAttribute("Appearance")]
		public int LabelsCount
		{
			get
			{
				return labelsCount;
			}
			set
			{
				if(value != labelsCount)
				{
					labelsCount = value;
					InvalidateStatic();
				}
			}
		}
		#endregion

		#region public int LabelsRadius { get; set; }

		/// <summary>
		/// With the defaults, labels sit at 72, outside the ticks, which span radii 50 to 58.
		/// </summary>
		private int labelsRadius = 72;

		/// <summary>
		/// Scale labels radius
		/// </summary>
		[DescriptionAttribute("Scale labels radius"),
		DefaultValue(72),
		CategoryAttribute("Appearance")]
		public int LabelsRadius
		{
			get
			{
				return labelsRadius;
			}
			set
			{
				if(labelsRadius != value)
				{
					labelsRadius = value;
					InvalidateStatic();
				}
			}
		}
		#endregion

		#region public ColorSection[] SectionsColors { get; set; }

		/// <summary>
		/// Default bands are 0–60% Black, over 60–80% SaddleBrown, and over 80–100% Red.
		/// </summary>
		private ColorSection[] sectionsColors = new ColorSection[] 
			{
				new ColorSection(Color.Black, 60),
				new ColorSection(Color.SaddleBrown, 80),
				new ColorSection(Color.Red, 100)
			};

		/// <summary>
		/// Colors of the scale
		/// </summary>
		[DescriptionAttribute("Colors of the scale"),
		CategoryAttribute("Appearance")]
		public ColorSection[] SectionsColors
		{
			get
			{
				return sectionsColors;
			}
			set
			{
				// A null or empty array becomes a single Black band up to 100%, so GetColor always
				// has at least one section to test.
				if(value == null || value.Length == 0)
					value = new ColorSection[] 
						{
							new ColorSection(Color.Black, 100)
						};

				sectionsColors = value;
				InvalidateStatic();
			}
		}
		#endregion

		#region public int TicksRadius { get; set; }

		/// <summary>
		/// Inner end of every tick; labels and pointers use their own radii.
		/// </summary>
		private int radiusTicks = 50;

		/// <summary>
		/// Scale ticks radius
		/// </summary>
		[DescriptionAttribute("Scale ticks radius"),
		DefaultValue(50),
		CategoryAttribute("Appearance")]
		public int TicksRadius
		{
			get
			{
				return radiusTicks;
			}
			set
			{
				if(value != radiusTicks)
				{
					radiusTicks = value;
					InvalidateStatic();
				}
			}
		}
		#endregion
	}
}
