/*
 * Lays out the document's pages in one vertical column and maps between document coordinates and
 * screen positions for it. RecalculatePageArea stores each page's unscaled top offset. A page's
 * screen position is origin, plus its offset times _scale, plus one fixed, unscaled Gap for each
 * page above it. UpdateContent recomputes zoom, origin and current page, finds the visible page
 * range, widens it to the previous model's range when animating, and positions the presenters. The
 * navigation members move origin and call Invalidate to redraw.
 */
namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
	using System;
	using System.Linq;
	using System.Windows;
	using GarteTo.Reporting.Silverlight.MsReporting.Client.Utils;

	public class ContinuedPageModel : DocumentViewModel
	{
		/// <summary>
		/// Unscaled top-left of each page, indexed by page number minus one; RecalculatePageArea
		/// sets X to 0 for every page.
		/// </summary>
		private PagePosInfo[] posInfos;
		/// <summary>
		/// Unscaled extent of the column: the widest page's width and the sum of all page heights,
		/// with no gaps.
		/// </summary>
		private Size PagesArea;

		int _pageNumber = 1;

		public ContinuedPageModel(ViewManager manager)
			: base(manager)
		{
			origin = new Point(Margin, Margin);
			RecalculatePageArea();
		}

		public override int PageNumber
		{
			get { return _pageNumber; }
			set
			{
				if (_pageNumber != value)
				{
					if (value < 1 || value > this.Document.Pages.Count)
					{
						throw new ArgumentException();
					}

					_pageNumber = value;
					// Puts the page's top Gap pixels below the client top, e.g. page 3 with
					// 100-high pages, _scale 2, Gap 10: origin.Y = -20 - 400 + 10 = -410, so the
					// top is at -410 + 400 + 20 = 10.
					origin = new Point(Margin, (-Gap * (PageNumber - 1) - posInfos[PageNumber - 1].Y * _scale + Gap));
					Invalidate();
				}
			}
		}

		protected override Size ScaledPageArea
		{
			// Gaps are added after scaling, so they keep the same pixel size at every zoom.
			get { return new Size(PagesArea.Width * _scale, PagesArea.Height * _scale + Gap * (this.Document.Pages.Count - 1)); }
		}

		protected override double OnPageSizeChanged()
		{
			double oldHeight = base.OnPageSizeChanged();
			// Shifts origin by the scaled height change of the pages above the current page, so
			// the current page stays where it was on screen.
			origin.Y -= oldHeight * _scale;
			RecalculatePageArea();

			return oldHeight;
		}

		private void RecalculatePageArea()
		{
			posInfos = new PagePosInfo[this.Document.Pages.Count];
			double offsetX = 0;
			double offsetY = 0;

			PagesArea = new Size();

			for (int i = 0; i < this.Document.Pages.Count; i++)
			{
				Page page = this.Document.Pages[i];
				posInfos[i] = new PagePosInfo { X = offsetX, Y = offsetY };
				offsetY += page.Height;

				PagesArea.Height += page.Height;
				PagesArea.Width = Math.Max(PagesArea.Width, page.Width);
			}
		}

		struct PagePosInfo
		{
			public double X { get; set; }
			public double Y { get; set; }
		}

		private double GetPageY(int pageNumber)
		{
			return posInfos[pageNumber - 1].Y * _scale + Gap * (pageNumber - 1);
		}

		private double GetPageX(int pageNumber)
		{
			return 0;
		}

		private void CalculatePageNumber()
		{
			// The current page is the one under the centre of the client area.
			_pageNumber = PageNumberByPoint(new Point(ClientSize.Width / 2, ClientSize.Height / 2));
		}

		public override ViewModel Clone()
		{
			var result = new ContinuedPageModel(ViewManager);
			result.PagesArea = this.PagesArea;
			// The clone refers to the same position array, and a later RecalculatePageArea
			// replaces that model's array.
			result.posInfos = this.posInfos;

			result.origin = this.origin;
			result._pageNumber = this._pageNumber;
			result._scale = this._scale;
			result._mode = this._mode;
			result._searchResult = this._searchResult;

			return result;
		}

		protected override Rect RectToScreen(ReportRegion region)
		{
			Rect regRect = region.Rectangle;
			double regX = origin.X + GetPageX(region.PageNumber) + regRect.X * _scale;
			double regY = origin.Y + GetPageY(region.PageNumber) + regRect.Y * _scale;
			double regWidth = regRect.Width * _scale;
			double regHeight = regRect.Height * _scale;

			return new Rect(regX, regY, regWidth, regHeight);
		}

		public override void EnsureVisible(ReportRegion region, bool alignTop)
		{
			base.MakeVisible(region, alignTop);
			Invalidate();
		}

		private int GetFirstPage()
		{
			return PageNumberByPoint(new Point(0, 0));
		}

		private int GetLastPage()
		{
			return PageNumberByPoint(new Point(this.ClientSize.Width, this.ClientSize.Height));
		}

		protected override Size GetGap(Point center)
		{
			var pageNumber = PageNumberByPoint(center);
			return new Size(0, (pageNumber - 1) * Gap);
		}

		private int PageNumberByPoint(Point point)
		{
			for (int i = 0; i < this.Document.Pages.Count; i++)
			{
				// Finds the first page whose scaled top lies below the point; the point is on the
				// page before it. E.g. screen tops 10, 220, 430 and y = 300 give i = 2, which is
				// page 2.
				if (posInfos[i].Y * _scale + Gap * i + origin.Y > point.Y)
				{
					if (i <= 0)
					{
						return 1;
					}

					return i;
				}
			}

			return this.Document.Pages.Count;
		}

		private Point GetPagePosition(int pageNumber)
		{
			return new Point(posInfos[pageNumber - 1].X * _scale, posInfos[pageNumber - 1].Y * _scale + Gap * (pageNumber - 1));
		}

		private bool Intersect(int begin1, int end1, int begin2, int end2)
		{
			return (begin2 <= end1 && begin2 >= begin1) || (end2 <= end1 && end2 >= begin1);
		}

		protected internal override void UpdateContent(ViewModel prevViewModel, bool useAnimation)
		{
			var lastState = prevViewModel as ContinuedPageModel;
			CalculateZoom();
			CalculateOrigin();
			CalculatePageNumber();

			int firstPage = GetFirstPage();
			int lastPage = GetLastPage();
			int lastFirstPage = 0;
			int lastLastPage = 0;

			int firstPageAnimation = firstPage;
			int lastPageAnimation = lastPage;

			if (lastState != null)
			{
				lastFirstPage = lastState.GetFirstPage();
				lastLastPage = lastState.GetLastPage();
			}
			if (useAnimation)
			{
				// Animates only when the previous model's visible range touches the new range
				// widened by one page on each side.
				useAnimation = lastState != null && Intersect(firstPage - 1, lastPage + 1, lastFirstPage, lastLastPage);
			}

			if (useAnimation)
			{
				firstPageAnimation = Math.Min(firstPage, lastFirstPage);
				lastPageAnimation = Math.Max(lastPage, lastLastPage);
			}

			var storyboard = CreateStoryboard(useAnimation);


			// Runs after the range is widened, so the presenters the animation moves from their
			// old places are kept.
			DeleteUnusedPages(firstPageAnimation, lastPageAnimation);

			// Create and setup presenters
			for (int i = firstPageAnimation; i <= lastPageAnimation; i++)
			{
				Point pos = PointExtension.Add(GetPagePosition(i), origin);
				Point lastPos = useAnimation ? PointExtension.Add(lastState.GetPagePosition(i), lastState.origin) : new Point(0, 0);
				double lastScale = useAnimation ? lastState._scale : 0;

				SetupPage(i, _scale, pos, lastScale, lastPos, storyboard);
			}

			// Start storyboard
			StartAnimation(storyboard);
		}

		public override double VScrollBarLarge
		{
			get
			{
				// The base value is a tenth of the scroll range, so a large step here is that
				// tenth divided by the page count.
				return base.VScrollBarLarge / this.Document.Pages.Count;
			}
		}

		public override void DocumentHome()
		{
			origin = new Point(Margin, Margin);
			Invalidate();
		}

		public override void DocumentEnd()
		{
			origin = new Point(Margin, ClientSize.Height - ScaledPageArea.Height - Margin);
			Invalidate();
		}

		public override void PageHome()
		{
			origin = new Point(Margin, (-Gap * (PageNumber - 1) - posInfos[PageNumber - 1].Y * _scale + Gap));
			Invalidate();
		}

		public override void PageEnd()
		{
			// Puts the bottom of the current page Gap pixels above the client bottom.
			double y = ClientSize.Height - Gap * (PageNumber - 1) - (posInfos[PageNumber - 1].Y + this.Document.Pages[PageNumber - 1].Height) * _scale - Gap;
			origin = new Point(Margin, y);
			Invalidate();
		}
	}
}
