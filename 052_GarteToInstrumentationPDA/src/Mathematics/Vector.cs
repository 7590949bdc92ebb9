/*
 * Provides a mutable two-dimensional vector with decimal components, which the controls use for
 * geometry in Cartesian or polar form. Values come in through constructors or implicit conversions
 * from Point, Size and SizeF. They are combined with component-wise operators and go back out
 * through truncating conversions to integer Point and Size. The Direction overloads and the
 * indexer let layout code address the axis named by a Direction, and the other axis, without
 * branching on it. Polar operations go through double-precision Math calls and are cast back to
 * decimal.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace GarteTo.InstrumentationPDA.Mathematics
{
    public struct Vector
    {
        public Vector(decimal x, decimal y)
        {
            this.x = x;
            this.y = y;
        }

        public Vector(Point point)
            : this(point.X, point.Y)
        {
        }

        public Vector(Size size)
            : this(size.Width, size.Height)
        {            
        }
        
        /// <summary>
        /// Casting a float to decimal throws OverflowException for NaN, infinity or values outside
        /// the decimal range.
        /// </summary>
        public Vector(SizeF size)
            : this((decimal)size.Width, (decimal)size.Height)
        {
        }

        /// <summary>
        /// Puts primary on the axis named by direction and secodary on the other axis. Any
        /// Direction other than X counts as Y.
        /// </summary>
        public Vector(Direction direction, decimal primary, decimal secodary)
        {
            if (direction == Direction.X)
            {
                x = primary;
                y = secodary;
            }
            else 
            {
                y = primary;
                x = secodary;
            }
        }

        public Vector(Direction direction, Point point)
            : this(direction, point.X, point.Y)
        {
        }

        /// <summary>
        /// The angle is in radians. Cos and Sin are computed in double and cast back, so results
        /// carry double rounding: length 45 at π/2 gives a tiny nonzero X rather than exactly 0.
        /// </summary>
        public static Vector FromPolar(decimal Lenght, decimal angle)
        {
            return new Vector(Lenght * (decimal)Math.Cos((double)angle),
                Lenght * (decimal)Math.Sin((double)angle));
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object o)
        {
            return base.Equals(o);
        }

        public decimal Abs()
        {
            return (decimal)Math.Sqrt((double)(x * x + y * y));
        }

        /// <summary>
        /// Snaps each component to the nearest multiple of its grid, and a zero grid leaves that
        /// component unchanged. Math.Round on decimal rounds halves to even. So x = 12.5 on a grid
        /// of 5 gives 2.5 → 2 → 10, while 17.5 gives 3.5 → 4 → 20.
        /// </summary>
        public Vector Quant(decimal xGrid, decimal yGrid)
        {
            decimal _x, _y;
            if (xGrid != 0)
                _x = Math.Round(x / xGrid) * xGrid;
            else
                _x = x;
            if (yGrid != 0)
                _y = Math.Round(y / yGrid) * yGrid;
            else
                _y = y;
            return new Vector(_x, _y);
        }

        public Vector QuantX(decimal xGrid)
        {
            decimal _x;
            if (xGrid != 0)
                _x = Math.Round(x / xGrid) * xGrid;
            else
                _x = x;            
            return new Vector(_x, y);
        }

        public Vector QuantY(decimal yGrid)
        {
            decimal _y;            
            if (yGrid != 0)
                _y = Math.Round(y / yGrid) * yGrid;
            else
                _y = y;
            return new Vector(x, _y);
        }

        /// <summary>
        /// Returns the component across the given direction, the opposite of what the indexer
        /// returns.
        /// </summary>
        public decimal GetSecondaryValue(Direction direction)
        {
            if (direction == Direction.X)
                return this.Y;
            else
                return this.X;
        }

        [Browsable(false)]
        public bool IsEmpty
        {
            get { return x == 0 && y == 0; }
        }

        /// <summary>
        /// The default struct value (0, 0), so Empty.IsEmpty is true.
        /// </summary>
        public static readonly Vector Empty = new Vector();

        #region Properties

        public decimal X
        {
            get { return x; }
            set { x = value; }
        }

        [Browsable(false)]
        public decimal Width
        {
            get { return x; }
            set { x = value; }
        }

        public decimal Y
        {
            get { return y; }
            set { y = value; }
        }

        [Browsable(false)]
        public decimal Height
        {
            get { return y; }
            set { y = value; }
        }

        [Browsable(false)]
        public decimal Rotation
        {
            get
            {
                // Atan2 returns a value from -π to π, and negative angles are shifted by 2π so
                // Rotation lies in [0, 2π). For (0, -1) this gives 3π/2; for the zero vector it
                // gives 0.
                double angle = Math.Atan2((double)Y, (double)X);
                if (angle < 0) angle += Math.PI * 2;
                return (decimal)angle;
            }
            set
            {
                // Keeps the current length and recomputes both components. A zero vector stays
                // zero whatever angle is set.
                Vector res = FromPolar(Lenght, value);
                X = res.X;
                Y = res.Y;
            }
        }

        [Browsable(false)]
        public decimal Lenght
        {
            get
            {
                return Abs();
            }
            set
            {
                // Keeps the current direction. On a zero vector Rotation is 0, so setting Lenght
                // to 5 yields (5, 0).
                Vector res = FromPolar(value, Rotation);
                X = res.X;
                Y = res.Y;
            }
        }

        public decimal this[Direction direction]
        {
            get
            {
                if (direction == Direction.X)
                    return X;
                else 
                    return Y;
            }
            set
            {
                if (direction == Direction.X)
                    X = value;
                else 
                    Y = value;
            }
        }

        #endregion

        private decimal x;
        private decimal y;

        #region Operators

        public static Vector operator + (Vector v)
        {
            return v;
        }

        public static Vector operator - (Vector v)
        {
            return new Vector(-v.X, -v.Y);
        }

        public static Vector operator + (Vector a, Vector b)
        {
            return new Vector(a.X + b.X, a.Y + b.Y);
        }

        public static Vector operator - (Vector a, Vector b)
        {
            return new Vector(a.X - b.X, a.Y - b.Y);
        }

        public static Vector operator * (Vector v, decimal a)
        {
            return new Vector(v.X * a, v.Y * a);
        }

        /// <summary>
        /// Multiplies component by component; this is not a dot or cross product. For example, (2,
        /// 3) * (4, 5) = (8, 15).
        /// </summary>
        public static Vector operator * (Vector a, Vector b)
        {
            return new Vector(a.X * b.X, a.Y * b.Y);
        }

        /// <summary>
        /// Decimal division by zero throws DivideByZeroException.
        /// </summary>
        public static Vector operator / (Vector v, decimal a)
        {
            return new Vector(v.X / a, v.Y / a);
        }

        public static bool operator == (Vector v1, Vector v2)
        {
            // Compares the decimals exactly, so results of FromPolar that differ only in their
            // last digits are unequal.
            return v1.X == v2.X && v1.Y == v2.Y;
        }

        public static bool operator != (Vector v1, Vector v2)
        {
            return v1.X != v2.X || v1.Y != v2.Y;
        }

        public override string ToString()
        {
            return "{" + x + ";" + y + "}";
        }

        // Implicit Operators
        public static implicit operator Vector(Point point)
        {
            return new Vector(point);
        }

        public static implicit operator Vector(Size size)
        {
            return new Vector(size);
        }

        public static implicit operator Vector(SizeF size)
        {
            return new Vector(size);
        }

        public static implicit operator SizeF(Vector vector)
        {
            // Converting to float keeps only about seven significant digits.
            return new SizeF((float)vector.X, (float)vector.Y);
        }
        
        // Explicit Operators
        public static explicit operator Point(Vector vector)
        {   
            // Casting decimal to int drops the fraction toward zero, so -2.7 becomes -2. It throws
            // OverflowException outside the int range.
            return new Point((int)vector.X, (int)vector.Y);
        }

        public static explicit operator Size(Vector vector)
        {
            return new Size((int)vector.X, (int)vector.Y);
        }

        #endregion

        // Converters
        public Point Truncate()
        {
            // Uses the same truncation toward zero as the explicit Point conversion.
            return new Point((int)x, (int)y);
        }

        public Size TruncateSize()
        {
            return new Size((int)x, (int)y);
        }
        
    }
}
