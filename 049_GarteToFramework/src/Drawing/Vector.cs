using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Drawing
{
    /// <summary>
    /// Represents a vector with X and Y properties.
    /// </summary>
    [TypeConverter(typeof(VectorConverter))]
    public struct Vector
    {
        /// <summary>
        /// Validate is called after each change but does nothing, so NaN and infinity are stored as
        /// given.
        /// </summary>
        private double x;
        private double y;

        /// <summary>
        /// Specifies the <see cref="Double"/> type variable corresponding to the X component of the vector.
        /// </summary>
        [LocalizableDescription("Framework.Desriptions", "Vector.X", "X-direction")]
        [TypeConverter(typeof(MeasuredDoubleConverter))]
        public double X
        {
            get { return x; }
            set { x = value; Validate(); }
        }

        /// <summary>
        /// Specifies the <see cref="Double"/> type variable corresponding to the width of the associated structure.
        /// </summary>
        [Browsable(false)]
        public double Width
        {
            // Width and Height share storage with X and Y, for use as a size.
            get { return x; }
            set { x = value; Validate(); }
        }

        /// <summary>
        /// Specifies the <see cref="Double"/> type variable corresponding to the Y component of the vector.
        /// </summary>
        [LocalizableDescription("Framework.Desriptions", "Vector.Y", "Y-direction")]
        [TypeConverter(typeof(MeasuredDoubleConverter))]
        public double Y
        {
            get { return y; }
            set { y = value; Validate(); }
        }

        /// <summary>
        /// Specifies the <see cref="Double"/> type variable corresponding to the height of the associated structure.
        /// </summary>
        [Browsable(false)]
        public double Height
        {
            get { return y; }
            set { y = value; Validate(); }
        }

        /// <summary>
        /// Gets/sets the vector's component according to the <paramref name="d"/> direction.
        /// </summary>
        [Browsable(false)]
        public double this[Direction d]
        {
            // Any direction other than X reads Y.
            get { return (d == Direction.X) ? X : Y; }
            set { if (d == Direction.X) X = value; else Y = value; }
        }

        /// <summary>
        /// Gets or sets the vector's rotation in the range [0...2*PI).
        /// </summary>
        [Browsable(false)]
        public double Rotation
        {
            get
            {
                // Atan2 gives (-PI, PI]; negatives are shifted up by 2*PI, so (0,-1) gives 3*PI/2.
                // The zero vector gives 0.
                double alpha = Math.Atan2(y, x);
                if (alpha < 0.0)
                    alpha += 2.0 * Math.PI;
                return alpha;
            }
            set
            {
                // Keeps the length and replaces the angle. A zero vector stays zero.
                Vector p = Vector.FromPolar(this.Length, value);
                X = p.x;
                Y = p.y;
            }
        }

        /// <summary>
        /// Gets or sets the Vector's length.
        /// </summary>
        [Browsable(false)]
        public double Length
        {
            get
            {
                return Abs();
            }
            set
            {
                // Keeps the angle and replaces the length. A zero vector has angle 0, so it
                // becomes (value, 0). A negative length points the other way.
                Vector p = Vector.FromPolar(value, this.Rotation);
                X = p.x;
                Y = p.y;
            }
        }

        /// <summary>
        /// Gets the empty vector that is a <see cref="x"/> and <see cref="y"/> equal to zero.
        /// </summary>
        public static Vector Empty
        {
            get { return new Vector(); }
        }

        /// <summary>
        /// Return True when all the properties of a vector are zero.
        /// </summary>
        [Browsable(false)]
        public bool IsEmpty
        {
            get { return ((x == 0.0) && (y == 0.0)); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector"/> structure with the specified X and Y values.
        /// </summary>
        /// <param name="x">Double representing a Horizontal component of the vector.</param>
        /// <param name="y">Double representing a Vertical component of the vector.</param>
        public Vector(double x, double y)
        {
            this.x = x;
            this.y = y;
            Validate();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector"/> structure from the specified 
        /// <see cref="System.Drawing.Point"/> structure.
        /// </summary>
        public Vector(Point point)
            : this(point.X, point.Y)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector"/> structure from the specified 
        /// <see cref="System.Drawing.PointF"/> structure.
        /// </summary>
        public Vector(PointF point)
            : this(point.X, point.Y)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector"/> structure from the specified 
        /// <see cref="System.Drawing.Size"/> structure.
        /// </summary>
        public Vector(Size size)
            : this(size.Width, size.Height)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector"/> structure from the specified 
        /// <see cref="System.Drawing.SizeF"/> structure.
        /// </summary>
        public Vector(SizeF size)
            : this(size.Width, size.Height)
        {
        }

        /// <summary>
        /// Returns the vector corresponding to the specefied <paramref name="Length"/> and <paramref name="angle"/>.
        /// </summary>
        public static Vector FromPolar(double Length, double angle)
        {
            return new Vector(Length * Math.Cos(angle), Length * Math.Sin(angle));
        }

        /// <summary>
        /// Converts the current structure to a <see cref="System.Int32"/> representing its current state.
        /// </summary>
        public override int GetHashCode()
        {
            // Hash of x+y: (1,2) and (2,1) collide, but equal vectors always hash the same.
            return (x + y).GetHashCode();
        }

        /// <summary>
        /// Compares two <see cref="Vector"/> instances to determine if they are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is Vector))
                return false;
            Vector comp = (Vector)obj;
            // This rigmarole is required by the definition of value types
            return (this == comp);
        }

        /// <summary>
        /// Converts the value expressed between the specifed dimensions
        /// </summary>
        public Vector ConvertUnits(Unit fromUnit, Unit toUnit)
        {
            // Multiplies by the ratio of unit factors, so going from a unit with K 10 to one with
            // K 1 turns (2,3) into (20,30).
            double ratio = fromUnit.K / toUnit.K;
            return (this * ratio); ;
        }

        /// <summary>
        /// Returns the vector's length.
        /// </summary>
        public double Abs()
        {
            return Math.Sqrt(x * x + y * y);
        }

        /// <summary>
        /// Quantizes the vector to the given grid specified by a <paramref name="xGrid"/> and a <paramref name="yGrid"/>.
        /// If <paramref name="xGrid"/> or <paramref name="yGrid"/> is zero the correspondent vectors x or y component stays unchanged.
        /// </summary>
        public Vector Quant(double xGrid, double yGrid)
        {
            double newX, newY;
            // A zero grid leaves that component as it is, which avoids dividing by zero.
            if (xGrid != 0)
                newX = Math.Round(x / xGrid) * xGrid;
            else
                newX = x;
            if (yGrid != 0)
                newY = Math.Round(y / yGrid) * yGrid;
            else
                newY = y;

            return new Vector(newX, newY);
        }

        /// <summary>
        /// Quantizes the vector to the given x-grid specified by a <paramref name="xGrid"/> and leaving the y-component unchanged.
        /// </summary>
        public Vector QuantX(double xGrid)
        {
            return Quant(xGrid, 0);
        }

        /// <summary>
        /// Quantizes the vector to the given y-grid specified by a <paramref name="yGrid"/> and leaving the x-component unchanged.
        /// </summary>
        public Vector QuantY(double yGrid)
        {
            return Quant(0, yGrid);
        }

        /// <summary>
        /// Returns a normalized form of a vector.
        /// </summary>
        public Vector GetNormalized()
        {
            // A zero vector normalizes to (1,0), not to zero or NaN.
            return Vector.FromPolar(1.0, this.Rotation);
        }

        /// <summary>
        /// Returns a vector perpendicular to the specified vector.
        /// </summary>
        public Vector GetPerpendicular()
        {
            // Turns (x,y) into (y,-x), a quarter turn clockwise in maths axes, which shows as
            // counter-clockwise on a screen with y pointing down.
            return new Vector(this.y, -this.x);
        }

        /// <summary>
        /// Finds a point on a line which is the closest point for  
        /// the specified vector.
        /// </summary>
        public Vector GetProjection(Vector startPoint, Vector endPoint)
        {
            // A zero-length segment projects every point onto its start point.
            if ((endPoint - startPoint).Length == 0) return startPoint;
            // A horizontal line would make the slope below divide by zero, so its projection just
            // takes the line's y.
            if (endPoint.y == startPoint.y) return new Vector(x, startPoint.y);

            // m is the slope of the perpendicular. A vertical line gives m = 0 and newX =
            // startPoint.x.
            double m = (startPoint.x - endPoint.x) / (endPoint.y - startPoint.y);
            // Intersection of the line with the perpendicular through this point. For the line
            // through (0,0) and (1,1), the point (2,0) projects to (1,1).
            double newX = (m * (startPoint.y - this.y) + startPoint.x + m * m * this.x) / (m * m + 1.0);
            double newY = m * newX + this.y - m * this.x;

            return new Vector(newX, newY);
        }

        /// <summary>
        /// Rotates a vector by a specified angle.
        /// </summary>
        public Vector Rotate(double angle)
        {
            Vector result = new Vector(x, y);
            // Goes through polar form, so the result has small floating-point error.
            result.Rotation += angle;
            return result;
        }

        /// <summary>
        /// Gets the same vector.
        /// </summary>
        public static Vector operator +(Vector v)
        {
            return v;
        }

        /// <summary>
        /// Gets the inflected vector.
        /// </summary>
        public static Vector operator -(Vector v)
        {
            return new Vector(-v.x, -v.y);
        }

        /// <summary>
        /// Returns the vector that is a sum of the received vectors.
        /// </summary>    
        public static Vector operator +(Vector a, Vector b)
        {
            return new Vector(a.x + b.x, a.y + b.y);
        }

        /// <summary>
        /// Returns a vector that is a sum of this and the specified vectors.
        /// </summary>    
        public Vector Add(Vector v)
        {
            return this + v;
        }

        /// <summary>
        /// Returns the vector that is a result of a subtraction between the received vectors.
        /// </summary>    
        public static Vector operator -(Vector a, Vector b)
        {
            return new Vector(a.x - b.x, a.y - b.y);
        }

        /// <summary>
        /// Returns a vector that is a result of a vector subtraction between this vector and the specified vector.
        /// </summary>    
        public Vector Subtract(Vector v)
        {
            return this - v;
        }

        /// <summary>
        /// Returns the vector that is a result of a multiplication of vector by scalar.
        /// </summary>
        public static Vector operator *(double a, Vector v)
        {
            return new Vector(v.x * a, v.y * a);
        }

        /// <summary>
        /// Returns the vector that is a result of a multiplication of vector by scalar.
        /// </summary>
        public static Vector operator *(Vector v, double a)
        {
            return new Vector(v.x * a, v.y * a);
        }

        /// <summary>
        /// Returns a vector that is a result of a multiplication of vector by the specified scalar <paramref name="a"/>.
        /// </summary>
        public Vector Multiply(double a)
        {
            return this * a;
        }

        /// <summary>
        /// Returns scalar product between received vectors.
        /// </summary>
        public static double operator *(Vector a, Vector b)
        {
            return (a.x * b.x + a.y * b.y);
        }

        /// <summary>
        /// Returns scalar product between this and the specified vectors.
        /// </summary>
        public double DotProduct(Vector v)
        {
            return this * v;
        }

        /// <summary>
        /// Returns vector product between received vectors.
        /// </summary>
        public static double operator ^(Vector a, Vector b)
        {
            // Z part of the 3D cross product: positive when b is counter-clockwise from a in maths
            // axes. (1,0)^(0,1) = 1.
            return (a.x * b.y - b.x * a.y);
        }

        /// <summary>
        /// Returns vector product between received this and the specified vectors.
        /// </summary>
        public double CrossProduct(Vector v)
        {
            return this ^ v;
        }

        /// <summary>
        /// Performs division of the vector by the specified scalar and returns a value of <see cref="Vector"/> type.
        /// </summary>
        public static Vector operator /(Vector v, double a)
        {
            // Dividing by zero gives infinite or NaN parts, not an exception.
            return new Vector(v.x / a, v.y / a);
        }

        /// <summary>
        /// Performs division of this by the specified scalar and returns a value of <see cref="Vector"/> type.
        /// </summary>
        public Vector Divide(double a)
        {
            return this / a;
        }

        /// <summary>
        /// Compares two vectors with to check if they have equivolent values.
        /// </summary>
        public static bool operator ==(Vector v1, Vector v2)
        {
            // Exact compare: NaN never equals itself, and 0.0 equals -0.0.
            return ((v1.x == v2.x) && (v1.y == v2.y));
        }

        /// <summary>
        /// Compares the specified vector with the given vector with the exclusion. 
        /// If both double-type components are located inside the interval (-0.000001, 0.000001)
        /// the method returns 'True'. Otherwise it returns 'False'.
        /// </summary>
        public bool EpsEqual(Vector v2)
        {
            double eps = 0.000001;
            return EpsEqual(v2, eps);
        }

        /// <summary>
        /// Compares the given vector with the specified one with the exclusion that is calculated according to the 
        /// given <paramref name="eps"/> value. If both double-type components are located inside the interval (-<paramref name="eps"/>, <paramref name="eps"/>) 
        /// the method returns 'True'. Otherwise it returns 'False'.
        /// </summary>    
        public bool EpsEqual(Vector v2, double eps)
        {
            // Checks the difference of each component against eps on its own, which is a square
            // box, not a circle.
            return (Math.Abs(this.X - v2.X) < eps && Math.Abs(this.Y - v2.Y) < eps);
        }


        /// <summary>
        /// Compares two vectors with to check if they do not have equivolent values.
        /// </summary>
        public static bool operator !=(Vector v1, Vector v2)
        {
            return !(v1 == v2);
        }

        /// <summary>
        /// Converts the current vector to a string value.
        /// </summary>
        public override string ToString()
        {
            // Output uses the current culture and "; " to separate. In cultures whose decimal mark
            // is a comma, the result still splits cleanly on ';'.
            return (x.ToString() + "; " + y.ToString());
        }

        /// <exclude/>
        public string ToString(IFormatProvider provider)
        {
            return (x.ToString(provider) + "; " + y.ToString(provider));
        }

        /// <exclude/>
        public string ToString(string format)
        {
            return (x.ToString(format) + "; " + y.ToString(format));
        }

        /// <exclude/>
        public string ToString(string format, IFormatProvider provider)
        {
            return (x.ToString(format, provider) + "; " + y.ToString(format, provider));
        }

        /// <summary>
        /// Converts a <see cref="String"/> to the vector.
        /// </summary>
        public static Vector Parse(string s)
        {
            // Splits on ';' and reads only the first two parts; extra parts are ignored. Fewer
            // than two parts throws IndexOutOfRangeException, and null throws
            // NullReferenceException.
            string[] ss = s.Split(';');
            return new Vector(double.Parse(ss[0]), double.Parse(ss[1]));
        }

        /// <exclude/>
        public static Vector Parse(string s, IFormatProvider provider)
        {
            string[] ss = s.Split(';');
            return new Vector(double.Parse(ss[0], provider), double.Parse(ss[1], provider));
        }

        /// <exclude/>
        public static Vector Parse(string s, NumberStyles style)
        {
            string[] ss = s.Split(';');
            return new Vector(double.Parse(ss[0], style), double.Parse(ss[1], style));
        }

        /// <exclude/>
        public static Vector Parse(string s, NumberStyles style, IFormatProvider provider)
        {
            string[] ss = s.Split(';');
            return new Vector(double.Parse(ss[0], style, provider), double.Parse(ss[1], style, provider));
        }

        /// <summary>
        /// Creates an implicit conversion from <see cref="System.Drawing.Point"/> to <see cref="Vector"/>.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static implicit operator Vector(Point point)
        {
            return new Vector(point);
        }

        /// <summary>
        /// Creates an implicit conversion from <see cref="System.Drawing.PointF"/> to <see cref="Vector"/>.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static implicit operator Vector(PointF point)
        {
            return new Vector(point);
        }

        /// <summary>
        /// Creates an implicit conversion from <see cref="System.Drawing.Size"/> to <see cref="Vector"/>.
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static implicit operator Vector(Size size)
        {
            return new Vector(size);
        }

        /// <summary>
        /// Creates an implicit conversion from <see cref="System.Drawing.SizeF"/> to <see cref="Vector"/>.
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static implicit operator Vector(SizeF size)
        {
            return new Vector(size);
        }

        /// <summary>
        /// Creates an implicit conversion from <see cref="Vector"/> to <see cref="System.Drawing.PointF"/>.
        /// </summary>
        /// <param name="vector"></param>
        /// <returns></returns>
        public static implicit operator PointF(Vector vector)
        {
            // Converting to float loses precision and can overflow to infinity.
            return new PointF((float)vector.x, (float)vector.y);
        }

        /// <summary>
        /// Creates an implicit conversion from <see cref="Vector"/> to <see cref="System.Drawing.SizeF"/>.
        /// </summary>
        /// <param name="vector"></param>
        /// <returns></returns>
        public static implicit operator SizeF(Vector vector)
        {
            return new SizeF((float)vector.x, (float)vector.y);
        }

        /// <summary>
        /// Creates an explicit conversion from <see cref="Vector"/> to <see cref="System.Drawing.Point"/>.
        /// </summary>
        /// <param name="vector"></param>
        /// <returns></returns>
        public static explicit operator Point(Vector vector)
        {
            // The int cast cuts toward zero, so (-1.7, 2.9) becomes (-1, 2). Values out of range
            // give an undefined result unchecked.
            return new Point((int)vector.x, (int)vector.y);
        }

        /// <summary>
        /// Creates an explicit conversion from <see cref="Vector"/> to <see cref="System.Drawing.Size"/>.
        /// </summary>
        /// <param name="vector"></param>
        /// <returns></returns>
        public static explicit operator Size(Vector vector)
        {
            return new Size((int)vector.x, (int)vector.y);
        }

        /// <summary>
        /// Truncates the vector converting it to <see cref="System.Drawing.Point"/>.
        /// </summary>
        /// <returns></returns>
        public Point Truncate()
        {
            return new Point((int)x, (int)y);
        }

        /// <summary>
        /// Truncates the vector converting it to <see cref="System.Drawing.Size"/>.
        /// </summary>
        /// <returns></returns>
        public Size TruncateSize()
        {
            return new Size((int)x, (int)y);
        }

        void Validate()
        {
        }

        /// <summary>
        /// Converts the <paramref name="angle"/> to degrees.
        /// </summary>
        /// <param name="angle"></param>
        public static double ToDegrees(double angle)
        {
            // Takes radians; PI/2 gives 90.
            return angle / Math.PI * 180;
        }

        /// <summary>
        /// Converts the <paramref name="angle"/> to radians.
        /// </summary>
        /// <param name="angle"></param>
        public static double ToRadians(double angle)
        {
            return angle * Math.PI / 180;
        }
    }
}
