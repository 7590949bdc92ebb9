/*
 * Draws a string as segment-style digits on a Graphics object. PaintString clips drawing to the
 * given rectangle and walks the text one character at a time. GetSegments turns each character
 * into a bit mask of nine segments. PaintDigit then reads that mask bit by bit and hands each
 * segment to PaintSegment, using a thick solid pen for set bits and a thin dotted pen for clear
 * bits. The size, spacing and color fields are shared by all three steps and are read at draw
 * time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarteTo.Framework.Drawing {
	/// <exclude/>
	[ExcludeDocumentation]
	public class ZipCodePainter {

		/// <summary>
		/// Bit i of the mask is drawn by PaintSegment case i. For example, Top = 1 is bit 0 (the
		/// top line), BottomSlash = 256 is bit 8 (a diagonal in the lower half), and All = 511 sets
		/// all nine bits.
		/// </summary>
		[Flags]
		private enum Segments {
			Top = 1,
			Bottom = 2,
			LeftTop = 4,
			RightTop = 8,
			LeftBottom = 16,
			RightBottom = 32,
			Middle = 64,
			TopSlash = 128,
			BottomSlash = 256,
			None = 0,
			All = 511
		}

		/// <summary>
		/// Sizes are in page units of the Graphics object, which PaintString sets to
		/// GraphicsUnit.Document. With the defaults, a digit cell is 12 by 24 units.
		/// </summary>
		private double digitWidth = 12;

		private double digitHeight = 24;

		private double digitSpace = 3;

		/// <summary>
		/// Used directly as the width of the inactive pen; the active pen is twice as wide.
		/// </summary>
		private double segmentThickness = 2;

		private double segmentSpace = 1;

		private bool antiAlias = false;

		private Color activeColor = Color.Black;
		private Color inactiveColor = Color.Black;


		/// <exclude/>
		[Category("Appearance")]
		[ExcludeDocumentation]
		[Description("Width of partial digit")]
		[DefaultValue(12)]
		public double DigitWidth {
			get {	return digitWidth;				}
			set {
				if (digitWidth != value) {
					digitWidth = value;
				}
			}
		}

		/// <exclude/>
		[Category("Appearance")]
		[ExcludeDocumentation]
		[Description("Height of partial digit")]
		[DefaultValue(24)]
		public double DigitHeight {
			get {	return digitHeight;				}
			set {
				if (digitHeight != value) {
					digitHeight = value;
				}
			}
		}

		/// <exclude/>
		[Category("Appearance")]
		[ExcludeDocumentation]
		[Description("Space behind neightbours digits")]
		[DefaultValue(3)]
		public double DigitSpace {
			get {	return digitSpace;				}
			set {
				if (digitSpace != value) {
					digitSpace = value;
				}
			}
		}

		/// <exclude/>
		[Category("Appearance")]
		[ExcludeDocumentation]
		[Description("Segment thickness")]
		[DefaultValue(2)]
		public double SegmentThickness {
			get {	return segmentThickness;				}
			set {
				if (segmentThickness != value) {
					segmentThickness = value;
				}
			}
		}

		/// <exclude/>
		[Category("Appearance")]
		[ExcludeDocumentation]
		[Description("Space behind led segments")]
		[DefaultValue(1)]
		public double SegmentSpace {
			get {	return segmentSpace;				}
			set {
				if (segmentSpace != value) {
					segmentSpace = value;
				}
			}
		}

		/// <exclude/>
		[Category("Appearance")]
		[ExcludeDocumentation]
		[Description("Switch antialiasing mode for drawing digits")]
		[DefaultValue(false)]
		public bool AntiAlias {
			get {	return antiAlias;				}
			set {
				if (antiAlias != value) {
					antiAlias = value;
				}
			}
		}
		/// <exclude/>
		[Category("Appearance")]
		[ExcludeDocumentation]
		[Description("Active color")]
		public Color ActiveColor {
			get {	return activeColor;				}
			set {
				if (activeColor != value) {
					activeColor = value;
				}
			}
		}
		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ExcludeDocumentation]
		public bool ShouldSerializeActiveColor() {
			// Follows the designer's ShouldSerialize/Reset convention: the color is written out
			// only when it differs from Lime, and ResetActiveColor sets it back to Lime through
			// the property setter.
			return activeColor != Color.Lime;
		}
		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ExcludeDocumentation]
		public void ResetActiveColor() {
			ActiveColor = Color.Lime;
		}
		/// <exclude/>
		[Category("Appearance")]
		[ExcludeDocumentation]
		[Description("Ininactive color")]
		public Color InactiveColor {
			get {	return inactiveColor;				}
			set {
				if (inactiveColor != value) {
					inactiveColor = value;
				}
			}
		}
		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ExcludeDocumentation]
		public bool ShouldSerializeInactiveColor() {
			return inactiveColor != Color.DarkGreen;
		}
		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ExcludeDocumentation]
		public void ResetInactiveColor() {
			InactiveColor = Color.DarkGreen;
		}
		/// <summary>
		/// Any character not listed here, including letters and spaces, maps to None. Such a
		/// character is drawn with all nine segments dotted and still takes up a digit slot. For
		/// example, '1' gives 8 + 32 + 128 = 168.
		/// </summary>
		private static Segments GetSegments(char c) {
			switch (c) {
				case '0': return Segments.Top | Segments.Bottom | Segments.LeftTop | Segments.RightTop | Segments.LeftBottom | Segments.RightBottom;
				case '1': return Segments.RightTop | Segments.RightBottom | Segments.TopSlash;
				case '2': return Segments.Top | Segments.Bottom | Segments.RightTop | Segments.BottomSlash;
				case '3': return Segments.Top | Segments.Middle | Segments.TopSlash | Segments.BottomSlash;
				case '4': return Segments.LeftTop | Segments.RightTop | Segments.RightBottom | Segments.Middle;
				case '5': return Segments.Top | Segments.Bottom | Segments.LeftTop | Segments.RightBottom | Segments.Middle;
				case '6': return Segments.Bottom | Segments.LeftBottom | Segments.RightBottom | Segments.Middle | Segments.TopSlash;
				case '7': return Segments.Top | Segments.LeftBottom | Segments.TopSlash;
				case '8': return Segments.Top | Segments.Bottom | Segments.LeftTop | Segments.RightTop | Segments.LeftBottom | Segments.RightBottom | Segments.Middle;
				case '9': return Segments.Top | Segments.LeftTop | Segments.RightTop | Segments.Middle | Segments.BottomSlash;
				case '-': return Segments.Middle;
				default: return Segments.None;
			}
		}

		/// <summary>
		/// pos is the top-left corner of the digit cell, and height is half the cell. With the
		/// defaults, the top line runs at y, the middle line at y + 12 and the bottom line at y +
		/// 24. A segment number outside 0 to 8 draws nothing.
		/// </summary>
		private void PaintSegment(Graphics g, PointF pos, Pen p, int segment) {
			double x = pos.X;
			double y = pos.Y;
			double width = digitWidth;
			double height = digitHeight / 2;
			switch (segment) {
				case 0:
					g.DrawLine(p, (float)x, (float)y, (float)(x + width), (float)y);
					break;
				case 1:
					g.DrawLine(p, (float)x, (float)(y + 2 * height), (float)(x + width), (float)(y + 2 * height));
					break;
				case 2:
					g.DrawLine(p, (float)x, (float)y, (float)x, (float)(y + height));
					break;
				case 3:
					g.DrawLine(p, (float)(x + width), (float)y, (float)(x + width), (float)(y + height));
					break;
				case 4:
					g.DrawLine(p, (float)(x), (float)(y + height), (float)x, (float)(y + 2 * height));
					break;
				case 5:
					g.DrawLine(p, (float)(x + width), (float)(y + height), (float)(x + width), (float)(y + 2 * height));
					break;
				case 6:
					g.DrawLine(p, (float)x, (float)(y + height), (float)(x + width), (float)(y + height));
					break;
				case 7:
					g.DrawLine(p, (float)(x + width), (float)(y), (float)(x), (float)(y + height));
					break;
				case 8:
					g.DrawLine(p, (float)(x + width), (float)(y + height), (float)(x), (float)(y + 2 * height));
					break;
			}
		}

		/// <summary>
		/// The fit check runs before drawing, so a digit that does not fit is still drawn and left
		/// to the clip. The false result only stops the caller afterwards. The check is strict: if
		/// the remaining width equals digitWidth, the result is false.
		/// </summary>
		private bool PaintDigit(Graphics g, PointF pos, Segments digit, float rightEdge) {
			int dig = (int)digit;
			bool result = (rightEdge - pos.X) > digitWidth;
			using (Pen onPen = new Pen(activeColor, (float)(2d * segmentThickness)))
			using (Pen offPen = new Pen(inactiveColor, (float)segmentThickness)) {
				// Each pass tests the lowest bit and then shifts it out. For '7', the mask is 1 +
				// 16 + 128 = 145, so segments 0, 4 and 7 get the solid pen and the other six are
				// dotted.
				for (int i = 0; i < 9; i++) {
					onPen.LineJoin = LineJoin.Round;
					offPen.DashStyle = DashStyle.Dot;
					Pen p = ((dig & 1) == 1) ? onPen : offPen;
					PaintSegment(g, pos, p, i);
					dig >>= 1;
				}
			}
			return result;
		}

		/// <exclude/>
		public void PaintString(Graphics g, RectangleF pos, string text) {
			// Starting half a segment thickness lower moves the top line's stroke, which is
			// centered on the line, down into the clip rectangle.
			PointF current = new PointF(pos.Location.X, pos.Location.Y + (float)(segmentThickness/2));
			// This PageUnit and the SmoothingMode set below stay on the caller's Graphics after
			// the method returns; only the clip is reset at the end.
			g.PageUnit = GraphicsUnit.Document;
			if (antiAlias) {
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			}
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			path.AddRectangle(pos);
			g.SetClip(path);
			foreach (char c in text) {
				// The right edge of the rectangle is passed, so the check compares the remaining
				// width from the current X position.
				if (!PaintDigit(g, current, GetSegments(c), pos.Right))
					break;
				// With the defaults, each step is 3 + 12 = 15. In a rectangle 50 wide, digits
				// start at offsets 0, 15, 30 and 45. At offset 45 only 5 units remain, so that
				// digit is drawn clipped and the loop stops.
				current.X += (float)(digitSpace + digitWidth);
			}
			// ResetClip leaves the Graphics object with no clipping at all.
			g.ResetClip();
		}

	}
}
