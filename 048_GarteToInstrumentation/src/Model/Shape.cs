using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Model;
using GarteTo.Framework.Serialization;

namespace GarteTo.Instrumentation.Model
{
	/// <summary>
	/// A figure of an instrument, filled and outlined within a rectangle of <see cref="Size"/>
	/// around <see cref="Center"/>.
	/// </summary>
	public abstract class Shape : Element
	{
		private Vector center = new Vector(150, 150);
		private Vector size = new Vector(300, 300);
		private Fill fill = new SolidFill(Color.White);
		private Stroke stroke = new SimpleStroke(LineStyle.Solid, Color.Black, 1);

		/// <summary>
		/// Gets or sets the center of the figure.
		/// </summary>
		[XSerializable]
		public Vector Center
		{
			get { return center; }
			set { center = value; }
		}

		/// <summary>
		/// Gets or sets the width and height of the figure.
		/// </summary>
		[XSerializable]
		public Vector Size
		{
			get { return size; }
			set { size = value; }
		}

		/// <summary>
		/// Gets or sets the fill; null leaves the figure unfilled.
		/// </summary>
		[XSerializable]
		public Fill Fill
		{
			get { return fill; }
			set { fill = value; }
		}

		/// <summary>
		/// Gets or sets the outline; null leaves the figure unoutlined.
		/// </summary>
		[XSerializable]
		public Stroke Stroke
		{
			get { return stroke; }
			set { stroke = value; }
		}

		/// <summary>
		/// Gets the rectangle of the figure.
		/// </summary>
		protected VectorRectangle Bounds
		{
			get { return new VectorRectangle(center.X - size.X / 2, center.Y - size.Y / 2, size.X, size.Y); }
		}

		/// <summary>
		/// Fills and outlines the figure in its rectangle.
		/// </summary>
		protected abstract void PaintFigure(GraphicStream stream, VectorRectangle bounds);

		/// <summary>
		/// Whether the point, in instrument coordinates, lies in the figure.
		/// </summary>
		protected abstract bool Contains(Vector point);

		public override void Paint(PaintArguments args)
		{
			PaintFigure(args.Stream, Bounds);
		}

		public override VectorRectangle GetBoundedBox()
		{
			return Bounds;
		}

		/// <summary>
		/// Returns the figure when the point, in instrument coordinates, lies in it; otherwise null.
		/// </summary>
		public override IElement GetElementAt(Vector point)
		{
			return Contains(point) ? this : null;
		}

		/// <summary>
		/// Whether the point lies in the ellipse inscribed in <see cref="Bounds"/>.
		/// </summary>
		protected bool EllipseContains(Vector point)
		{
			if (size.X <= 0 || size.Y <= 0)
				return false;
			double x = (point.X - center.X) / (size.X / 2), y = (point.Y - center.Y) / (size.Y / 2);
			return x * x + y * y <= 1;
		}
	}
}
