/*
 * Holds the zoom, origin and search state of a document view and turns it into positioned page
 * presenters on the view's content layer. Derived classes supply the scaled layout size, the gap
 * offset used when zooming around a point, and the mapping from a region to the screen. This class
 * uses them to clamp origin, scroll, zoom and bring regions into view. Most actions only change
 * origin, _scale or _mode and then call Invalidate, which asks the ViewManager to update the view.
 * A derived UpdateContent, as in ContinuedPageModel, then calls CalculateZoom, CalculateOrigin,
 * DeleteUnusedPages, SetupPage and StartAnimation. Presenters are created when first needed and
 * start loading their page.
 */
namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
	using System;
	using System.Windows;
	using System.Windows.Media;
	using System.Windows.Media.Animation;
	using GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService;
	using GarteTo.Reporting.Silverlight.MsReporting.Client.Utils;

	public abstract class DocumentViewModel : ViewModel
	{
		protected readonly double Margin;
		protected readonly double Gap;
		/// <summary>
		/// Screen position of the top-left of the laid-out pages; the scroll bar positions are
		/// Margin minus origin.
		/// </summary>
		internal Point origin;
		internal ZoomMode _mode;
		/// <summary>
		/// Pixels per document unit; CalculateZoom and ChangeZoom keep it between MinZoom and 10.
		/// </summary>
		internal double _scale = 1;
		protected internal SearchResult _searchResult = new SearchResult { TextFound = false };

		protected abstract Size ScaledPageArea { get; }

		protected abstract Size GetGap(Point center);

		protected abstract Rect RectToScreen(ReportRegion region);

		protected DocumentViewModel(ViewManager viewManager)
			: base(viewManager)
		{
			// Gap and Margin come from the IReportViewer service, while zoom mode and scale come
			// from the ViewManager.
			IReportViewer viewer = this.ViewManager.GetService<IReportViewer>();
			Gap = viewer.PageGap;
			Margin = viewer.PageMargin;
			_mode = viewManager._mode;
			_scale = viewManager._scale;

			foreach (Page page in this.Document.Pages)
			{
				// Each page's SizeChanged event is routed to this model.
				page.SizeChanged += page_SizeChanged;
			}
		}

		protected Document Document
		{
			get { return this.ViewManager.DocumentManager.Document; }
		}

		public override Zoom Zoom
		{
			get { return new Zoom(_mode, _scale); }
			set
			{
				Zoom current = this.Zoom;
				// The view is invalidated only when scale or mode actually changes.
				if (current.Scale != value.Scale || this.Zoom.Mode != value.Mode)
				{
					_scale = value.Scale;
					_mode = value.Mode;
					Invalidate();
				}
			}
		}

		internal override ZoomMode ZoomMode
		{
			get { return _mode; }
		}

		private void page_SizeChanged(object sender, EventArgs e)
		{
			OnPageSizeChanged();
			// Invalidate(false) updates the view only while this model is the ViewManager's
			// current one.
			Invalidate(false);
		}

		protected virtual double OnPageSizeChanged()
		{
			double heightDelta = 0;

			for (int i = 0; i < this.Document.Pages.Count; i++)
			{
				Page page = this.Document.Pages[i];
				PagePresenter presenter = GetCorrespondingPageView(page);
				if (presenter != null)
				{
					// Only pages above the current one that already have a presenter count toward
					// the returned unscaled height change, so derived models can keep the current
					// page in place.
					if (i < PageNumber - 1)
					{
						heightDelta += page.Height - presenter.Height;
					}

					presenter.Height = page.Height;
					presenter.Width = page.Width;
				}
			}

			return heightDelta;
		}

		protected void Invalidate()
		{
			// Unlike the overload below, this updates the view even when this model is not the
			// current one.
			this.ViewManager.UpdateView(false);
		}

		protected void Invalidate(bool useAnimation)
		{
			if (this.ViewManager.ViewModel == this)
			{
				this.ViewManager.UpdateView(useAnimation);
			}
		}

		protected void CalculateZoom()
		{
			// The fit is computed for the current page, e.g. client 800x600, Margin 20, page
			// 760x1120: by height 560/1120 = 0.5 and by width 760/760 = 1, so WholePage gives 0.5.
			Page page = this.Document.Pages[PageNumber - 1];
			Size pageSize = new Size(page.Width, page.Height);

			switch (_mode)
			{
				case ZoomMode.WholePage:
					double scaleByHeight = (View.ClientSize.Height - Margin * 2) / pageSize.Height;
					double scaleByWidth = (View.ClientSize.Width - Margin * 2) / pageSize.Width;
					_scale = Math.Min(scaleByHeight, scaleByWidth);
					break;
				case ZoomMode.PageWidth:
					_scale = (View.ClientSize.Width - Margin * 2) / pageSize.Width;
					break;
				case ZoomMode.Scale:
					break;
			}

			// Clamped after any mode, so Scale mode is also held between MinZoom and 10.
			if (_scale > 10)
			{
				_scale = 10;
			}

			if (_scale < MinZoom)
			{
				_scale = MinZoom;
			}
		}

		protected virtual void CalculateOrigin()
		{
			Size area = ScaledPageArea;
			Size clientSize = View.ClientSize;

			// When the layout plus both margins fits, it is centred: client width 800 and area 600
			// give origin.X 100.
			if (area.Width + Margin * 2 <= clientSize.Width)
			{
				origin.X = (clientSize.Width - area.Width) / 2;
			}
			else
			{
				// Otherwise origin.X is held between client width minus area minus Margin and
				// Margin, so neither edge moves further in than one margin.
				if (origin.X > Margin)
				{
					origin.X = Margin;
				}

				if (origin.X < -Margin - area.Width + clientSize.Width)
				{
					origin.X = -Margin - area.Width + clientSize.Width;
				}
			}

			if (area.Height + Margin * 2 <= clientSize.Height)
			{
				origin.Y = (clientSize.Height - area.Height) / 2;
				return;
			}

			if (origin.Y > Margin)
			{
				origin.Y = Margin;
			}

			if (origin.Y < -Margin - area.Height + clientSize.Height)
			{
				origin.Y = -Margin - area.Height + clientSize.Height;
			}
		}

		protected void MakeVisible(ReportRegion region, bool alignTop)
		{
			// Bottom and right are aligned first, and top and left second, so a region larger than
			// the client ends up with its top-left visible.
			Rect regionRect = RectToScreen(region);
			Rect clientRect = new Rect(0, 0, ClientSize.Width, ClientSize.Height);

			if (regionRect.Bottom > clientRect.Bottom)
			{
				origin.Y -= regionRect.Bottom - clientRect.Bottom;
			}

			if (regionRect.Right > clientRect.Right)
			{
				origin.X -= regionRect.Right - clientRect.Right;
			}

			// The rectangle is mapped again because origin may have moved.
			regionRect = RectToScreen(region);
			if (regionRect.Top < clientRect.Top)
			{
				origin.Y -= regionRect.Top - clientRect.Top;
			}

			if (regionRect.Left < clientRect.Left)
			{
				origin.X -= regionRect.Left - clientRect.Left;
			}

			regionRect = RectToScreen(region);
			if (alignTop)
			{
				// Puts the region's top Margin pixels below the client top and resets the
				// horizontal scroll to Margin.
				origin.Y -= regionRect.Top - Margin;
				origin.X = Margin;
			}
		}

		protected void DeleteUnusedPages(int firstPage, int lastPage)
		{
			// Iterates backwards so that removing a child does not shift the children not yet
			// visited.
			for (int i = View.ContentLayer.Children.Count - 1; i >= 0; i--)
			{
				PagePresenter presenter = View.ContentLayer.Children[i] as PagePresenter;
				if (presenter == null)
				{
					View.ContentLayer.Children.RemoveAt(i);
				}
				else if (presenter.Page.PageNumber < firstPage || presenter.Page.PageNumber > lastPage)
				{
					View.ContentLayer.Children.Remove(presenter);
					presenter.Dispose();
				}
			}
		}

		protected void SetupPage(int pageNumber, double scale, Point pos, double oldScale, Point oldPos, Storyboard storyboard)
		{
			PagePresenter presenter = EnsurePageView(pageNumber);

			// Scaling comes before translation in the group, so pos is in screen pixels and is not
			// scaled again.
			ScaleTransform scaleTransform = new ScaleTransform { ScaleX = scale, ScaleY = scale };
			TranslateTransform translateTransform = new TranslateTransform { X = pos.X, Y = pos.Y };
			TransformGroup transformGroup = new TransformGroup();
			transformGroup.Children.Add(scaleTransform);
			transformGroup.Children.Add(translateTransform);

			if (storyboard != null)
			{
				Duration duration = storyboard.Duration;

				// Each transform property animates from the previous model's values to the new
				// ones over the storyboard's duration.
				DoubleAnimation scaleXAnimation = new DoubleAnimation { Duration = duration, From = oldScale, To = scale };
				DoubleAnimation scaleYAnimation = new DoubleAnimation { Duration = duration, From = oldScale, To = scale };
				DoubleAnimation xAnimation = new DoubleAnimation { Duration = duration, From = oldPos.X, To = pos.X };
				DoubleAnimation yAnimation = new DoubleAnimation { Duration = duration, From = oldPos.Y, To = pos.Y };

				storyboard.Children.Add(scaleXAnimation);
				storyboard.Children.Add(scaleYAnimation);
				storyboard.Children.Add(xAnimation);
				storyboard.Children.Add(yAnimation);

				Storyboard.SetTarget(scaleXAnimation, scaleTransform);
				Storyboard.SetTargetProperty(scaleXAnimation, new PropertyPath("ScaleX"));
				Storyboard.SetTarget(scaleYAnimation, scaleTransform);
				Storyboard.SetTargetProperty(scaleYAnimation, new PropertyPath("ScaleY"));
				Storyboard.SetTarget(xAnimation, translateTransform);
				Storyboard.SetTargetProperty(xAnimation, new PropertyPath("X"));
				Storyboard.SetTarget(yAnimation, translateTransform);
				Storyboard.SetTargetProperty(yAnimation, new PropertyPath("Y"));
			}

			presenter.RenderTransform = transformGroup;
		}

		protected void StartAnimation(Storyboard storyboard)
		{
			if (storyboard != null)
			{
				this.ViewManager.BeginAnimation(storyboard);
				return;
			}

			// A null storyboard stops any running animation, so presenters take their new
			// transforms at once.
			this.ViewManager.StopAnimation();
		}

		protected Storyboard CreateStoryboard(bool useAnimation)
		{
			if (useAnimation)
			{
				Duration duration = this.ViewManager.GetService<IReportViewer>().AnimationDuration;
				return new Storyboard { Duration = duration };
			}

			return null;
		}

		public override void PanView(Point point)
		{
			origin = PointExtension.Add(origin, point);
			this.ViewManager.UpdateView(false);
		}

		public override void ChangeZoom(Point center, double scale, bool useAnimation)
		{
			if (scale > 10)
			{
				scale = 10;
			}

			if (scale < MinZoom)
			{
				scale = MinZoom;
			}

			// The gap offset is added to origin before scaling around center and removed again
			// afterwards, so the unscaled page gaps are left out of the scaling.
			Size gap = GetGap(center);
			origin = PointExtension.Add(origin, gap);
			// The point under center stays fixed, e.g. center (400,300), origin (0,0), scale 1 to
			// 2: offset (800,600), new origin (-400,-300).
			Point offset = PointExtension.Multiply(PointExtension.Substract(center, origin), scale / _scale);
			origin = PointExtension.Substract(center, offset);
			origin = PointExtension.Substract(origin, gap);
			_scale = scale;
			_mode = ZoomMode.Scale;
			Invalidate(useAnimation);
		}

		public override void ChangeZoom(ZoomMode mode, bool useAnimation)
		{
			_mode = mode;
			Invalidate(useAnimation);
		}

		public override void MouseWheel(double delta)
		{
			origin.Y += delta;
			Invalidate();
		}

		public override void ZoomWindow(Rect rect, bool useAnimation)
		{
			Size gap = GetGap(new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2));
			// The larger ratio makes the whole rectangle fit, e.g. client 800x600 and rect 200x100
			// give factor 0.25, so the scale grows fourfold.
			double factor = Math.Max(rect.Width / ClientSize.Width, rect.Height / ClientSize.Height);

			if (this.Zoom.Scale / factor > 10)
			{
				// Caps the new scale at 10, the same limit as ChangeZoom.
				factor = this.Zoom.Scale / 10;
			}

			origin = PointExtension.Add(origin, gap);
			// Origin is rescaled about the rectangle's corner, then shifted so that the
			// rectangle's centre lands at the client centre.
			origin = PointExtension.Divide(PointExtension.Substract(origin, new Point(rect.X, rect.Y)), factor);
			origin = PointExtension.Add(origin, SizeExtension.Divide(ClientSize, 2));
			origin = PointExtension.Substract(origin, PointExtension.Divide(new Point(rect.Width, rect.Height), 2 * factor));
			origin = PointExtension.Substract(origin, gap);
			_mode = ZoomMode.Scale;
			_scale /= factor;
			Invalidate(useAnimation);
		}

		public override bool CanGoToNextPage
		{
			get { return PageNumber < this.Document.Pages.Count; }
		}

		public override bool CanGoToPrevPage
		{
			get { return PageNumber > 1; }
		}

		public override void GoToFirstPage()
		{
			PageNumber = 1;
		}

		public override void GoToNextPage()
		{
			// Throws on the last page, and GoToPrevPage throws on the first, so callers check
			// CanGoToNextPage or CanGoToPrevPage first.
			if (PageNumber == this.Document.Pages.Count)
			{
				throw new InvalidOperationException();
			}

			PageNumber += 1;
		}

		public override void GoToLastPage()
		{
			PageNumber = this.Document.Pages.Count;
		}

		public override void GoToPrevPage()
		{
			if (PageNumber < 2)
			{
				throw new InvalidOperationException();
			}

			PageNumber -= 1;
		}

		public override void PageDown()
		{
			origin.Y -= ClientSize.Height;
			Invalidate();
		}

		public override void PageUp()
		{
			origin.Y += ClientSize.Height;
			Invalidate();
		}

		protected PagePresenter EnsurePageView(int pageNumber)
		{
			// Reuses an existing presenter for the page. Otherwise it creates one, applies the
			// optional presenter style, adds it to the content layer and starts it with the
			// loading style.
			Page page = this.ViewManager.DocumentManager.Document.Pages[pageNumber - 1];
			PagePresenter presenter = GetCorrespondingPageView(page);

			if (presenter == null)
			{
				presenter = new PagePresenter();
				Style presenterStyle = this.ViewManager.GetService<IReportViewer>().PagePresenterStyle;
				if (presenterStyle != null)
				{
					presenter.Style = presenterStyle;
				}

				View.ContentLayer.Children.Add(presenter);
				presenter.ViewManager = this.ViewManager;

				Style loadingStyle = this.ViewManager.GetService<IReportViewer>().LoadingPageStyle;
				presenter.Init(page, loadingStyle);

				if (!page.IsLoaded)
				{
					// A page that is not yet loaded is requested by its index in the document's
					// page list.
					this.ViewManager.DocumentManager.LoadPage(this.ViewManager.DocumentManager.Document.Pages.IndexOf(page));
				}
			}

			return presenter;
		}

		private PagePresenter GetCorrespondingPageView(Page page)
		{
			foreach (UIElement element in View.ContentLayer.Children)
			{
				PagePresenter presenter = (FrameworkElement)element as PagePresenter;
				if (presenter != null && presenter.Page == page)
				{
					return presenter;
				}
			}

			return null;
		}

		public override bool HScrollBarActive
		{
			get { return ScaledPageArea.Width + Margin * 2 > ClientSize.Width; }
		}

		public override double HScrollBarLarge
		{
			get
			{
				if (HScrollBarActive)
				{
					// Large scroll step is a tenth of the scroll range, or 1 when the bar is
					// inactive.
					return HScrollBarMaximum / 10;
				}

				return 1;
			}
		}

		public override double HScrollBarMaximum
		{
			get { return ScaledPageArea.Width + Margin * 2 - ClientSize.Width; }
		}

		public override double HScrollBarSmall
		{
			get { return 1; }
		}

		public override double HScrollBarPosition
		{
			// Position 0 means origin.X equals Margin; the setter invalidates only on a real
			// change.
			get { return Margin - origin.X; }
			set
			{
				if (value != HScrollBarPosition)
				{
					origin.X = Margin - value;
					Invalidate();
				}
			}
		}

		public override double HScrollBarViewPort
		{
			get { return ClientSize.Width; }
		}

		public override bool VScrollBarActive
		{
			get { return ScaledPageArea.Height + Margin * 2 > ClientSize.Height; }
		}

		public override double VScrollBarLarge
		{
			get
			{
				if (VScrollBarActive)
				{
					return VScrollBarMaximum / 10;
				}

				return 1;
			}
		}

		public override double VScrollBarMaximum
		{
			get { return ScaledPageArea.Height + Margin * 2 - ClientSize.Height; }
		}

		public override double VScrollBarSmall
		{
			get { return 1; }
		}

		public override double VScrollBarPosition
		{
			get { return Margin - origin.Y; }
			set
			{
				if (value != VScrollBarPosition)
				{
					origin.Y = Margin - value;
					Invalidate();
				}
			}
		}

		public override double VScrollBarViewPort
		{
			get { return ClientSize.Height; }
		}

		public override void HightlightSearchResult()
		{
			// The stored result is published to the DocumentManager first, whether or not text was
			// found.
			this.ViewManager.DocumentManager.SearchResult = _searchResult;

			if (_searchResult.TextFound)
			{
				EnsureVisible(_searchResult.Region, false);

				// When text is found, this loop is entered only if some child is not a matching
				// presenter. A child that is not a PagePresenter is skipped.
				foreach (UIElement element in View.ContentLayer.Children)
				{
					PagePresenter presenter = element as PagePresenter;
					if (presenter != null && presenter.Page.PageNumber == _searchResult.Region.PageNumber)
					{
						presenter.ShowSearch(_searchResult.Region.Rectangle);
						continue;
					}

					if (presenter != null)
					{
						presenter.HideSearch();
					}
				}
			}
			else if (View.ContentLayer != null)
			{
				foreach (UIElement element in View.ContentLayer.Children)
				{
					PagePresenter presenter = element as PagePresenter;
					if (presenter != null)
					{
						presenter.HideSearch();
					}
				}
			}
		}

		public override void ShowSearchResult(ReportRegion region)
		{
			EnsureVisible(region, false);

			foreach (UIElement element in View.ContentLayer.Children)
			{
				PagePresenter presenter = element as PagePresenter;
				if (presenter != null && presenter.Page.PageNumber == region.PageNumber)
				{
					presenter.ShowSearch(region.Rectangle);
				}
				else if (presenter != null)
				{
					presenter.HideSearch();
				}
			}

			// Takes the DocumentManager's current result after highlighting, so a later
			// HightlightSearchResult republishes it.
			_searchResult = this.ViewManager.DocumentManager.SearchResult;
		}

		public override void ResetSearchResult()
		{
			foreach (UIElement element in View.ContentLayer.Children)
			{
				PagePresenter presenter = element as PagePresenter;
				if (presenter != null)
				{
					presenter.HideSearch();
				}
			}

			Invalidate();
		}

		public override bool MakeClientSideSearch(SearchResult oldSearchResult, SearchResult newSearchResult)
		{
			EnsureVisible(newSearchResult.Region, false);

			foreach (UIElement element in View.ContentLayer.Children)
			{
				PagePresenter presenter = element as PagePresenter;
				if (presenter != null && presenter.Page.PageNumber == newSearchResult.Region.PageNumber)
				{
					// Only the first presenter for the result's page is asked; the method returns
					// false when no presenter for that page exists.
					return presenter.MakeClientSideSearch(oldSearchResult, newSearchResult);
				}
			}

			return false;
		}
	}
}
