using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Represents base class for polygon shapes 
	/// </summary>
	public abstract class PolygonShape: ShapeBase
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="PolygonShape"/> class. 
		/// </summary>
		public PolygonShape():base() {}
		#endregion // Constructor

		#region Methods
		/// <summary>
		/// Gets an array of points of figure
		/// </summary>
		/// <param name="location">The location of figure</param>
		/// <param name="size">The size of figure</param>
		/// <returns>An array of points of figure</returns>
		public abstract Vector[] GetPoints(Vector location, Vector size);

		/// <summary>
		/// Creates a figure according to the rectangle
		/// </summary>
		/// <param name="rect">A rectangle which holds the size of figure</param>
		/// <returns>Graphics path which determines the figure</returns>
		public override GraphicsPath CreatePath(RectangleF rect)
		{
			GraphicsPath result = new GraphicsPath();
			// The rectangle's top-left corner and its size are passed as vectors; each subclass
			// returns absolute points, not offsets.
			Vector[] points = this.GetPoints(rect.Location, rect.Size);
			// An empty or null point list is treated as a bug in the subclass and throws, rather
			// than giving back an empty path.
			if (points == null || points.Length == 0)
				throw new InvalidOperationException("No points to create GraphicsPath");

			PointF[] pointsF = new PointF[points.Length];
			for (int i = 0; i < points.Length; i ++)
				pointsF[i] = points[i];

			// AddPolygon closes the figure itself, so subclasses must not repeat the first point
			// at the end.
			result.AddPolygon(pointsF);
			return result;
		}
		#endregion // Methods
	}
}
