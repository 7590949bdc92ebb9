/*
 * Draws text as seven-segment LED digits with System.Drawing. A static table maps each supported
 * character to a bit mask of lit segments, and each instance caches the polygon outlines of the
 * seven segments for its current size. PaintString builds that cache if it is missing, then walks
 * the text. It hands each mapped character to PaintDigit, draws colons, dots and commas as small
 * squares, and advances the x position after each. Setters for size-related properties drop the
 * cache so the next paint recomputes it.
 */
using System.Collections;
using System.ComponentModel;
using GarteTo.InstrumentationPDA.Design;
using System.Drawing;
using Mathematics = GarteTo.InstrumentationPDA.Mathematics;

namespace GarteTo.InstrumentationPDA
{
	/// <summary>
	/// The TypeConverter attribute ties this type to DigitsDisplayConverter for component-model
	/// tools such as the property grid.
	/// </summary>
	[TypeConverter(typeof(DigitsDisplayConverter))]
	public class DigitsDisplay
	{
		/// <summary>
		/// Bit flags for the seven segments. Bit i must describe the polygon stored at
		/// segmentPaths[i], because PaintDigit reads the mask from the lowest bit upward while
		/// walking the polygons in index order.
		/// </summary>
		enum Segments: int
		{
			Top = 1,
			Bottom = 2,
			LeftTop = 4,
			RightTop = 8,
			LeftBottom = 16,
			RightBottom = 32,
			Middle = 64,
			None = 0,
			All = 127
		}

		/// <summary>
		/// Fills the character table once for the type. Only digits, space and minus get masks, so
		/// a space paints all segments dim and a minus lights only the middle bar. Some values are
		/// boxed as int and some as Segments; both unbox to Segments in PaintString because the
		/// enum's underlying type is int.
		/// </summary>
		static DigitsDisplay()
		{
			CharSegments.Add('0', (int)(Segments.Top | Segments.LeftTop | 
				Segments.RightTop | Segments.LeftBottom | Segments.RightBottom | 
				Segments.Bottom));
			// Example mask: RightTop | RightBottom is 8 + 32 = 40.
			CharSegments.Add('1', Segments.RightTop | Segments.RightBottom);
			CharSegments.Add('2', (int)(Segments.Top | Segments.RightTop | 
				Segments.Middle | Segments.LeftBottom | Segments.Bottom));
			CharSegments.Add('3', (int)(Segments.Top | Segments.RightTop | 
				Segments.Middle | Segments.RightBottom | Segments.Bottom));
			CharSegments.Add('4', (int)(Segments.LeftTop | Segments.RightTop | 
				Segments.Middle | Segments.RightBottom));
			CharSegments.Add('5', (int)(Segments.Top | Segments.LeftTop | 
				Segments.Middle | Segments.RightBottom | Segments.Bottom));
			CharSegments.Add('6', (int)(Segments.Top | Segments.LeftTop | 
				Segments.Middle | Segments.RightBottom | Segments.Bottom |
				Segments.LeftBottom));
			CharSegments.Add('7', Segments.Top | Segments.RightTop | 
				Segments.RightBottom);
			CharSegments.Add('8', Segments.Top | Segments.RightTop | 
				Segments.LeftTop | Segments.Middle | Segments.RightBottom | 
				Segments.Bottom | Segments.LeftBottom);
			CharSegments.Add('9', (int)(Segments.Top | Segments.RightTop | 
				Segments.LeftTop | Segments.Middle | Segments.RightBottom | 
				Segments.Bottom));
			CharSegments.Add(' ', Segments.None);
			CharSegments.Add('-', Segments.Middle);
		}

		/// <summary>
		/// Static field initializers run before the static constructor body, so the table exists
		/// when it is filled even though it is declared below. Keys are chars and values are
		/// segment masks.
		/// </summary>
		static Hashtable CharSegments = new Hashtable();

		/// <summary>
		/// Geometry settings in drawing units. The DefaultValue attributes on the matching
		/// properties repeat these initial values and must stay in step with them.
		/// </summary>
		int digitWidth = 12;
		int digitHeight = 24;
		int digitSpace = 3;
		int segmentThickness = 2;
		int segmentSpace = 1;
		Color activeColor = Color.Lime;
		Color inactiveColor = Color.DarkGreen;

		/// <summary>
		/// Cached segment outlines relative to the digit's top-left corner, indexed in Segments bit
		/// order. Null means CalculateRegions must rebuild them before painting.
		/// </summary>
		Mathematics.Vector[][] segmentPaths;

