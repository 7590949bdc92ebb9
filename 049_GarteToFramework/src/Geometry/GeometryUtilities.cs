/*
 * 2D geometry on Vector: ellipse points and polar radii, line intersections, hit tests for
 * segments, pies, arcs and polygons, bounding boxes and rotation via System.Drawing matrices.
 * GetEllipsePoint and the pie and arc tests take degrees, while GetEllipseRadius, RotateVector and
 * GetTransformMatrix take radians. The arc test builds on the pie test and GetEllipseRadius, and
 * both rotate the point back by the shape's angle with RotateVector before measuring.
 */
using System;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Geometry
{
	/// <exclude/>
	public sealed class GeometryUtilities
	{
		/// <summary>
		/// Above this |tan| the direction counts as vertical, which is within about 0.06 degrees of
		/// 90 or 270.
		/// </summary>
		static readonly double roundingNan = 1000;
		
		public GeometryUtilities()
		{
		}

		/// <summary>
		/// returns point of the ellipse insects with angle.
		/// </summary>
		/// <param name="center">center of ellipse.</param>
		/// <param name="radii">radii of ellipse. x - radius by ox, y - radius by oy.</param>
		/// <param name="angleInDegrees">angle of intersection</param>
		public static Vector GetEllipsePoint(Vector center, Vector radii, double angleInDegrees)
		{
			double a,	// half width		
				b,		// half height
				x,
				y;		// crossing points 
			
			// Wraps degrees into [0, 360), so -90 becomes 270, about 4.712 radians, which the
			// vertical branch below tests for.
			double angle = Math.PI*(((angleInDegrees % 360) + 360) % 360)/180;
			
			a = radii.X;
			b = radii.Y;
			
			double h = Math.Tan(angle);

			if (Math.Abs(h) > roundingNan)
			{
				x = center.X;		// point of intersection pieces of the ellipse and perpendicular line
				if ((angle > 4.69) && (angle < 4.72))
					y = center.Y - b;
				else
					y = center.Y + b;
			}
			else if (radii != Vector.Empty)
			{
				// From y = x·h put into x²/a² + y²/b² = 1, x² = a²b²/(b² + a²h²), and the sign of
				// cos picks the side. Example: a=2, b=1 at 45 degrees gives offsets of about 0.894
				// and 0.894.
				x = center.X + Math.Sqrt((a * a * b * b) / (b * b + a * a * h * h)) * Math.Sign(Math.Cos(angle));
				y = center.Y + (x - center.X) * h;	
			}
			else
			{
				x = center.X;
				y = center.Y;
			}
			return new Vector(x, y);
		}
		
		/// <summary>
		/// Polar radius at angle radians from the box center. Example: a 4×2 box gives 2 at angle 0
		/// and 1 at π/2.
		/// </summary>
		public static double GetEllipseRadius(VectorRectangle ellipseBounds, double angle)
		{
			double  r_y = ellipseBounds.Height / 2,
				r_x = ellipseBounds.Width / 2,
				cos = Math.Cos(angle),
				sin = Math.Sin(angle);
			return (r_x * r_y)/Math.Sqrt(r_y * r_y * cos * cos + r_x * r_x * sin * sin);
		}

		/// <summary>
		/// The point-to-end vector is turned into the segment's frame, so a point on the segment
		/// lands on the x axis within [0, length]; accuracy bounds only the perpendicular offset,
		/// not the ends.
		/// </summary>
		public static bool IsLineIncludePoint(Vector point, Vector sPoint, Vector ePoint, double accuracy)
		{
			Vector delta = ePoint - sPoint;	// line vector
			Vector p = ePoint - point;	// point vector
			p.Rotation = p.Rotation - delta.Rotation; //rotate

			return p.X <= delta.Length && p.X >= 0 && Math.Abs(p.Y) < accuracy;
		}
		/// <summary>
		/// returns crosspoint of two vectors.
		/// </summary>
		public static Vector GetCrossPoint (Vector aStart, Vector aEnd, Vector bStart, Vector bEnd)
		{
			// Intersects the infinite lines, so the result may lie outside the segments. Example:
			// (0,0)-(2,2) and (0,2)-(2,0) have slopes 1 and -1, intercepts 0 and 2, and cross at
			// (1,1).
			Vector vResult = Vector.Empty;

			double kA = (aStart.Y - aEnd.Y) / (aStart.X - aEnd.X);
			double kB = (bStart.Y - bEnd.Y) / (bStart.X - bEnd.X);
			double x = 0;
			double y = 0;            
            // A vertical A takes x from A and y from B's line; the 0.0001 test also catches equal
            // endpoints, whose slope is NaN.
            if (double.IsInfinity(kA) || Math.Abs(aStart.X - aEnd.X) < 0.0001)
            {
                if(!double.IsInfinity(kB))
                {
                    double b = bEnd.Y - kB*bEnd.X;
                    x = aStart.X;
                    y = kB*x + b;
                    vResult = new Vector(x, y);
                    return vResult;
                }
            }

            if(!double.IsInfinity(kA))
            {
                if(double.IsInfinity(kB) || Math.Abs(aStart.X - aEnd.X) < 0.0001)
                {
                    double b = aEnd.Y - kA*aEnd.X;
                    x = bStart.X;
                    y = kA*x + b;
                    vResult = new Vector(x, y);
                    return vResult;
                }
            }

		    // Equal slopes fall through to (0, 0).
		    if (kA != kB)
			{
				double bA = aEnd.Y - kA*aEnd.X;
				double bB = bEnd.Y - kB*bEnd.X;
				x = (bB - bA) / (kA - kB);
				y = kB * x + bB;
			}
            vResult = new Vector(x, y);

			return vResult;
		}

		/// <summary>
		/// The point is rotated back about the center; q ≤ 1 means inside the ellipse with both
		/// radii grown by accuracy, and alpha is its direction in [0, 360) degrees.
		/// </summary>
		public static bool IsPieIncludePoint(Vector point, VectorRectangle bounds, double angle, double startAngle, double sweepAngle, double accuracy)
		{
			double xRadius = bounds.Size.Width / 2 + accuracy;
			double yRadius = bounds.Size.Height / 2 + accuracy;
			Vector p = GeometryUtilities.RotateVector(point, bounds.Center, Vector.ToRadians(-angle)) - bounds.Center;
			double alpha = (Vector.ToDegrees(p.Rotation) + 360) % 360;

			double  q = p.X * p.X / xRadius / xRadius + p.Y * p.Y / yRadius / yRadius;

			double lsAngle = startAngle;
			double lsSweepAngle = sweepAngle;
			
			// Start 30 with sweep -60 becomes start -30 with sweep 60, which is the same slice.
			if (lsSweepAngle < 0)
			{
				lsAngle += lsSweepAngle;
				lsSweepAngle = -lsSweepAngle;
			}
		
			// Example: alpha 10 with start -30 gives an offset of 40, inside a sweep of 60.
			return q <= 1 && (alpha - lsAngle + 360) % 360 <= lsSweepAngle;			
		}
		
		/// <summary>
		/// Inside the pie and within accuracy of the ellipse's polar radius in the point's
		/// direction.
		/// </summary>
		public static bool IsArcIncludePoint(Vector point, VectorRectangle bounds, double angle, double startAngle, double sweepAngle, double accuracy)
		{
			Vector p = RotateVector(point, bounds.Center, Vector.ToRadians(-angle)) - bounds.Center;
			double l = GetEllipseRadius(bounds, p.Rotation);
			return IsPieIncludePoint(point, bounds, angle, startAngle, sweepAngle, accuracy) && Math.Abs(p.Length - l) <= accuracy;
		}

		/// <summary>
		/// True when edge a–b crosses the horizontal ray from p toward smaller x. A point on the
		/// edge gives false, and a vertex at p's height counts only for the edge whose other end is
		/// lower, so a vertex the outline passes through counts once.
		/// </summary>
		private static bool IsCrossSegment(Vector a, Vector b, Vector p)
		{
			double xx = 0;
			double minimum = 0.00001;
	
			if (Math.Abs(a.Y - b.Y) < minimum && Math.Abs(p.Y - a.Y) < minimum && (p.X - a.X) * (p.X - b.X) < 0)
				return false;
			if ((a.Y - p.Y) * (b.Y - p.Y) > 0)
				return false;
			
			xx = b.X - (b.Y - p.Y) / (b.Y - a.Y) * (b.X - a.X);
			
			if (Math.Abs(xx - p.X) < minimum)
				return false;
			
			if (xx < p.X)
			{
				if (Math.Abs(a.Y - p.Y) < minimum && a.Y < b.Y)
					return false;
				
				if (Math.Abs(b.Y - p.Y) < minimum && b.Y < a.Y)
					return false;
				
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Even-odd rule; the closing edge from the last point back to the first is added after the
		/// loop.
		/// </summary>
		public static bool IsIncludePoint(Vector[] polygonPoints, Vector point)
		{
			if (polygonPoints.Length < 3)
				return false;
			int n = 0;
			for (int i = 0; i < polygonPoints.Length - 1; i++)
				n += IsCrossSegment(polygonPoints[i], polygonPoints[i + 1], point) ? 1 : 0;
			n += IsCrossSegment(polygonPoints[0], polygonPoints[polygonPoints.Length - 1], point) ? 1 : 0;
			
			return n % 2 == 1;
		}
		
		public static VectorRectangle GetPolygonBox(Vector[] polygonPoints)
		{
			if (polygonPoints.Length == 0)
				return VectorRectangle.Empty;
			
			double minX = polygonPoints[0].X;
			double minY = polygonPoints[0].Y;
			double maxX = polygonPoints[0].X;
			double maxY = polygonPoints[0].Y;
			
			foreach (Vector v in polygonPoints)
			{
				if (minX > v.X)
					minX = v.X;
				if (minY > v.Y)
					minY = v.Y;
				if (maxX < v.X)
					maxX = v.X;
				if (maxY < v.Y)
					maxY = v.Y;
			}
			return new VectorRectangle(minX, minY, maxX - minX, maxY - minY);
		}

		public static Vector MultiplyVector(Vector v, System.Drawing.Drawing2D.Matrix m)
		{
			// Row-vector form with Elements ordered m11, m12, m21, m22, dx, dy.
			return new Vector(v.X * m.Elements[0] + v.Y * m.Elements[2] + m.Elements[4], v.X * m.Elements[1] + v.Y * m.Elements[3] + m.Elements[5]);
		}

		public static Vector[] TransformVectors(Vector[] v, System.Drawing.Drawing2D.Matrix m)
		{
			// A null matrix returns the input array itself, not a copy.
			if (m == null)
				return v;

			Vector[] resultVectors = new Vector[v.Length];
			for (int i = 0; i < v.Length; i++)
			{
				resultVectors[i] = MultiplyVector(v[i], m);
			}
			return resultVectors;
		}

		public static Vector RotateVector(Vector v, Vector center, double alpha)
		{
			Vector r;
			
			r = v - center;
			r.Rotation = r.Rotation + alpha;

			return r + center;
		}

		/// <summary>
		/// Rotation by angle radians about center in the layout MultiplyVector uses; c1 and c2 keep
		/// center fixed, and the values are narrowed to float.
		/// </summary>
		public static System.Drawing.Drawing2D.Matrix GetTransformMatrix(Vector center, double angle)
		{
			double cosFi = Math.Cos(angle);
			double sinFi = Math.Sin(angle);
			double a11 = cosFi;
			double a12 = sinFi;
			double a21 = -sinFi;
			double a22 = cosFi;
			double c1 = center.X * (1.0 - cosFi) + center.Y * sinFi;
			double c2 = center.Y * (1.0 - cosFi) - center.X * sinFi;
			return new System.Drawing.Drawing2D.Matrix((float)a11, (float)a12, (float)a21, (float)a22, (float)c1, (float)c2);
		}
		
		public static double GetDistance(Vector point1, Vector point2)
		{
			return Math.Sqrt( (point1.X - point2.X) * (point1.X - point2.X) +(point1.Y - point2.Y)*(point1.Y - point2.Y)	); 
		}
	}
}
