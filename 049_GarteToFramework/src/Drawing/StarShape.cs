using System;
using System.Drawing.Drawing2D;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Represents a star shape
	/// </summary>
	public class StarShape : PolygonShape
	{
		#region Fields
		private double startAngle;
		private bool keepRoundForm;
		private short points = 5;
		/// <summary>
		/// The float literal makes this about 0.3799999952 rather than 0.38; the setter also stores
		/// float precision, so values compare the same.
		/// </summary>
		private double internalRadius = 0.38f;
		#endregion // Fields

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="StarShape"/> class
		/// </summary>
		public StarShape() : this(5, 0.38, 0) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="StarShape"/> class
		/// with specified number of points, radius of internal circle and start angle
		/// </summary>
		/// <param name="points">The points number of star</param>
		/// <param name="internalRadius">The radius of internal circle</param>
		/// <param name="startAngle">The start angle of star</param>
		public StarShape(short points, double internalRadius, double startAngle)
		{
			// Goes through the setters, so the range checks apply here too; the default
			// constructor's values pass them.
			this.Points = points;
			this.InternalRadius = internalRadius;
			this.StartAngle = startAngle;
		}
		#endregion // Constructors

		#region Properties
		/// <summary>
		/// Gets or sets the points count of star
		/// </summary>
		[LocalizableDescription("Framework.Desriptions", "StarShape.Points", "Determines the points count of star")]
		[XSerializable]
		public short Points
		{
			get { return this.points; }
			set 
			{
				if (this.points == value) return;
				// At least 3 points are needed; fewer throws. Setting the current value returns
				// early without checking.
				if (value < 3)
					throw ExceptionBuilder.ArgumentLessLimitation("Points", 3);
				this.points = value;
			}
		}

		/// <summary>
		/// Gets or sets the radius of internal circle
		/// </summary>
		[XSerializable]
		[LocalizableDescription("Framework.Desriptions", "StarShape.InternalRadius", "Determines the radius inscribed circle.")]
		public double InternalRadius
		{
			get { return this.internalRadius; }
			set 
			{
				if (this.internalRadius == value) return;
				// This is the inner radius as a fraction from 0 to 1 of the outer radius. It is
				// rounded to float precision, so reading it back may not give exactly what was
				// set.
				if (value < 0 || value > 1)
					throw ExceptionBuilder.ArgumentOutOfSpecificRange("value", 0, 1);
				this.internalRadius = (float)value;
			}
		}

		/// <summary>
		/// Gets or sets the start angle of star
		/// </summary>
		[XSerializable]
		[LocalizableDescription("Framework.Desriptions", "StarShape.StartAngle", "Determines the rotation angle of star.")]
		public double StartAngle
		{
			get { return this.startAngle; }
			set 
			{
				if (this.startAngle == value) return;
				this.startAngle = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which determinates the form of star (round or ellipse)
		/// </summary>
		[LocalizableDescription("Framework.Desriptions", "StarShape.KeepRoundForm", "Determinates form (round or ellipse) of star.")]
		[XSerializable]
		public bool KeepRoundForm
		{
			get { return this.keepRoundForm; }
			set { this.keepRoundForm = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Gets an array of points of figure
		/// </summary>
		/// <param name="location">The location of figure</param>
		/// <param name="size">The size of figure</param>
		/// <returns>An array of points of figure</returns>
		public override Vector[] GetPoints(Vector location, Vector size)
		{
			// Each star point needs an outer vertex and an inner vertex, so 5 points give 10
			// vertices.
			Vector[] result = new Vector[points * 2];
			Vector center = location + size / 2;
			double radiusX = size.X / 2;
			double radiusY = size.Y / 2;
			// When set, the smaller half-axis is used for both, so the star stays round inside a
			// rectangle that is not square.
			if (this.keepRoundForm)
				radiusX = radiusY = Math.Min(radiusX, radiusY);
			for (int i = 0; i < result.Length; i++)
			{
				// StartAngle is in degrees. Subtracting π/2 puts vertex 0 straight up (screen y
				// points down), and vertices step clockwise by 360/(2·points) degrees, which is
				// 36° for 5 points.
				double angle = Math.PI * startAngle / 180 + 2 * i * Math.PI / result.Length - Math.PI / 2;
				Vector relatPoint = new Vector(radiusX * Math.Cos(angle), radiusY * Math.Sin(angle));
				// Odd vertices are the inner ones, pulled in toward the centre.
				if (i % 2 == 1)
					relatPoint *= this.internalRadius;
				result[i] = center + relatPoint;
			}
			return result;
		}

		/// <summary>
		/// Creates duplicate of current shape
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			// The fields are copied straight across, so the setter checks are skipped; the values
			// came from a valid instance.
			return new StarShape()
			{
				internalRadius = this.internalRadius,
				points = this.points,
				startAngle = this.startAngle,
				keepRoundForm = this.keepRoundForm
			};
		}

		/// <summary>
		/// Tests whether two shape objects are equivalent
		/// </summary>
		/// <param name="obj">An object to compare</param>
		/// <returns>true if two objects are equivalent and false in other case</returns>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (GetType() != obj.GetType()) return false;
			StarShape right = (StarShape)obj;
			if (right.points != this.points) return false;
			if (right.startAngle != this.startAngle) return false;
			if (right.internalRadius != this.internalRadius) return false;
			if (right.keepRoundForm != this.keepRoundForm) return false;
			return true;
		}

		/// <summary>
		/// Returns a hash code
		/// </summary>
		/// <returns>A 32-bit signed integer hash code</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion // Methods
	}
}
