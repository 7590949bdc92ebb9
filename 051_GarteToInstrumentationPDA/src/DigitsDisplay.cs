/*
 * Draws text as seven-segment digits onto a Graphics surface, with colons, dots and commas drawn
 * as small squares. PaintString walks the text, looks up each character's segment mask in a static
 * table, and passes it to PaintDigit. PaintDigit fills each of the seven polygons in either the
 * active or the inactive color. CalculateRegions builds the polygons lazily from the size settings
 * and caches them in segmentPaths. The geometry setters discard that cache so the next paint
 * rebuilds it, while spacing and colors are read at paint time and need no rebuild.
 */
using System;
using System.Drawing;
using System.Collections;

namespace GarteTo.InstrumentationPDA
{
	using GarteTo.InstrumentationPDA.Mathematics;

   public class DigitsDisplay
   {
      /// <summary>
      /// Default sizes, in drawing units, give a 12 by 24 digit with 3 units between digits.
      /// </summary>
      private int digitWidth = 12;
      private int digitHeight = 24;
      private int digitSpace = 3;
      private int segmentThickness = 2;
      private int segmentSpace = 1;

      private Color activeColor = Color.Lime;
      private Color inactiveColor = Color.DarkGreen; 

      /// <summary>
      /// Holds one polygon per segment, in the same order as the bits of Segments. It is null until
      /// the first paint and after any geometry change.
      /// </summary>
      private Vector[][] segmentPaths;

      public DigitsDisplay()
      {}

	  // Define parameters of digital display
	  // activeColor - color of active segment
	  // digitHeight - height of digit
	  // digitSpace - space between digits
	  // digitWidth - width of digit
	  // inactiveColor - color of inactive segment
	  // segmentSpace - space between segments
	  // segmentThickness - thickness of segment
	  public DigitsDisplay(Color activeColor, int digitHeight, 
		  int digitSpace, int digitWidth,
		  Color inactiveColor, int segmentSpace, 
		  int segmentThickness)
	  {
		  this.activeColor = activeColor;
		  this.digitHeight = digitHeight;
		  this.digitSpace = digitSpace;
		  this.digitWidth = digitWidth;
		  this.inactiveColor = inactiveColor;
		  this.segmentSpace = segmentSpace;
		  // This goes through the property, which also clears the cache. Since segmentPaths is
		  // still null here, the shapes are built from these values on the first paint.
		  this.SegmentThickness = segmentThickness;
	  }

      // Clear the segment regions
      private void ClearRegions()
      {
         // This only drops the cached polygons; CalculateRegions rebuilds them on the next
         // PaintString.
         segmentPaths = null;
      }

      private void AddSegmentRegion(int num, Vector[] path)
      {}

