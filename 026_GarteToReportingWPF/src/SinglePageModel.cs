/*
 * Shows one report page at a time: pageNumber picks the page, origin is the page's top-left corner
 * in view coordinates and scale maps page units to the view. UpdateContent drops unused pages,
 * computes zoom then origin and places the page, animating only when the previous model showed the
 * same page. CalculateOrigin centres a page that fits, clamps one that does not to within Margin
 * of the view edges, and vertically turns the page once the user pushes past an edge already
 * reached.
 */
using System;
using System.Windows.Media.Animation;
using GarteTo.Reporting.WPF.Managing;
using System.Windows;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.WPF.Model;

namespace GarteTo.Reporting.WPF
{
    class SinglePageModel : DocumentViewModel
    {
        /// <summary>
        /// One-based: ScaledPageArea reads Pages[pageNumber - 1].
        /// </summary>
        int pageNumber = 1;
        /// <summary>
        /// Set once the page rests exactly at its top or bottom limit; only then does a further
        /// scroll past that edge change page.
        /// </summary>
        bool isJumpAccepted = false;

        public SinglePageModel(ViewManager manager)
            : this(manager, manager.PerformanceSettings)
        {
        }
        internal SinglePageModel(ViewManager manager, IPerformanceSettings performanceSettings)
            : base(manager, performanceSettings)
        {
            origin = new Point(Margin, Margin);
        }

        public override int PageNumber
        {
            get
            {
                return pageNumber;
			}
            set
            {
                // A new page starts at its top-left corner.
                if (pageNumber != value)
                {
                    pageNumber = value;
                    origin = new Point(Margin, Margin);
                    this.Invalidate();
                }
            }
        }
        protected override Size ScaledPageArea
        {
            get
            {
                Page page = Document.Pages[pageNumber - 1];
                // Example: a page 800 by 600 at scale 1.5 covers 1200 by 900.
                return new Size { Width = page.Width * scale, Height = page.Height * scale };
            }
        }
        protected override Rect RectToScreen(ReportRegion region)
        {
            // Example: origin (10, 10), rectangle X 100 and scale 2 give screen X 10 + 100 * 2 =
            // 210.
            if (region.PageNumber != PageNumber)
                throw new ArgumentException();

            Rect rect = region.Rectangle;
            double x = origin.X + rect.X * scale;
            double y = origin.Y + rect.Y * scale;
            double width = rect.Width * scale;
            double height = rect.Height * scale;

            return new Rect(x, y, width, height);
        }
        public override void EnsureVisible(ReportRegion region, bool alignTop)
        {
            // Sets the field directly, so the setter does not reset origin before MakeVisible.
            pageNumber = region.PageNumber;
            MakeVisible(region, alignTop);
            this.Invalidate();
        }
        protected override void CopyProperties(DocumentViewModel source)
        {
            base.CopyProperties(source);
            SinglePageModel src = source as SinglePageModel;
            if (src != null)
                this.pageNumber = src.pageNumber;
        }
        public override ViewModel Clone()
        {
            SinglePageModel vm = new SinglePageModel(ViewManager);
            vm.CopyProperties(this);
            return vm;
        }

        protected override Size GetGap(Point center)
        {
            // A single page has no gap between pages.
            return new Size();
        }

        protected internal override void UpdateContent(ViewModel prevViewModel, bool useAnimation)
        {
            SinglePageModel prev = prevViewModel as SinglePageModel;

            if (useAnimation)
            {
                // Animation interpolates from prev.scale and prev.origin, so it needs a previous
                // single-page model on the same page.
                useAnimation = prev != null && PageNumber == prevViewModel.PageNumber;
            }
            Storyboard storyboard = CreateStoryboard(useAnimation);
            
            // delete unused pages
            DeleteUnusedPages();

            // calculate zoom and origin
            CalculateZoom();
            // Runs after CalculateZoom because origin limits come from ScaledPageArea, which uses
            // scale.
            CalculateOrigin();

            // setup page
            SetupPage(pageNumber, scale, origin, useAnimation ? prev.scale : 1, useAnimation ? prev.origin : new Point(), storyboard, true);
            StartAnimation(storyboard);
        }

        protected override void CalculateOrigin()
        {
            Size area = this.ScaledPageArea;
            Size clientSize = View.ClientSize;

            // Example: client width 1000, scaled width 1200, Margin 10: origin.X is held between
            // 1000 - 1200 - 10 = -210 and 10.
            if (area.Width + Margin * 2 > clientSize.Width)
            {
                if (origin.X > Margin)
                    origin.X = Margin;
                if (origin.X < -Margin - area.Width + clientSize.Width)
                    origin.X = -Margin - area.Width + clientSize.Width;
            }
            else
            {
                origin.X = (clientSize.Width - area.Width) / 2;
            }

            if (area.Height + Margin * 2 > clientSize.Height)
            {
                // Pushing above the top after resting there moves to the previous page, showing
                // its bottom edge; the area is re-read because that page may differ in size.
                if (origin.Y > Margin && CanGoToPrevPage && isJumpAccepted)
                {
                    GoToPrevPage();
                    area = this.ScaledPageArea;
                    origin.Y = -Margin - area.Height + clientSize.Height;
                }
                else if (origin.Y > Margin)
                {
                    origin.Y = Margin;
                }

                // Likewise, pushing below the bottom after resting there moves to the next page at
                // its top.
                if (origin.Y < -Margin - area.Height + clientSize.Height && CanGoToNextPage && isJumpAccepted)
                {
                    GoToNextPage();
                    origin.Y = Margin;
                }
                else if (origin.Y < -Margin - area.Height + clientSize.Height)
                {
                    origin.Y = -Margin - area.Height + clientSize.Height;
                }

                // Strictly between the limits, a scroll only moves within the page; landing on a
                // limit (to within 0.001) arms the next jump.
                if (origin.Y > -Margin - area.Height + clientSize.Height && origin.Y < Margin)
                    isJumpAccepted = false;

                if (Math.Abs(origin.Y + Margin + area.Height - clientSize.Height) < 0.001 || Math.Abs(origin.Y - Margin) < 0.001)
                    isJumpAccepted = true;
            }
            else
            {
                origin.Y = (clientSize.Height - area.Height) / 2;
            }
        }
        public override void DocumentHome()
        {
            this.pageNumber = 1;
            this.origin = new Point(Margin, Margin);
            this.Invalidate();
        }
        public override void DocumentEnd()
        {
            this.pageNumber = Document.Pages.Count;
            // Bottom edge sits Margin above the view's bottom; example: client height 700, page
            // 900, Margin 10 gives y = -210.
            this.origin = new Point(Margin, ClientSize.Height - ScaledPageArea.Height - Margin);
            this.Invalidate();
        }
        public override void PageHome()
        {
            this.origin = new Point(Margin, Margin);
            this.Invalidate();
        }
        public override void PageEnd()
        {
            this.origin = new Point(Margin, ClientSize.Height - ScaledPageArea.Height - Margin);
            this.Invalidate();
        }
        protected override Int32 GetFirstVisiblePageIndex()
        {
            // Only one page is shown, so first and last are both the current page.
            return PageNumber;
        }
        protected override Int32 GetLastVisiblePageIndex()
        {
            return PageNumber;
        }
    }
}
