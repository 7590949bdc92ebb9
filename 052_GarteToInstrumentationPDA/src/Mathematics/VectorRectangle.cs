/*
 * Holds a rectangle as decimal position and size, which the controls use to build shapes before
 * turning them into integer GDI+ rectangles. Edges, corners and centers are derived on demand from
 * the four stored fields. Location and Size hand out Vector values that can be quantized and
 * recombined. Width and Height may be negative; PositiveRectangle turns such a rectangle into one
 * covering the same area with non-negative size, before it is rounded or truncated for drawing.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace GarteTo.InstrumentationPDA.Mathematics
{
    public struct VectorRectangle
    {
        public VectorRectangle(decimal x, decimal y, decimal width, decimal height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public VectorRectangle(Vector location, Vector size)
            : this(location.X, location.Y, size.X, size.Y)
        {
        }

        public VectorRectangle(Rectangle rect)
            :this(rect.X, rect.Y, rect.Width, rect.Height)
        {
        }

        public VectorRectangle(RectangleF rect)
            : this((decimal)rect.X, (decimal)rect.Y, (decimal)rect.Width, (decimal)rect.Height)
        {
        }

        public decimal X
        {
            get { return x; }
            set { x = value; }
        }

        public decimal Y
        {
            get { return y; }
            set { y = value; }
        }

        public decimal Width
        {
            get { return width; }
            set { width = value; }
        }

        public decimal Height
        {
            get { return height; }
            set { height = value; }
        }

        public Vector Location 
        {
            get { return new Vector(x, y); }
            set 
            {
                x = value.X;
                y = value.Y;
            }
        }

        public Vector Size
        {
            get { return new Vector(width, height); }
            set
            {
                width = value.X;
                height = value.Y;
            }
        }

        public decimal Top { get { return y; } }
        /// <summary>
        /// With a negative height, Bottom lies above Top; likewise, with a negative width, Right
        /// lies left of Left.
        /// </summary>
        public decimal Bottom { get { return y + height; } }
        public decimal Left { get { return x; } }
        public decimal Right { get { return x + width; } }

        public Vector TopLeft { get { return new Vector(Left, Top); } }
        public Vector BottomLeft { get { return new Vector(Left, Bottom); } }
        public Vector TopRight { get { return new Vector(Right, Top); } }
        public Vector BottomRight { get { return new Vector(Right, Bottom); } }

        /// <summary>
        /// Decimal halving keeps fractions: x 0 with width 5 gives a center of 2.5.
        /// </summary>
        public decimal CenterX { get { return x + width / 2; } }
        public decimal CenterY { get { return y + height / 2; } }
        public Vector TopCenter { get { return new Vector(CenterX, Top); } }
        public Vector BottomCenter { get { return new Vector(CenterX, Bottom); } }
        public Vector LeftCenter { get { return new Vector(Left, CenterY); } }
        public Vector RightCenter { get { return new Vector(Right, CenterY); } }
        public Vector Center { get { return new Vector(CenterX, CenterY); } }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public decimal Area()
        {
            return width * height;
        }

        /// <summary>
        /// Points on the edges count as inside. With a negative width or height, no point can pass
        /// both bounds on that axis, so the result is false for every point.
        /// </summary>
        public bool Contains(Vector v)
        {
            bool res = false;
            if ((Left <= v.X && v.X <= Right && Top <= v.Y && v.Y <= Bottom))
                res = true;
            else
                res = false;
            return res;
        }

        /// <summary>
        /// For example, x = 10 with width = -4 gives Left 10 and Right 6, so the result starts at 6
        /// with width 4. Y and height are handled the same way.
        /// </summary>
        public VectorRectangle PositiveRectangle()
        {
            decimal _x = Math.Min(Left, Right);
            decimal _y = Math.Min(Top, Bottom);
            decimal _absX = Math.Abs(Width);
            decimal _absY = Math.Abs(Height);
            return new VectorRectangle(_x, _y, _absX, _absY);
        }

        /// <summary>
        /// Location and Size are snapped separately, so the right edge is the rounded x plus the
        /// rounded width. With x 3 and width 3 on a grid of 5, this gives x 5 and width 5, so right
        /// is 10. Snapping the right edge 6 by itself would have given 5.
        /// </summary>
        public VectorRectangle Quant(decimal xGrid, decimal yGrid)
        {                       
            return new VectorRectangle(Location.Quant(xGrid, yGrid),
                Size.Quant(xGrid, yGrid));
        }

        public VectorRectangle QuantX(decimal xGrid)
        {
            return new VectorRectangle(Location.QuantX(xGrid),
                Size.QuantX(xGrid));
        }

        public VectorRectangle QuantY(decimal yGrid)
        {            
            return new VectorRectangle(Location.QuantY(yGrid),
                Size.QuantY(yGrid));
        }

        [Browsable(false)]
        public bool IsEmpty 
        { 
            get 
            {
                // Only the size matters. A rectangle at any position with zero width and height is
                // empty, but a 0 by 5 rectangle is not.
                return width == 0 && height == 0;
            }
        }


        #region Operators
        
        public override bool Equals(object o)
        {
            // Any object that is not a boxed VectorRectangle, including null, makes the cast
            // throw. The catch turns that exception into false.
            try 
            {
                return this == (VectorRectangle)o;
            }
            catch
            {
                return false;
            }
        }

        public static bool operator ==(VectorRectangle v1, VectorRectangle v2) 
        {
            // Relies on Vector equality, so all four decimals must match exactly.
            return v1.Location == v2.Location && v1.Size == v2.Size;
        }

        public static bool operator !=(VectorRectangle v1, VectorRectangle v2) 
        {
            return v1.Location != v2.Location || v1.Size != v2.Size;
        }

        public override string ToString()
        {
            return "{(" + Location + ";" + Size + "}";
        }

        // Implicit Operators
        public static implicit operator VectorRectangle(Rectangle rect)
        {
            return new VectorRectangle(rect);
        }

        public static implicit operator VectorRectangle(RectangleF rect)
        {
            return new VectorRectangle(rect);
        }

        public static implicit operator RectangleF(VectorRectangle rect)
        {
            // Converting to float keeps only about seven significant digits of each field.
            return new RectangleF((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height);
        }

        // Explicit Operators
        public static explicit operator Rectangle(VectorRectangle rect)
        {
            return new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);            
        }

        #endregion

        private decimal x,y,width,height;

        // Converters
        public Rectangle Truncate()
        {
            // The casts drop fractions toward zero, so (2.9, -1.5, 10.7, 4.2) becomes (2, -1, 10,
            // 4).
            return new Rectangle((int)x, (int)y, (int)width, (int)height);
        }

        public Rectangle Round()
        {
            // Rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4. Slider calls this after
            // PositiveRectangle.
            return new Rectangle(
                (int)Math.Round(x, 0),
                (int)Math.Round(y, 0),
                (int)Math.Round(width, 0),
                (int)Math.Round(height, 0));
        }
    }
}