		public DigitsDisplay()
		{
		}

		public DigitsDisplay(Color activeColor, int digitHeight, int digitSpace, int digitWidth, 
			Color inactiveColor, int segmentSpace, int segmentThickness)
		{
			this.activeColor = activeColor;
			this.digitHeight = digitHeight;
			this.digitSpace = digitSpace;
			this.digitWidth = digitWidth;
			this.inactiveColor = inactiveColor;
			this.segmentSpace = segmentSpace;
			// Goes through the property setter, whose ClearRegions call has no extra effect here
			// because no outlines have been built yet.
			this.SegmentThickness = segmentThickness;
		}

		private void ClearRegions()
		{
			segmentPaths = null;
		}

		private void AddSegmentRegion(int num, Mathematics.Vector[] path)
		{
		}

		/// <summary>
		/// Builds the outlines only when the cache is empty. Each bar is a trapezoid whose outer
		/// edge lies on the digit border and whose inner edge is inset by segmentThickness, while
		/// segmentSpace trims the ends. With the defaults (12 x 24, thickness 2, space 1), the top
		/// bar is (1,0),(11,0),(9,2),(3,2) and the upper-left bar is (0,1),(0,11),(2,9),(2,3).
		/// </summary>
		private void CalculateRegions()
		{
			if (this.segmentPaths == null)
			{
				this.segmentPaths = new Mathematics.Vector[7][];
				// Both halves use integer division before widening to decimal, so odd values round
				// down: height 25 gives 12 and thickness 3 gives 1.
				decimal halfHeight = this.digitHeight/2;
				decimal halfThickness = this.segmentThickness/2;
				this.segmentPaths[0] = new Mathematics.Vector[4];
				this.segmentPaths[0][0] = new Mathematics.Vector(this.segmentSpace, 0);
				this.segmentPaths[0][1] = new Mathematics.Vector(digitWidth - this.segmentSpace, 0);
				this.segmentPaths[0][2] = new Mathematics.Vector
					(digitWidth - this.segmentSpace - this.segmentThickness, this.segmentThickness);
				this.segmentPaths[0][3] = new Mathematics.Vector
					(this.segmentSpace + this.segmentThickness, this.segmentThickness);

				// The bottom bar mirrors the top one against y = digitHeight, with its inner edge
				// at digitHeight - segmentThickness.
				this.segmentPaths[1] = new Mathematics.Vector[4];
				this.segmentPaths[1][0] = new Mathematics.Vector(this.segmentSpace, digitHeight);
				this.segmentPaths[1][1] = new Mathematics.Vector(digitWidth - this.segmentSpace, digitHeight);
				this.segmentPaths[1][2] = new Mathematics.Vector
					(digitWidth - this.segmentSpace - this.segmentThickness, 
					digitHeight - this.segmentThickness);
				this.segmentPaths[1][3] = new Mathematics.Vector
					(this.segmentSpace + this.segmentThickness, 
					digitHeight - this.segmentThickness);

				this.segmentPaths[2] = new Mathematics.Vector[4];
				this.segmentPaths[2][0] = new Mathematics.Vector(0, this.segmentSpace);
				this.segmentPaths[2][1] = new Mathematics.Vector(0, halfHeight - this.segmentSpace);
				this.segmentPaths[2][2] = new Mathematics.Vector
					(this.segmentThickness, halfHeight - this.segmentSpace - this.segmentThickness);
				this.segmentPaths[2][3] = new Mathematics.Vector
					(this.segmentThickness, this.segmentSpace + this.segmentThickness);

				this.segmentPaths[3] = new Mathematics.Vector[4];
				this.segmentPaths[3][0] = new Mathematics.Vector(digitWidth, this.segmentSpace);
				this.segmentPaths[3][1] = new Mathematics.Vector(digitWidth, halfHeight - this.segmentSpace);
				this.segmentPaths[3][2] = new Mathematics.Vector
					(digitWidth - this.segmentThickness, halfHeight - this.segmentSpace - this.segmentThickness);
				this.segmentPaths[3][3] = new Mathematics.Vector
					(digitWidth - this.segmentThickness, this.segmentSpace + this.segmentThickness);

				// Lower vertical bars are measured from digitHeight - halfHeight. With height 25
				// and space 1, the upper bars end at y=11 and the lower ones start at y=14, while
				// the middle bar is centred on y=12.
				this.segmentPaths[4] = new Mathematics.Vector[4];
				this.segmentPaths[4][0] = new Mathematics.Vector(0, digitHeight - this.segmentSpace);
				this.segmentPaths[4][1] = new Mathematics.Vector(0, digitHeight - halfHeight + this.segmentSpace);
				this.segmentPaths[4][2] = new Mathematics.Vector
					(this.segmentThickness, digitHeight - halfHeight + this.segmentSpace + this.segmentThickness);
				this.segmentPaths[4][3] = new Mathematics.Vector
					(this.segmentThickness, digitHeight - this.segmentSpace - this.segmentThickness);

				this.segmentPaths[5] = new Mathematics.Vector[4];
				this.segmentPaths[5][0] = new Mathematics.Vector(digitWidth, digitHeight - this.segmentSpace);
				this.segmentPaths[5][1] = new Mathematics.Vector(digitWidth, digitHeight - halfHeight + this.segmentSpace);
				this.segmentPaths[5][2] = new Mathematics.Vector
					(digitWidth - this.segmentThickness, 
					digitHeight - halfHeight + this.segmentSpace + this.segmentThickness);
				this.segmentPaths[5][3] = new Mathematics.Vector
					(digitWidth-segmentThickness, 
					digitHeight - this.segmentSpace - this.segmentThickness);

				// The middle bar is a hexagon pointed at both ends, reaching half a thickness
				// above and below halfHeight. With the defaults its points are
				// (1,12),(2,11),(10,11),(11,12),(10,13),(2,13).
				this.segmentPaths[6] = new Mathematics.Vector[6];
				this.segmentPaths[6][0] = new Mathematics.Vector(this.segmentSpace, halfHeight);
				this.segmentPaths[6][1] = new Mathematics.Vector(this.segmentSpace + halfThickness, halfHeight - halfThickness);
				this.segmentPaths[6][2] = new Mathematics.Vector
					(digitWidth - this.segmentSpace - halfThickness, halfHeight - halfThickness);
				this.segmentPaths[6][3] = new Mathematics.Vector(digitWidth - this.segmentSpace, halfHeight);
				this.segmentPaths[6][4] = new Mathematics.Vector
					(digitWidth - this.segmentSpace - halfThickness, halfHeight + halfThickness);
				this.segmentPaths[6][5] = new Mathematics.Vector
					(this.segmentSpace + halfThickness, halfHeight + halfThickness);
			}
		}
		
