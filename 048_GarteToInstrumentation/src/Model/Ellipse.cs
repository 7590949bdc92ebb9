/*
 * Paints a shape as the ellipse inscribed in its rectangle, and hit-tests points against that same
 * ellipse.
 */
using GarteTo.Framework.Drawing;

namespace GarteTo.Instrumentation.Model
{
	/// <summary>
	/// An ellipse inscribed in the figure's rectangle.
	/// </summary>
	public class Ellipse : Shape
	{
		protected override void PaintFigure(GraphicStream stream, VectorRectangle bounds)
		{
			// Filling before outlining keeps the outline on top; a null fill or stroke skips that
			// step.
			if (Fill != null)
				stream.FillEllipse(Fill, bounds);
			if (Stroke != null)
				stream.DrawEllipse(Stroke, bounds);
		}

		protected override bool Contains(Vector point)
		{
			return EllipseContains(point);
		}
	}
}