      // Create regions
      private void CalculateRegions()
      {
         // Reuse the cached shapes, which stay valid until a geometry setter clears them.
         if(segmentPaths != null)
         {
            return;
         }

         segmentPaths = new Vector[7][];
         // The division is done on integers before the conversion to decimal, so odd values round
         // down: a height of 25 gives 12, and a thickness of 3 gives a half thickness of 1.
         decimal halfHeight = digitHeight / 2;
         decimal halfThickness = segmentThickness / 2;
         // The top bar is a trapezoid whose outer edge lies on y = 0 and which narrows inward by
         // the thickness. With the defaults (width 12, space 1, thickness 2) its corners are
         // (1,0), (11,0), (9,2) and (3,2).
         segmentPaths[0] = new Vector[] {
            new Vector((decimal)segmentSpace, 0),
            new Vector((decimal)digitWidth - segmentSpace, 0),
            new Vector((decimal)(digitWidth - segmentSpace - segmentThickness), 
            segmentThickness),
            new Vector((decimal)(segmentSpace + segmentThickness), (decimal)segmentThickness) };

         // The bottom bar mirrors the top one against y = digitHeight.
         segmentPaths[1] = new Vector[] {
            new Vector((decimal)segmentSpace, digitHeight),
            new Vector((decimal)digitWidth - segmentSpace, digitHeight),
            new Vector((decimal)(digitWidth - segmentSpace - segmentThickness), 
            digitHeight - segmentThickness),
            new Vector((decimal)(segmentSpace + segmentThickness), 
            (decimal)(digitHeight - segmentThickness)) };

         // The left upper bar runs along x = 0 from segmentSpace down to halfHeight minus
         // segmentSpace. With the defaults it spans y 1 to 11 and is bevelled to y 3 and 9 on its
         // inner side.
         segmentPaths[2] = new Vector[] {
            new Vector(0, (decimal)segmentSpace),
            new Vector(0, halfHeight - segmentSpace),
            new Vector(segmentThickness, halfHeight - segmentSpace - segmentThickness),
            new Vector(segmentThickness, (decimal)(segmentSpace + segmentThickness)) };

         // The right upper bar mirrors the left one against x = digitWidth.
         segmentPaths[3] = new Vector[] {
            new Vector((decimal)digitWidth, (decimal)segmentSpace),
            new Vector((decimal)digitWidth, halfHeight - segmentSpace),
            new Vector((decimal)(digitWidth - segmentThickness), 
            halfHeight - segmentSpace - segmentThickness),
            new Vector((decimal)(digitWidth - segmentThickness), 
            (decimal)(segmentSpace + segmentThickness))  };

         // The lower bars start segmentSpace below the middle; with a height of 24 the left one
         // spans y 13 to 23.
         segmentPaths[4] = new Vector[] {
            new Vector(0, (decimal)(digitHeight - segmentSpace)),
            new Vector(0, digitHeight - halfHeight + segmentSpace),
            new Vector(segmentThickness, 
            digitHeight - halfHeight + segmentSpace + segmentThickness),
            new Vector(segmentThickness, 
            (decimal)(digitHeight - segmentSpace - segmentThickness))  };

         // The right lower bar mirrors the left lower one against x = digitWidth.
         segmentPaths[5] = new Vector[] {
            new Vector(digitWidth, digitHeight - segmentSpace),
            new Vector((decimal)digitWidth, 
            (decimal)digitHeight - halfHeight + segmentSpace),
            new Vector((decimal)(digitWidth - segmentThickness), 
            (decimal)digitHeight - halfHeight + segmentSpace + segmentThickness),
            new Vector((decimal)(digitWidth - segmentThickness), 
            (decimal)(digitHeight - segmentSpace - segmentThickness))  };

         // The middle bar is a hexagon pointed at both ends. With the defaults its points are
         // (1,12), (2,11), (10,11), (11,12), (10,13) and (2,13).
         segmentPaths[6] = new Vector[] {
            new Vector((decimal)segmentSpace, halfHeight),
            new Vector((decimal)segmentSpace + halfThickness, 
            halfHeight - halfThickness),
            new Vector((decimal)(digitWidth - segmentSpace) - halfThickness, 
            halfHeight - halfThickness),
            new Vector((decimal)(digitWidth - segmentSpace), halfHeight),
            new Vector((decimal)(digitWidth - segmentSpace) - halfThickness, 
            halfHeight + halfThickness),
            new Vector((decimal)segmentSpace + halfThickness, 
            halfHeight + halfThickness) };
      }

      // Draw one symbol
      private void PaintDigit(Graphics g, Vector pos, Segments digit)
      {
         // Brushes are made on each call from the current colors, so a color change shows on the
         // next paint without rebuilding the shapes.
         Brush brush = new SolidBrush(activeColor);
         // Segments that are off are still filled, in the inactive color, so unlit segments stay
         // visible.
         Brush blackBrush = new SolidBrush(inactiveColor);
         // The mask is consumed one bit per segment, lowest bit first, so bit i must describe
         // segmentPaths[i]. For '7' the mask is 0x29, which lights segments 0, 3 and 5 (top, right
         // top, right bottom).
         int mask = (int)digit;
         for(int i = 0; i < 7; i++)
         {
            Point[] points = new Point[segmentPaths[i].Length];
            for(int j = 0; j < points.Length; j++)
            {
               // Shape points are relative to the digit's top-left corner. Adding pos and rounding
               // gives whole coordinates, with midpoints going to the even number, so 2.5 becomes
               // 2.
               points[j].X = (int)System.Math.Round(segmentPaths[i][j].X + pos.X, 0);
               points[j].Y = (int)System.Math.Round(segmentPaths[i][j].Y + pos.Y, 0);
            }

            if(segmentPaths[i] != null)
            {
               Brush currentBrush = null;
               if((mask & 0x1) == 1)
               {
                  currentBrush = brush;
               }
               else
               {
                  currentBrush = blackBrush;
               }

               g.FillPolygon(currentBrush, points);

               mask >>= 1;
            }
         }
         brush.Dispose();
         blackBrush.Dispose();
      }

