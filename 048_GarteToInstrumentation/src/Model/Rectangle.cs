using GarteTo.Framework.Drawing;

namespace GarteTo.Instrumentation.Model
{
	/// <summary>
	/// A rectangle: the figure's rectangle itself.
	/// </summary>
	public class Rectangle : Shape
	{
		protected override void PaintFigure(GraphicStream stream, VectorRectangle bounds)
		{
			// The fill is painted first so that the line lies on top of it.
			if (Fill != null)
				stream.FillRectangle(Fill, bounds);
			if (Stroke != null)
				stream.DrawRectangle(Stroke, bounds);
		}

		protected override bool Contains(Vector point)
		{
			// Tests against the figure's own Bounds, not the bounds given for painting.
			return Bounds.Contains(point);
		}
	}
}