		/// <summary>
		/// Requires CalculateRegions to have run. Creates its own brushes per call and fills every
		/// segment, unlit ones in inactiveColor, so the dim shape of all seven bars shows behind
		/// the lit ones.
		/// </summary>
		private void PaintDigit(Graphics g, Mathematics.Vector pos, Segments digit)
		{
			System.Drawing.Brush activeBrush = new SolidBrush(this.activeColor);
			System.Drawing.Brush inactiveBrush = new SolidBrush(this.inactiveColor);
			System.Drawing.Brush b;

			int activeSegments = (int)digit;
			for (int i = 0; i < 7; i++)
			{
				System.Drawing.Point[] path = new System.Drawing.Point[this.segmentPaths[i].Length];
				for (int j = 0; j < path.Length; j++)
				{
					// Offsets each local vertex by the digit position and rounds to whole pixels,
					// because FillPolygon is given integer points here.
					path[j].X = (int)(decimal.Round(this.segmentPaths[i][j].X + pos.X, 0));
					path[j].Y = (int)(decimal.Round(this.segmentPaths[i][j].Y + pos.Y, 0));
				}
				if (this.segmentPaths[i] != null)
				{
					// The lowest bit belongs to the current segment, and shifting right after each
					// fill moves the next segment's bit into place. For '1' (mask 40, binary
					// 101000), segments 3 and 5, the right-hand bars, are lit.
					if ((activeSegments & 1) == 1)
						b = activeBrush;
					else
						b = inactiveBrush;
					g.FillPolygon(b, path);
					activeSegments >>= 1;
				}
			}
			activeBrush.Dispose();
			inactiveBrush.Dispose();
		}

