/*
 * Draws a report shape by handing it to the shape-specific adapter that a MediaShapes instance,
 * built from the same document options, picks for it. Shapes without a style draw nothing.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Xps;
using System.Windows.Controls;
using DIPoint = System.Drawing.Point;
using DISize = System.Drawing.SizeF;
using DIRectangle = System.Drawing.RectangleF;
using DIImage = System.Drawing.Image;
using DIBitmap =System.Drawing.Bitmap;
using Point = System.Windows.Point;
using Size = System.Windows.Size;
using Rectangle = System.Windows.Shapes.Rectangle;
using Image = System.Windows.Controls.Image;
using Canvas = System.Windows.Controls.Canvas;
using Win = System.Windows;

namespace GarteTo.Reporting.Export.Xps.Adapters
{
	/// <summary>
	/// ќтрисовывает фигуру
	/// </summary>
	public class ShapeXpsAdapter : BoxXpsAdapter
	{
		/// <summary>
		/// Built once per adapter and reused for every shape this adapter renders.
		/// </summary>
		private readonly MediaShapes shapes;

		public ShapeXpsAdapter(Options documentOptions) : base (documentOptions)
		{
			shapes = new MediaShapes(documentOptions);
		}

		/// <summary>
		/// ќтрисовывает контрол дл€ медиа.
		/// </summary>
        /// <param name="canvas">ѕанель, на которой отрисовывают контрол.</param>
		/// <param name="control"> оторому отрисовывают.</param>
		/// <param name="fills">јдаптер заполнений.</param>
		public override void Render(Canvas canvas, ReportControl control, MediaFill fills)
		{
			// The control is expected to be a Shape.
			var shape = control as Shape;

			if (shape.ShapeStyle != null)
			{
				shapes.GetShapeAdapter(shape).DrawShape(canvas, shape, fills);
			}
		}
	}
}
