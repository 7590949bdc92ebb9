/*
 * Keeps a page view's zoom scale and page origin (the screen offset of the page's top-left corner)
 * consistent with the client area, and answers scrolling, zooming and hit-test requests. Setting
 * ClientSize, Zoom or Origin calls Invalidate. OnNeedInvalidate recomputes the scale for the fit
 * modes and then re-centers or clamps the origin. Zoom changes rescale the origin around a chosen
 * point so that point stays put on screen. The horizontal scroll bar members map origin.X to a
 * scroll position and back.
 */
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.View
{
    using System;
    using System.Drawing;
    using DOM;
    using System.Collections.Generic;

    /// <summary>
    /// Represents the controller of viewing a document in the standard mode.
    /// </summary>
    internal abstract class StandardViewController : ViewController
    {
        #region Construction

        /// <summary>
        /// Initializes a new <see cref="StandardViewController"/>
        /// class with specific document.
        /// </summary>
        /// <param name="document">Current document.</param>
        public StandardViewController(Document document)
            : base(document)
        {
        }

        #endregion Construction

        #region Private Fields

		/// <summary>
		/// In PageWidth and WholePage modes CalculateZoom overwrites zoomScale; only Scale mode
		/// keeps the value a caller supplied.
		/// </summary>
		private ZoomMode zoomMode = ZoomMode.PageWidth;
		private double zoomScale = 1;
		/// <summary>
		/// Starts at the minimum margin on both axes; CalculateOrigin later overwrites it while
		/// centering or clamping.
		/// </summary>
		private Vector origin = new Vector(MinMargin, MinMargin);
        private Size clientSize;

        #endregion Private Fields

        #region Public Properties

		public override System.Drawing.Size ClientSize
        {
            get
            {
                return this.clientSize;
            }
            set
            {
                if (this.clientSize != value)
                {
                    this.clientSize = value;
                    Invalidate();
                }
            }
        }

        public override Zoom Zoom
        {
            get
            {
                return new Zoom(this.zoomMode, this.zoomScale);
            }
            set
            {
				// A new scale is taken only in Scale mode; setting the fit mode that is already
				// active, or the same Scale value again, does nothing.
				if (zoomMode != value.Mode ||
					(value.Mode == ZoomMode.Scale && zoomScale != value.Scale))
				{
					this.zoomMode = value.Mode;
					if (value.Mode == ZoomMode.Scale)
						ChangeZoomScale(value.Scale);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Отступ левого верхнего угла страницы.
        /// </summary>
        public Vector Origin
        {
            get
            {
                return origin;
            }
            set
            {
                if (origin != value)
                {
                    origin = value;
                    Invalidate();
                }
            }
        }
        #endregion Public Properties

        #region Public Methods
        public override void PanView(double dx, double dy)
        {
            // This writes the field directly, so Invalidate runs even for a zero offset, unlike
            // the Origin setter.
            origin += new Vector(dx, dy);
            Invalidate();
        }

		/// <summary>
		/// Shifts the origin so the control's screen bounds lie inside the client area. Bottom and
		/// right edges are fitted first and top and left second, so the top-left corner wins when
		/// the control is larger than the view. For example, a bottom edge at 700 in a
		/// 600-pixel-high client lowers origin.Y by 100.
		/// </summary>
		protected void MakeVisible(ReportControl control, bool alignTop)
		{
			Vector newOrigin = this.Origin;
			// BeginUpdate and EndUpdate group the Origin assignments into one update.
			BeginUpdate();
			try 
			{
                VectorRectangle viewRectnagle = ObjectBounds2Screen(control);
                VectorRectangle clientRectangle = new VectorRectangle(new Vector(0, 0),(Vector) this.ClientSize);
				if (viewRectnagle.Bottom > clientRectangle.Bottom) 
				{
					newOrigin.Y -= viewRectnagle.Bottom - clientRectangle.Bottom;
				}
				if (viewRectnagle.Right > clientRectangle.Right) 
				{
					newOrigin.X -= viewRectnagle.Right -clientRectangle.Right;
				}

				this.Origin = newOrigin;
				// Bounds are read again after each assignment, so the next step works from the
				// origin actually applied.
				viewRectnagle = ObjectBounds2Screen(control);
				if (viewRectnagle.Top < clientRectangle.Top) 
				{
					newOrigin.Y -= viewRectnagle.Top - clientRectangle.Top;
				}
				if (viewRectnagle.Left < clientRectangle.Left) 
				{
					newOrigin.X -= viewRectnagle.Left - clientRectangle.Left;
				}
				this.Origin = newOrigin;
				viewRectnagle = ObjectBounds2Screen(control);
				// With alignTop, the control's top goes to MinMargin and the page is scrolled back
				// to its left margin.
				if (alignTop) 
				{
					newOrigin.Y -= viewRectnagle.Top - MinMargin;
					newOrigin.X = MinMargin;
				}
				this.Origin = newOrigin;
			}
			finally
			{
				EndUpdate();
			}
		}

		public Vector Size2Screen(Vector size)
		{
			// For example, ScaleFactor 2 and zoom 1.5 turn a size of 10 into 30 pixels.
			return size * ScaleFactor * Zoom.Scale;
		}
        #endregion Public Methods

        #region Protected Properties

		protected Page CurrentPage
		{
			get
			{
				// Returns null when PageNumber is out of range. MaxPageSize dereferences this
				// without a check, so it needs a current page.
				if (Document.Pages != null && Document.Pages.Count > 0 &&
                    Document.Pages.Count > this.PageNumber)
					return Document.Pages[this.PageNumber];
				return null;
			}
		}

		abstract protected Vector VisibleAreaSize { get; }
        abstract protected Vector VisibleAreaSizeToScreen { get; }
		protected virtual Vector MaxPageSize
		{
			get
			{
                return CurrentPage.Size;
			}
		}

        #endregion Protected Properties

        #region Calculate routines

        /// <summary>
		/// Расчитать отступы страниц.
		/// </summary>
		private void CalculateOrigin()
		{
			// If the visible area fits, it is centered: client 800, width 600 gives X = 100.
			// Otherwise X is clamped between Width - MinMargin - visible width and MinMargin.
			if (ClientSize.Width - MinMargin > VisibleAreaSizeToScreen.X)
			{
				origin.X = ClientSize.Width / 2 - VisibleAreaSizeToScreen.X / 2;
			}
			else
			{
				// Вернуться назад к левой границе (4, из-за реквизитов).
				origin.X = Math.Min(MinMargin, Origin.X);
				// Не давать крутить вправо, если справа и так все видно.
                origin.X = Math.Max(ClientSize.Width - MinMargin - VisibleAreaSizeToScreen.X, Origin.X);
			}

			if (ClientSize.Height - MinMargin > VisibleAreaSizeToScreen.Y)
			{
                origin.Y = ClientSize.Height / 2 - VisibleAreaSizeToScreen.Y / 2;
			}
			else
			{
				// Вернуться назад к верхней границе (4, из-за реквизитов).
				origin.Y = Math.Min(MinMargin, Origin.Y);
				// Не давать крутить вниз, если снизу так все видно.
				origin.Y = Math.Max(ClientSize.Height - MinMargin - VisibleAreaSizeToScreen.Y, Origin.Y);
			}
		}

		/// <summary>
		/// Расчитать зум.
		/// </summary>
        private void CalculateZoom()
        {
            switch (zoomMode)
            {
                case ZoomMode.PageWidth:
					// Sizes the visible area to fill the client width less a margin on each side:
					// client 820, margin 10, width 400, ScaleFactor 2 gives 800 / 400 / 2 = 1.
					ChangeZoomScale((ClientSize.Width - 2 * MinMargin) / VisibleAreaSize.Width / ScaleFactor);
                    break;
                case ZoomMode.WholePage:
					if (CurrentPage == null)
						break;
					// The smaller of the two fits keeps the whole page visible in both directions.
					double zoomWidth = (ClientSize.Width - 2 * MinMargin) / MaxPageSize.Width / ScaleFactor;
					double zoomHeight = (ClientSize.Height - 2 * MinMargin) / MaxPageSize.Height / ScaleFactor;
					ChangeZoomScale(Math.Min(zoomWidth, zoomHeight));
                    break;
            }

            // The clamp only adjusts zoomScale and leaves the origin alone; CalculateOrigin, which
            // runs next, re-fits it.
            if (zoomScale < MinZoom)
                zoomScale = MinZoom;
            if (zoomScale > MaxZoom)
                zoomScale = MaxZoom;
        }

        #endregion Calculate routines

        #region Model changes

        /// <summary>
        /// Zoom is computed before origin because ChangeZoomScale moves the origin, which
        /// CalculateOrigin must then re-fit.
        /// </summary>
        protected override void OnNeedInvalidate()
        {
            CalculateZoom();
            CalculateOrigin();
            base.OnNeedInvalidate();
        }

		#endregion Model changes

		#region Scroll Bar support
		public override bool HScrollBarActive
		{
			get
			{
				// Active only when the content overflows the client width less one margin and the
				// client has a non-zero width.
				return (ClientSize.Width - MinMargin < VisibleAreaSizeToScreen.X) && ClientSize.Width > 0;
			}
		}

		public override double HScrollBarMaximum
		{
			get
			{
				if (HScrollBarActive)
				{
					return ClientSize.Width;
				}
				return 0.0;
			}
		}

		private double GetHScrollK()
		{
			// The ratio is client width to the scrollable overflow, floored at 0. With client 500,
			// content 700 and margin 10, k = 500 / 220. Origin.X from 10 down to -210 then maps to
			// positions 0 through 500, which equals HScrollBarMaximum.
			return Math.Max(ClientSize.Width / 
				(VisibleAreaSizeToScreen.Width - ClientSize.Width + 2 * MinMargin),
                0);
		}

		public override double HScrollBarLarge
		{
			get
			{
				return ClientSize.Width * GetHScrollK();
			}
		}

		public override double HScrollBarSmall
		{
			get
			{
				return ClientSize.Width / WheelStep;
			}
		}

		public override double HScrollBarPosition
		{
			get
			{
				if (HScrollBarActive)
				{
					return (MinMargin - origin.X) * GetHScrollK();
				}
				return 0;
			}
			set
			{
				if (HScrollBarActive)
				{
					// The value is clamped to [0, HScrollBarMaximum], then the getter's formula is
					// inverted to recover origin.X.
					if (value < 0)
						value = 0;
					if (value > HScrollBarMaximum)
						value = HScrollBarMaximum;
					Origin = new Vector(MinMargin - value / GetHScrollK(),
						Origin.Y);
				}
			}
		}
		#endregion Scroll Bar support

		#region Zoom
		/// <summary>
		/// Derived views may return a vertical offset. It is added to the origin before scaling and
		/// removed afterwards, so it is not scaled.
		/// </summary>
		protected virtual int GapHeight(Point center)
		{
			return 0;
		}

		void ChangeZoomScale(double newZoomScale)
		{
			ChangeZoomScale(new Point(MinMargin, MinMargin), newZoomScale);
		}

		protected virtual void ChangeZoomScale(Point center, double newZoomScale)
		{
			// Изменить зум
			int gapHeight = GapHeight(center);

			origin.Y += gapHeight;

			// Keeps center fixed on screen. With center (100,100), origin (10,10) and a scale
			// going from 1 to 2, the origin becomes 100 - 90 * 2 = -80.
			origin = new Vector(center) - (new Vector(center) - Origin)
				* (newZoomScale / Zoom.Scale);

			// Assigned only after the origin math, which needs the old scale from Zoom.Scale.
			zoomScale = newZoomScale;

			origin.Y -= gapHeight;
		}

		public override void ChangeZoom(Point center, double scale)
		{
			// Switching to Scale mode stops CalculateZoom from overriding the requested scale.
			this.zoomMode = ZoomMode.Scale;
			ChangeZoomScale(center, scale);
			Invalidate();
		}

		public override void ZoomWindow(Rectangle rect)
		{
			// Изменить зум
			int gapHeight = GapHeight((Point)new VectorRectangle(rect).Center);

			// Using the larger ratio makes the rectangle fit both ways: client 800x600 and rect
			// 200x100 give max(0.25, 0.167) = 0.25, a fourfold zoom, capped at MaxZoom.
			double shrink = Math.Max((double)rect.Width / (double)ClientSize.Width,
				(double)rect.Height / (double)ClientSize.Height);

			if (Zoom.Scale / shrink > MaxZoom)
				shrink = Zoom.Scale / MaxZoom;

			origin.Y += gapHeight;

			// Moves the rectangle's corner to the origin, scales it, and centers the rectangle in
			// the client area.
			origin = (origin - new Vector(rect.Location)) / shrink
				+ new Vector(ClientSize) / 2 - new Vector(rect.Size) / 2 / shrink;

			origin.Y -= gapHeight;

			this.zoomMode = ZoomMode.Scale;
			this.zoomScale = Zoom.Scale / shrink;
			Invalidate();
		}

		#endregion Zoom
		#region GetControlAt

		/// <summary>
		/// Leaf controls are hit-tested with ControlAt. Containers are matched on their bounds
		/// extended 45 units upward. A container is added before its children, and it recurses with
		/// the point shifted by the container's location.
		/// </summary>
		internal void GetControlsAtPoint(IContainerControl containerControl, List<ReportControl> lst, Vector pt)
		{
			foreach (ReportControl control in containerControl.Controls)
			{
				if (!(control is IContainerControl))
				{
					if (control.ControlAt((PointF)pt) != null)
					{
						lst.Add(control);
					}
				}
				else
				{
					IContainerControl childContainer = control as IContainerControl;

                    VectorRectangle pos2d = control.Bounds;
                    pos2d.Y -= 45;
                    pos2d.Height += 45;
                    PointF childPoint = new PointF((float)(pt.X - control.Location.X), (float)(pt.Y - control.Location.Y));
					if (pos2d.Contains(pt))
					{
                        lst.Add(control);
					}

					if (childContainer != null)
						GetControlsAtPoint(childContainer, lst, (Vector)childPoint);
				}
			}
		}
		#endregion

		#region Zoom In/Out
		/// <summary>
		/// Увеличить масштаб без разруливания размера окна, например, по колесику.
		/// </summary>
		public override void ZoomIn(Point center)
		{
            // Each step changes the scale by 10 percent, so ZoomIn followed by ZoomOut leaves 0.99
            // of the original scale, not the original.
            ChangeZoom(center, Zoom.Scale * 1.1f);
        }

		/// <summary>
		/// Уменьшить масштаб без разруливания размера окна, например, по колесику.
		/// </summary>
		public override void ZoomOut(Point center)
		{
			ChangeZoom(center, Zoom.Scale * 0.9f);
        }
		#endregion
    }
}