		/// <summary>
		/// Draws text with pos as the top-left corner of the first character. Characters that are
		/// not in the table and are not ':', '.' or ',' are skipped without drawing or advancing.
		/// </summary>
		public void PaintString(Graphics g, Mathematics.Vector pos, string text)
		{
			// Must run before PaintDigit, which reads segmentPaths directly.
			CalculateRegions();

			System.Drawing.Brush activeBrush = new SolidBrush(this.activeColor);
			System.Drawing.Brush inactiveBrush = new SolidBrush(this.inactiveColor);

			char c;
			foreach (char ch in text)
			{
				c = ch;

				if (CharSegments.ContainsKey(c))
				{
					PaintDigit(g, pos, (Segments)CharSegments[c]);
					// Advances by one digit cell plus the gap, which is 15 units per digit with
					// the defaults.
					pos.X += this.digitSpace + this.digitWidth;
				}
				else if (c == ':')
				{
					// A colon is two squares with side segmentThickness, placed at 3/10 and 7/10
					// of the height using integer arithmetic: height 24 gives offsets 7 and 16.
					g.FillRectangle(activeBrush, 
						(int)(decimal.Round(pos.X, 0)), 
						(int)(decimal.Round(pos.Y + (this.digitHeight * 3/10), 0)), 
						(int)(decimal.Round(this.segmentThickness, 0)), 
						(int)(decimal.Round(this.segmentThickness, 0)));
					g.FillRectangle(activeBrush, 
						(int)(decimal.Round(pos.X, 0)), 
						(int)(decimal.Round(pos.Y + (this.digitHeight * 7/10), 0)), 
						(int)(decimal.Round(this.segmentThickness, 0)), 
						(int)(decimal.Round(this.segmentThickness, 0)));
					// A colon takes only one thickness plus the gap in width, so it sits narrower
					// than a digit.
					pos.X += this.digitSpace + this.SegmentThickness;
				}
				else if (c == '.' || c == ',')
				{
					// A dot or comma is a single square whose top is at the digit's bottom edge,
					// so it hangs just below the bottom bar.
					g.FillRectangle(activeBrush, 
						(int)(decimal.Round(pos.X, 0)), 
						(int)(decimal.Round(pos.Y + this.digitHeight, 0)), 
						(int)(decimal.Round(this.segmentThickness, 0)), 
						(int)(decimal.Round(this.segmentThickness, 0)));
					pos.X += this.digitSpace + this.SegmentThickness;
				}
			}
			activeBrush.Dispose();
			inactiveBrush.Dispose();
		}

		/// <summary>
		/// Width, height, thickness and segment spacing all shape the cached outlines, so their
		/// setters drop the cache. A setter clears only on a real change, which keeps the cache
		/// when the same value is assigned again.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(12)]
		[Description("Width of partial digit")]
		public int DigitWidth
		{
			get { return this.digitWidth; }
			set
			{
				if (this.digitWidth != value)
				{
					this.digitWidth = value;
					this.ClearRegions();
				}
			}
		}

		[Category("Appearance")]
		[Description("Height of partial digit")]
		[DefaultValue(24)]
		public int DigitHeight
		{
			get { return this.digitHeight; }
			set
			{
				if (this.digitHeight != value)
				{
					this.digitHeight = value;
					this.ClearRegions();
				}
			}
		}

		[Category("Appearance")]
		[Description("Space between neightbours digits")]
		[DefaultValue(3)]
		public int DigitSpace
		{
			get { return this.digitSpace; }
			set { if (this.digitSpace != value) this.digitSpace = value; }
		}

		[Category("Appearance")]
		[Description("Led segment thickness")]
		[DefaultValue(2)]
		public int SegmentThickness
		{
			get { return this.segmentThickness; }
			set
			{
				if (this.segmentThickness != value)
				{
					this.segmentThickness = value;
					this.ClearRegions();
				}
			}
		}

		[Category("Appearance")]
		[Description("Space between led segments")]
		[DefaultValue(1)]
		public int SegmentSpace
		{
			get { return this.segmentSpace; }
			set
			{
				if (this.segmentSpace != value)
				{
					this.segmentSpace = value;
					this.ClearRegions();
				}
			}
		}

		[Category("Appearance")]
		[Description("Active led color")]
		[DefaultValue(typeof(Color), "Lime")]
		public Color ActiveColor
		{
			get { return this.activeColor; }
			set { if (this.activeColor != value) this.activeColor = value; }
		}

		[Category("Appearance")]
		[Description("Inactive led color")]
		[DefaultValue(typeof(Color), "DarkGreen")]
		public Color InactiveColor
		{
			get { return this.inactiveColor; }
			set { if (this.inactiveColor != value) this.inactiveColor = value; }
		}
	}
}