      // The segments of a symbol
      private enum Segments
      {
         /// <summary>
         /// The bit values follow the index order of segmentPaths, which PaintDigit relies on when
         /// it shifts the mask.
         /// </summary>
         Top         = 0x1,
         Bottom      = 0x2,
         LeftTop     = 0x4,
         RightTop    = 0x8,
         LeftBottom  = 0x10,
         RightBottom = 0x20,
         Middle      = 0x40,
         /// <summary>
         /// None lights no segment, while All combines the seven bits into 0x7F.
         /// </summary>
         None        = 0,
         All         = Top | Bottom | 
         LeftTop | RightTop | 
         LeftBottom | RightBottom |
         Middle
      }

      // Maps symbols to their segments
      private static Hashtable CharSegments; 

      static DigitsDisplay()
      {
         // Keys are chars and values are Segments masks. Hashtable.Add throws on a duplicate key,
         // so each character can be registered only once.
         CharSegments = new Hashtable();
         
         // Zero uses every outer segment without the middle bar.
         CharSegments.Add('0', Segments.Top |
            Segments.Bottom | Segments.LeftTop | 
            Segments.RightTop | Segments.LeftBottom | Segments.RightBottom);
         CharSegments.Add('1', Segments.RightTop | Segments.RightBottom);
         CharSegments.Add('2', Segments.Top | Segments.Bottom | Segments.Middle |
            Segments.RightTop | Segments.LeftBottom);
         CharSegments.Add('3', Segments.Top | Segments.Bottom | Segments.Middle |
            Segments.RightBottom | Segments.RightTop);
         CharSegments.Add('4', Segments.Middle | Segments.LeftTop | 
            Segments.RightBottom | Segments.RightTop);
         CharSegments.Add('5', Segments.Bottom | Segments.Top | Segments.Middle |
            Segments.RightBottom | Segments.LeftTop);
         CharSegments.Add('6', Segments.Top | Segments.Bottom | Segments.Middle |
            Segments.RightBottom | Segments.LeftTop | Segments.LeftBottom);
         CharSegments.Add('7', Segments.Top | Segments.RightTop | Segments.RightBottom);
         CharSegments.Add('8', Segments.All);
         CharSegments.Add('9', Segments.Top | Segments.Bottom | Segments.Middle |
            Segments.RightBottom | Segments.RightTop | Segments.LeftTop);
         // A space is drawn with every segment off, so it still takes up a full digit width.
         CharSegments.Add(' ', Segments.None);
         CharSegments.Add('-', Segments.Middle);
      }

