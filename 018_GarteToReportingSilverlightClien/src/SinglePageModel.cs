/*
 * Shows the document one page at a time. pageNumber (1-based) picks the page, scale sizes it and
 * origin places its top-left corner on screen. Page changes reset origin to the margin and call
 * Invalidate. UpdateContent then drops other pages, recalculates zoom and origin, and lays out the
 * page. It animates from the previous scale and origin only when the previous model showed the
 * same page in single-page mode. CalculateOrigin centres axes that fit and clamps axes that
 * overflow. Scrolling vertically past an edge turns the page once the view has already rested at
 * that edge.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class SinglePageModel : DocumentViewModel
    {
        /// <summary>
        /// True only while origin sits exactly at the top or bottom limit. The next scroll past
        /// that limit then changes page instead of clamping, so one scroll stops at the edge and a
        /// second one turns the page.
        /// </summary>
        private bool isJumpAccepted;
        private int pageNumber = 1;

        public SinglePageModel(ViewManager manager)
            : base(manager)
        {
            origin = new Point(Margin, Margin);
        }

        public override int PageNumber
        {
            get { return pageNumber; }
            set
            {
                if (pageNumber != value)
                {
                    pageNumber = value;
                    origin = new Point(Margin, Margin); 
                    Invalidate();
                }
            }
        }

        #region Layout

        protected override Size ScaledPageArea
        {
            get
            {
                // pageNumber is 1-based, so page 1 reads index 0.
                var page = Document.Pages[pageNumber - 1];
                return new Size(page.Width * scale, page.Height * scale);
            }
        }

        protected override Rect RectToScreen(ReportRegion region)
        {
            // Only regions on the displayed page can be mapped; any other page throws.
            if (region.PageNumber != this.PageNumber)
                throw new ArgumentException();

            var inner = region.Rectangle;
            // Example: origin (10, 10), scale 2 and a region at X 50 give a screen x of 10 + 100 =
            // 110.
            double x = origin.X + inner.X * scale;
            double y = origin.Y + inner.Y * scale;
            double w = inner.Width * scale;
            double h = inner.Height * scale;

            return new Rect(x, y, w, h);
        }
        #endregion
        public override void EnsureVisible(ReportRegion region, bool alignTop)
        {
            // Assigns the field rather than the property, so origin is not reset to the margin
            // before MakeVisible positions the region.
            pageNumber = region.PageNumber;
            this.MakeVisible(region, alignTop);
            Invalidate();
        }

        public override ViewModel Clone()
        {
            return new SinglePageModel(ViewManager)
            {
                origin = this.origin,
                pageNumber = this.pageNumber,
                scale = this.scale,
                mode = this.mode,
                _searchResult = this._searchResult
            };
        }

        protected override Size GetGap(Point center)
        {
            // An empty gap, since only one page is ever laid out.
            return new Size();
        }

        #region Animation

        protected internal override void UpdateContent(ViewModel prevViewModel, bool useAnimation)
        {
            var _spvm = prevViewModel as SinglePageModel;

            if (useAnimation)
            {
                // Animation needs a previous single-page model on the same page. Otherwise the
                // start scale 1 and origin (0, 0) are passed but go unused.
                useAnimation =
                    this.PageNumber == prevViewModel.PageNumber &&
                    _spvm != null;
            }

            Storyboard sb = CreateStoryboard(useAnimation);
            // Passing the same page as both bounds keeps only the current page.
            this.DeleteUnusedPages(pageNumber, pageNumber);
            this.CalculateZoom();
            this.CalculateOrigin();
            SetupPage(pageNumber, scale, origin, useAnimation ? _spvm.scale : 1,
                useAnimation ? _spvm.origin : new Point(), sb);
            this.StartAnimation(sb);
        }

        #endregion

        #region Keyboard support

        protected override void CalculateOrigin()
        {
            Size pageSize = ScaledPageArea;
            Size area = View.ClientSize;

            // Example: area width 800, page width 600, margin 10. Since 620 <= 800, origin.X
            // becomes 100.
            if (pageSize.Width + Margin * 2 <= area.Width)
                origin.X = (area.Width - pageSize.Width) / 2;
            else
            {
                // The overflowing page is clamped between area.Width - pageWidth - Margin and
                // Margin. With area 800, page 1000 and margin 10, that range is -210 to 10.
                if (origin.X > Margin)
                    origin.X = Margin;
                if (origin.X < -Margin - pageSize.Width + area.Width)
                    origin.X = -Margin - pageSize.Width + area.Width;
            }

            if (pageSize.Height + Margin * 2 <= area.Height)
                origin.Y = (area.Height - pageSize.Height) / 2;
            else
            {
                if (origin.Y > Margin)
                {
                    // Going back puts the previous page's bottom edge at the lower limit, so
                    // scrolling up continues smoothly.
                    if (CanGoToPrevPage && isJumpAccepted)
                    {
                        GoToPrevPage();
                        // ScaledPageArea is re-read because the previous page may have a different
                        // size.
                        pageSize = ScaledPageArea;
                        origin.Y = -Margin - pageSize.Height + area.Height;
                    }
                    else
                        origin.Y = Margin;
                }
                if (origin.Y < -Margin - pageSize.Height + area.Height)
                {
                    if (CanGoToNextPage && isJumpAccepted)
                    {
                        GoToNextPage();
                        // The next page starts with its top edge at the margin.
                        origin.Y = Margin;
                    }
                    else
                        origin.Y = -Margin - pageSize.Height + area.Height;
                }
                // An origin strictly between the limits means the view has left the edge, so the
                // next overscroll clamps instead of jumping.
                if (origin.Y > -Margin - pageSize.Height + area.Height && origin.Y < Margin)
                    isJumpAccepted = false;
                // The 0.001 tolerance lets double arithmetic still count as resting exactly at an
                // edge.
                if (Math.Abs(origin.Y + Margin + pageSize.Height - area.Height) < 0.001 ||
                    Math.Abs(origin.Y - Margin) < 0.001)
                    isJumpAccepted = true;
            }
        }

        public override void DocumentHome()
        {
            pageNumber = 1;
            origin = new Point(Margin, Margin);
            Invalidate();
        }

        public override void DocumentEnd()
        {
            pageNumber = Document.Pages.Count;
            // Bottom-aligns the last page. Client height 600, page height 1000 and margin 10 give
            // a y of -410, matching CalculateOrigin's lower limit.
            origin = new Point(Margin, ClientSize.Height - ScaledPageArea.Height - Margin);
            Invalidate();
        }

        public override void PageHome()
        {
            origin = new Point(Margin, Margin);
            Invalidate();
        }

        public override void PageEnd()
        {
            origin = new Point(Margin, ClientSize.Height - ScaledPageArea.Height - Margin);
            Invalidate();
        }

        #endregion
    }
}
