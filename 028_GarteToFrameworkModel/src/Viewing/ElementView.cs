namespace GarteTo.Framework.Model.Viewing
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using GarteTo.Framework.Drawing;

	/// <summary>
	/// Представление одного элемента (например, редактируемого в дизайнере): показывает
	/// прямоугольник элемента <see cref="Element"/> в масштабе <see cref="View.Zoom"/>.
	/// </summary>
	/// <exclude/>
	[ExcludeDocumentation]
	public class ElementView : View
	{
		private IElement element;

		/// <summary>
		/// Создает представление элемента.
		/// </summary>
		public ElementView(IElement element, ViewManager manager): base(manager)
		{
			this.element = element;
			this.minMargin = 4 * this.DocumentDPI / this.ScreenDPI;
		}

		/// <summary>
		/// Отображаемый элемент.
		/// </summary>
		public IElement Element
		{
			get{return this.element;}
		}

		/// <summary>
		/// Pixels per internal unit at scale 1.
		/// </summary>
		private double PixelsPerUnit
		{
			get{return this.ScreenDPI / this.DocumentDPI;}
		}

		protected override Vector VisibleAreaSizeToScreen
		{
			get{return this.ScaleToScreen(this.element.GetBoundedBox().Size * this.PixelsPerUnit);}
		}

		protected override Vector LocationToScreen
		{
			get{return Vector.Empty;}
		}

		/// <summary>
		/// An element smaller than the client area is centred; a larger one may move only between
		/// the margins.
		/// </summary>
		protected override Vector ReCalculateOrigin(Vector value)
		{
			return SinglePageView.ClampOrigin(value, this.Manager.ClientSize, this.VisibleAreaSizeToScreen, this.minMargin);
		}

		/// <summary>
		/// The element and its children share one coordinate system, so the element argument does
		/// not change the conversion.
		/// </summary>
		public override Vector ToView(IElement element, Vector point)
		{
			return this.Origin + this.ScaleToScreen(point * this.PixelsPerUnit);
		}

		public override Vector ToElement(IElement element, Vector point)
		{
			return this.ScaleFromScreen(point - this.Origin) / this.PixelsPerUnit;
		}

		public override IElement GetElementAt(Vector point)
		{
			return this.element.GetElementAt(this.ToElement(this.element, point));
		}

		public override IElementCollection GetIncludingElements(VectorRectangle bounds)
		{
			IElementCollection elements = new IElementCollection();
			this.FindIntersectingElements(elements, bounds, this.element);
			return elements;
		}

		/// <summary>
		/// Moves the origin by the least amount that brings the element's bounds into the client
		/// area.
		/// </summary>
		public override void EnsureVisible(IElement element)
		{
			this.Origin = this.Origin + SinglePageView.GetVisibleShift(this.GetElementBounds(element), this.Manager.ClientSize);
		}

		/// <summary>
		/// The stream is moved to the origin and scaled by the zoom; the element's rectangle is
		/// painted white with a grey frame, then the element in its own coordinates.
		/// </summary>
		public override void Paint(PaintArguments args)
		{
			Vector origin = this.Origin / this.PixelsPerUnit;
			Matrix matrix = new Matrix();
			try
			{
				matrix.Translate((float)origin.X, (float)origin.Y);
				matrix.Scale((float)this.Zoom.Scale, (float)this.Zoom.Scale);
				args.Stream.Transform(matrix);
			}
			finally
			{
				matrix.Dispose();
			}

			VectorRectangle clip = args.ClipRectangle;
			clip = new VectorRectangle(this.ToElement(this.element, clip.Location), this.ScaleFromScreen(clip.Size) / this.PixelsPerUnit);
			VectorRectangle bounds = this.element.GetBoundedBox();
			args.Stream.FillRectangle(Color.White, bounds);
			args.Stream.DrawRectangle(Color.Gray, bounds);
			this.element.Paint(new PaintArguments(args.Stream, clip, args.Context));
		}
	}
}