      /// <summary>
      /// Draws the symbols starting at the given position.
      /// </summary>
      /// <param name="text">The symbols to draw</param>
	  public void PaintString(Graphics g, Vector pos, string text)
      {
         // This must run before PaintDigit, which reads segmentPaths without building it.
         this.CalculateRegions();
         Brush brush = new SolidBrush(activeColor);
         Brush blackBrush = new SolidBrush(inactiveColor);
         char ch;
         foreach(char cha in text)
         {
            ch = cha;
            // Characters that are neither in the table nor ':', '.' or ',' are skipped without
            // moving the position.
            if(CharSegments.ContainsKey(ch))
            {
               this.PaintDigit(g, pos, (Segments)CharSegments[ch]);
               // Each table character advances by one digit width plus the gap, which is 12 + 3 =
               // 15 with the defaults.
               pos.X += this.digitSpace + digitWidth;
            }
            else if(ch == ':')
            {
               // The colon is two squares of segmentThickness size at 3/10 and 7/10 of the height,
               // computed with integers. For a height of 24 they start 7 and 16 units below pos.Y.
               g.FillRectangle(brush, (int)System.Math.Round(pos.X, 0),
                  (int)System.Math.Round(
                  pos.Y + (decimal)(digitHeight*3/10), 0), 
                  (int)System.Math.Round((decimal)segmentThickness, 0),
                  (int)System.Math.Round((decimal)segmentThickness, 0) );
               g.FillRectangle(brush, (int)System.Math.Round(pos.X, 0), 
                  (int)System.Math.Round(
                  pos.Y + (decimal)(digitHeight*7/10), 0),
                  (int)System.Math.Round((decimal)segmentThickness, 0),
                  (int)System.Math.Round((decimal)segmentThickness, 0) );
               // Separators advance only by the thickness plus the gap, which is 2 + 3 = 5 with
               // the defaults.
               pos.X += this.digitSpace + SegmentThickness;
            }
            else if(ch == '.' || ch == ',')
            {
               // The dot starts at pos.Y plus digitHeight, the outer edge of the bottom bar, so it
               // sits just below the digits.
               g.FillRectangle(brush, (int)System.Math.Round(pos.X, 0), 
                  (int)System.Math.Round(pos.Y  + digitHeight, 0),
                  (int)System.Math.Round((decimal)segmentThickness, 0), 
                  (int)System.Math.Round((decimal)segmentThickness, 0) );
               pos.X += this.digitSpace + SegmentThickness;
            }
         }
         brush.Dispose();
         blackBrush.Dispose();
      }

      /// <summary>
      /// Width of a digit
      /// </summary>
      public int DigitWidth
      {
         get
         {
            return digitWidth;
         }

         set
         {
            if(digitWidth != value)
            {
               digitWidth = value;
               // The width enters every segment's coordinates, so the cached polygons are dropped
               // and rebuilt on the next paint.
               this.ClearRegions();
            }
         }
      }

      /// <summary>
      /// Height of a digit
      /// </summary>
      public int DigitHeight
      {
         get
         {
            return digitHeight;
         }

         set
         {
            if(digitHeight != value)
            {
               digitHeight = value;
               // The height sets the bar positions, so the cached shapes are dropped.
               this.ClearRegions();
            }
         }
      }

      /// <summary>
      /// Space between digits
      /// </summary>
      public int DigitSpace
      {
         get
         {
            return digitSpace;
         }
         set
         {
            // Spacing is only used when PaintString advances the position, so the cached shapes
            // are kept.
            if(digitSpace != value)
            {
               digitSpace = value;
            }
         }
      }

      /// <summary>
      /// Thickness of a segment
      /// </summary>
      public int SegmentThickness
      {
         get
         {
            return segmentThickness;
         }

         set
         {
            if(segmentThickness != value)
            {
               segmentThickness = value;
               // The thickness shapes every bar, so the cache is cleared.
               this.ClearRegions();
            }
         }
      }

      /// <summary>
      /// Space between segments
      /// </summary>
      public int SegmentSpace
      {
         get
         {
            return segmentSpace;
         }
         set
         {
            if(segmentSpace != value)
            {
               int val = value;
               segmentSpace = val;
               // The space insets every bar, so the cache is cleared.
               this.ClearRegions();
            }
         }
      }

      /// <summary>
      /// Color of active segments
      /// </summary>
      public Color ActiveColor
      {
         get
         {
            return activeColor;
         }
         set
         {
            // Colors are only read when brushes are made at paint time, so no cache needs
            // clearing.
            if(activeColor != value)
            {
               activeColor = value;
            }
         }
      }
      /// <summary>
      /// Color of inactive segments
      /// </summary>
      public Color InactiveColor
      {
         get
         {
            return inactiveColor;
         }
         set
         {
            if(inactiveColor != value)
            {
               inactiveColor = value;
            }
         }
      }
   }
}
