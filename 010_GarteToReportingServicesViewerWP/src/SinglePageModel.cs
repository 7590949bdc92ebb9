/*
 * Shows one report page at a time and maps scrolling onto it. The shared state is the page number
 * and origin, the client-area point where the scaled page's top-left corner sits. Commands and the
 * scroll bar set these and call Invalidate; UpdateContent then recalculates zoom and origin and
 * lays out the page. CalculateOrigin centers a page that fits, clamps one that does not, and turns
 * to the neighbouring page when the user keeps pushing past an edge.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using GarteTo.ReportingServices.Viewer.WPF;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class SinglePageModel : DocumentViewModel
    {
        public SinglePageModel(ViewManager manager)
            : base(manager)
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
                // Only a real change resets the view to the top of the new page and redraws.
                if (pageNumber != value)
                {
                    pageNumber = value;
                    origin = new Point(Margin, Margin);
                    Invalidate();
                }
            }
        }

        protected override Size ScaledPageArea
        {
            get
            {
                // Pages are zero-based while pageNumber starts at 1. For example, an 800 x 1000
                // page at scale 0.5 gives 400 x 500.
                Page page = Document.Pages[pageNumber - 1];
                return new Size(page.Width * _scale, page.Height * _scale);
            }
        }

        protected override Rect RectToScreen(ReportRegion region)
        {
            // Only regions on the current page can be mapped; a region on any other page throws
            // ArgumentException.
            if (region.PageNumber != PageNumber)
                throw new ArgumentException();

            Rect rect = region.Rectangle;

            // Page coordinates are scaled, then shifted by the origin. With origin (10, 10) and
            // scale 2, a point at x 5 lands at 20.
            double x = origin.X + rect.X * _scale;
            double y = origin.Y + rect.Y * _scale;

            double width = rect.Width * _scale;
            double height = rect.Height * _scale;

            return new Rect(x, y, width, height);
        }

        public override void EnsureVisible(ReportRegion region, bool alignTop)
        {
            // Writes the field, not the property, so origin is not reset to the top before
            // MakeVisible positions the region.
            pageNumber = region.PageNumber;
            MakeVisible(region, alignTop);
            Invalidate();
        }

        public override void RestorePosition(Point point, int pageNum)
        {
            pageNumber = pageNum;
            origin.X = point.X;
            origin.Y = point.Y;
            Invalidate();
        }

        public override Point RememberPosition()
        {
            return new Point(origin.X, origin.Y);
        }

        public override ViewModel Clone()
        {
            // The copy keeps page, origin, scale, mode and search result, but starts with
            // isJumpAccepted false.
            return new SinglePageModel(ViewManager) { origin = origin, pageNumber = pageNumber, _scale = _scale, _mode = _mode, _searchResult = _searchResult };
        }

        protected override Size GetGap(Point center)
        {
            return new Size();
        }

        protected internal override void UpdateContent(ViewModel prevViewModel, bool useAnimation)
        {
            SinglePageModel prevModel = prevViewModel as SinglePageModel;

            // Animation is kept only when the previous model was also a SinglePageModel on the
            // same page. Otherwise it starts from scale 1 and origin (0, 0).
            if (useAnimation)
                useAnimation = prevModel != null && PageNumber == prevViewModel.PageNumber;

            Storyboard storyboard = CreateStoryboard(useAnimation);

            DeleteUnusedPages(this.pageNumber, this.pageNumber);

            // These run before the locals below are read, because CalculateOrigin can turn to
            // another page and move the origin.
            CalculateZoom();
            CalculateOrigin();

            int pageNumber = this.pageNumber;
            double scale = _scale;
            Point origin = this.origin;

            double prevScale = useAnimation ? prevModel._scale : 1;
            Point prevOrigin = useAnimation ? prevModel.origin : new Point();

            SetupPage(pageNumber, scale, origin, prevScale, prevOrigin, storyboard);
            StartAnimation(storyboard);
        }

        /// <summary>
        /// Works in scaled client pixels. A page that fits horizontally with both margins is
        /// centered: with client width 500, page 400 and margin 10, X is 50. A wider page has X
        /// clamped to [client width - Margin - page width, Margin].
        /// </summary>
        protected override void CalculateOrigin()
        {
            Size pageSize = ScaledPageArea;
            Size clientSize = View.ClientSize;

            if (pageSize.Width + Margin * 2 <= clientSize.Width)
            {
                origin.X = (clientSize.Width - pageSize.Width) / 2;
            }
            else
            {
                if (origin.X > Margin)
                    origin.X = Margin;

                if (origin.X < -Margin - pageSize.Width + clientSize.Width)
                    origin.X = -Margin - pageSize.Width + clientSize.Width;
            }

            if (pageSize.Height + Margin * 2 <= clientSize.Height)
            {
                // A page that fits vertically is held at the center. Pushing it down past center
                // goes back a page and pushing it up goes forward, but only while isJumpAccepted
                // is set.
                if (origin.Y > (clientSize.Height - pageSize.Height) / 2)
                {
                    if (CanGoToPrevPage && isJumpAccepted)
                    {
                        isJumpAccepted = false;
                        this.GoToPrevPage();

                        pageSize = ScaledPageArea;
                        // The previous page is placed with its bottom at the bottom margin.
                        AfterGoToPage(pageSize, clientSize, -Margin - pageSize.Height + clientSize.Height);
                        return;
                    }
                    else
                    {
                        origin.Y = (clientSize.Height - pageSize.Height) / 2;
                    }
                }

                if (origin.Y < (clientSize.Height - pageSize.Height) / 2)
                {
                    if (CanGoToNextPage && isJumpAccepted)
                    {
                        isJumpAccepted = false;
                        this.GoToNextPage();

                        pageSize = ScaledPageArea;
                        AfterGoToPage(pageSize, clientSize, Margin);

                        return;
                    }
                    else
                    {
                        origin.Y = (clientSize.Height - pageSize.Height) / 2;
                    }
                }

                // The flag is set whenever the pass ends centered. So a push past center while the
                // flag is clear only snaps back, and the next push turns the page.
                isJumpAccepted = Math.Abs(origin.Y - (clientSize.Height - pageSize.Height) / 2) < 0.001; 
                return;
            }
            else
            {

                // A taller page keeps origin.Y in [client height - Margin - page height, Margin].
                // With client 600, page 1000 and margin 10, that range is [-410, 10].
                if (origin.Y > Margin)
                {
                    if (CanGoToPrevPage && isJumpAccepted)
                    {
                        isJumpAccepted = false;
                        this.GoToPrevPage();

                        pageSize = ScaledPageArea;
                        AfterGoToPage(pageSize, clientSize, -Margin - pageSize.Height + clientSize.Height);

                        return;
                    }
                    else
                    {
                        origin.Y = Margin;
                    }
                }

                if (origin.Y < -Margin - pageSize.Height + clientSize.Height)
                {
                    if (CanGoToNextPage && isJumpAccepted)
                    {
                        isJumpAccepted = false;
                        this.GoToNextPage();

                        pageSize = ScaledPageArea;
                        AfterGoToPage(pageSize, clientSize, Margin);
                        
                        return;
                    }
                    else
                    {
                        origin.Y = -Margin - pageSize.Height + clientSize.Height;
                    }
                }

                // Resting strictly between the edges clears the jump flag and resting on an edge
                // sets it, so the page turns only on a push that starts from an edge.
                if (origin.Y > -Margin - pageSize.Height + clientSize.Height && origin.Y < Margin)
                {
                    isJumpAccepted = false;
                }

                if (Math.Abs(origin.Y + Margin + pageSize.Height - clientSize.Height) < 0.001 || Math.Abs(origin.Y - Margin) < 0.001)
                {
                    isJumpAccepted = true;
                }
            }
        }

        /// <summary>
        /// Positions the page just turned to: centered if it fits, else at newOriginY, using the
        /// same edge rule for isJumpAccepted. Both branches leave the flag set.
        /// </summary>
        private void AfterGoToPage(Size pageSize, Size clientSize, double newOriginY)
        {
            if (pageSize.Height + Margin * 2 <= clientSize.Height)
            {
                origin.Y = (clientSize.Height - pageSize.Height) / 2;
                isJumpAccepted = Math.Abs(origin.Y - (clientSize.Height - pageSize.Height) / 2) < 0.001;

                return;
            }
            else
            {
                origin.Y = newOriginY;

                if (origin.Y > -Margin - pageSize.Height + clientSize.Height && origin.Y < Margin)
                {
                    isJumpAccepted = false;
                }

                if (Math.Abs(origin.Y + Margin + pageSize.Height - clientSize.Height) < 0.001 || Math.Abs(origin.Y - Margin) < 0.001)
                {
                    isJumpAccepted = true;
                }
            }
        }

        public override bool VScrollBarActive
        {
            // Stays active when there are several pages, even if the current one fits.
            get { return base.VScrollBarActive || Document.Pages.Count > 1; }
        }

        public override double VScrollBarMaximum
        {
            get { return this.GetPagesHeight(Document.Pages.Count); }
        }

        public override double VScrollBarPosition
        {
            get
            {
                Size pageSize = ScaledPageArea;
                Size clientSize = View.ClientSize;

                // A fitting page has no scroll offset within it, so the position is just the
                // height of the pages before it.
                if (pageSize.Height + Margin * 2 <= clientSize.Height)
                    return this.GetPagesHeight(pageNumber - 1);

                // Margin - origin.Y is how far the page is scrolled down. An origin.Y of -100 with
                // margin 10 adds 110.
                return Margin - origin.Y + this.GetPagesHeight(pageNumber - 1);
            }
            set
            {
                Size pageSize = ScaledPageArea;
                Size clientSize = View.ClientSize;

                // Converts the absolute value to an offset within the current page; the page
                // number is not changed here.
                double vScrollBarPosition = value - this.GetPagesHeight(pageNumber - 1);

                if (vScrollBarPosition != VScrollBarPosition)
                {

                    if (pageSize.Height + Margin * 2 <= clientSize.Height)
                        origin.Y = (clientSize.Height - pageSize.Height) / 2 - vScrollBarPosition;
                    else
                        origin.Y = Margin - vScrollBarPosition;

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Builds the virtual scroll range: a page that fits counts 1, and a taller page counts 1
        /// plus its overflow. At scale 1, client 600 and margin 10, pages 500 and 1000 high give 1
        /// + (1 + 1000 + 20 - 600) = 422.
        /// </summary>
        private double GetPagesHeight(int pageCount)
        {
            double result = 0;

            for (int i = 0; i < pageCount; i++)
            {
                if (Document.Pages[i].Height * _scale + Margin * 2 <= ClientSize.Height)
                    result++;
                else
                    result += 1 + Document.Pages[i].Height * _scale - ClientSize.Height + Margin * 2;
            }

            return result;
        }

        public override bool CanGoToNextPage
        {
            get
            {
                // Page changes are blocked until the current page's XAML has loaded.
                if (!Document.Pages[PageNumber - 1].IsLoaded)
                    return false;

                return base.CanGoToNextPage;
            }
        }

        public override bool CanGoToPrevPage
        {
            get
            {
                if (!Document.Pages[PageNumber - 1].IsLoaded)
                    return false;
                return base.CanGoToPrevPage;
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
            // pageNumber is set first so ScaledPageArea reads the last page. The origin then puts
            // the page bottom one Margin above the client bottom.
            pageNumber = Document.Pages.Count;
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

        /// <summary>
        /// Set when the view rests at an edge or at center; a further push past that point turns
        /// the page.
        /// </summary>
        private bool isJumpAccepted;
        /// <summary>
        /// 1-based current page. Direct writes to it skip the origin reset done by the property.
        /// </summary>
        private int pageNumber = 1;
    }
}
