namespace GarteTo.Framework.Model.Viewing
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using GarteTo.Framework.Drawing;

	/// <summary>
	/// Представление документа по одной странице: показывает страницу с номером
	/// <see cref="PageNumber"/> в масштабе <see cref="View.Zoom"/>.
	/// </summary>
	/// <exclude/>
	[ExcludeDocumentation]
	public class SinglePageView : DocumentView
	{
		private int pageNumber;

		/// <summary>
		/// Создает представление документа.
		/// </summary>
		public SinglePageView(IDocument document, ViewManager manager): base(document, manager)
		{
			document.Invalidated += new PageInvalidateEventHandler(document_Invalidated);
		}

		/// <summary>
		/// Индекс отображаемой страницы; значение приводится к существующим страницам.
		/// </summary>
		public override int PageNumber
		{
			get{return this.pageNumber;}
			set
			{
				value = Math.Max(0, Math.Min(value, this.Document.Pages.Count - 1));
				if(this.pageNumber != value)
				{
					this.pageNumber = value;
					this.Manager.UpdateView();
					this.Manager.Invalidate();
				}
			}
		}

		/// <summary>
		/// Отображаемая страница или null, если в документе нет страниц.
		/// </summary>
		protected IPage CurrentPage
		{
			get
			{
				if(this.pageNumber >= 0 && this.pageNumber < this.Document.Pages.Count)
				{
					return this.Document.Pages[this.pageNumber] as IPage;
				}
				return null;
			}
		}

		/// <summary>
		/// Pixels per internal unit at scale 1.
		/// </summary>
		private double PixelsPerUnit
		{
			get{return this.ScreenDPI / this.DocumentDPI;}
		}

		protected override Vector VisibleAreaSize
		{
			get
			{
				IPage page = this.CurrentPage;
				return page == null ? Vector.Empty : page.GetBoundedBox().Size;
			}
		}

		protected override Vector VisibleAreaSizeToScreen
		{
			get{return this.ScaleToScreen(this.VisibleAreaSize * this.PixelsPerUnit);}
		}

		protected override Vector LocationToScreen
		{
			get{return Vector.Empty;}
		}

		/// <summary>
		/// A page narrower than the client area is centred; a wider one may move only between the
		/// margins, so neither of its edges leaves a gap wider than minMargin.
		/// </summary>
		protected override Vector ReCalculateOrigin(Vector value)
		{
			return ClampOrigin(value, this.Manager.ClientSize, this.VisibleAreaSizeToScreen, this.minMargin);
		}

		/// <summary>
		/// The origin of an area of the size in a client area of the size, as ReCalculateOrigin
		/// gives it; <see cref="ElementView"/> places its element the same way.
		/// </summary>
		internal static Vector ClampOrigin(Vector value, Vector client, Vector size, double minMargin)
		{
			return new Vector(ClampOrigin(value.X, client.X, size.X, minMargin), ClampOrigin(value.Y, client.Y, size.Y, minMargin));
		}

		private static double ClampOrigin(double value, double client, double size, double minMargin)
		{
			if(client - 2 * minMargin >= size)
			{
				return (client - size) / 2;
			}
			return Math.Min(minMargin, Math.Max(client - minMargin - size, value));
		}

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
			IPage page = this.CurrentPage;
			if(page == null)
			{
				return null;
			}
			return page.GetElementAt(this.ToElement(page, point));
		}

		public override IElementCollection GetIncludingElements(VectorRectangle bounds)
		{
			IElementCollection elements = new IElementCollection();
			IPage page = this.CurrentPage;
			if(page != null)
			{
				this.FindIntersectingElements(elements, bounds, page);
			}
			return elements;
		}

		/// <summary>
		/// Moves the origin by the least amount that brings the element's bounds into the client
		/// area; when the element is larger than the client area its top-left corner wins.
		/// </summary>
		public override void EnsureVisible(IElement element)
		{
			this.Origin = this.Origin + GetVisibleShift(this.GetElementBounds(element), this.Manager.ClientSize);
		}

		/// <summary>
		/// The least move of the origin that brings the bounds into the client area, the top-left
		/// corner winning; <see cref="ElementView"/> uses it too.
		/// </summary>
		internal static Vector GetVisibleShift(VectorRectangle bounds, Vector client)
		{
			Vector shift = Vector.Empty;
			if(bounds.Right > client.X)
			{
				shift.X = client.X - bounds.Right;
			}
			if(bounds.Left + shift.X < 0)
			{
				shift.X = -bounds.Left;
			}
			if(bounds.Bottom > client.Y)
			{
				shift.Y = client.Y - bounds.Bottom;
			}
			if(bounds.Top + shift.Y < 0)
			{
				shift.Y = -bounds.Top;
			}
			return shift;
		}

		/// <summary>
		/// The stream draws in internal units; it is moved to the origin and scaled by the zoom so
		/// that the page paints in its own coordinates.
		/// </summary>
		public override void Paint(PaintArguments args)
		{
			IPage page = this.CurrentPage;
			if(page == null)
			{
				return;
			}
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
			clip = new VectorRectangle(this.ToElement(page, clip.Location), this.ScaleFromScreen(clip.Size) / this.PixelsPerUnit);
			VectorRectangle pageBounds = page.GetBoundedBox();
			args.Stream.FillRectangle(Color.White, pageBounds);
			args.Stream.DrawRectangle(Color.Gray, pageBounds);
			page.Paint(new PaintArguments(args.Stream, clip, args.Context));
		}

		protected override VectorRectangle GetVisibleRegion(PageInvalidateEventArgs args)
		{
			if(args.PageIndex != this.pageNumber)
			{
				return VectorRectangle.Empty;
			}
			if(args.Mode == PageInvalidationMode.RegionInvalidation)
			{
				IPage page = this.CurrentPage;
				return new VectorRectangle(this.ToView(page, args.Region.Location),
					this.ScaleToScreen(args.Region.Size * this.PixelsPerUnit));
			}
			return new VectorRectangle(Vector.Empty, this.Manager.ClientSize);
		}

		/// <summary>
		/// Pages added or removed before the shown one move it; the index is brought back within
		/// the document, and a change on the shown page repaints the view.
		/// </summary>
		private void document_Invalidated(object sender, PageInvalidateEventArgs e)
		{
			if(this.pageNumber >= this.Document.Pages.Count)
			{
				this.pageNumber = Math.Max(0, this.Document.Pages.Count - 1);
			}
			if(e.Mode != PageInvalidationMode.RegionInvalidation || !this.GetVisibleRegion(e).IsEmpty)
			{
				this.Manager.UpdateView();
				this.Manager.Invalidate();
			}
		}
	}
}
