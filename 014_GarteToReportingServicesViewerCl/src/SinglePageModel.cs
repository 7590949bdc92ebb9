/*
 * Shows one report page at a time and turns scrolling past a page's top or bottom into a move to
 * the neighbouring page. On each update CalculateOrigin centres or clamps the origin. Through
 * isJumpAccepted it needs two pushes past an edge: the first clamps and arms the jump, and the
 * next one turns the page. AfterGoToPage then places the new page at the matching edge. The
 * vertical scroll bar maps all pages onto one range built by GetPagesHeight.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class SinglePageModel : DocumentViewModel
    {
        /// <summary>
        /// Arms the page jump. It is true while the origin rests exactly on an edge, or at the
        /// centre of a page that fits, so the next push past that point changes the page.
        /// </summary>
        private bool isJumpAccepted;

        public SinglePageModel( ViewManager manager )
            : base( manager )
        {
            origin = new Point( Margin, Margin );
        }

        int pageNumber = 1;
        public override int PageNumber
        {
            get { return pageNumber; }
            set
            {
                if ( pageNumber != value )
                {
                    // There is no range check here. The new page is shown from its top-left corner
                    // at Margin.
                    pageNumber = value;
                    origin = new Point( Margin, Margin );
                    Invalidate();
                }
            }
        }

        protected override Size ScaledPageArea
        {
            get
            {
                Page page = Document.Pages[ pageNumber - 1 ];
                return new Size( page.Width * _scale, page.Height * _scale );
            }
        }

        protected override Rect RectToScreen( ReportRegion region )
        {
            // Only regions on the current page have a screen position; a region on any other page
            // throws.
            if ( region.PageNumber != PageNumber )
                throw new ArgumentException();

            Rect docRect = region.Rectangle;
            double left = origin.X + docRect.X * _scale;
            double top = origin.Y + docRect.Y * _scale;
            double width = docRect.Width * _scale;
            double height = docRect.Height * _scale;
            return new Rect( left, top, width, height );
        }

        /// <summary>Приводит регион в видимую зону</summary>
        /// <param name="region">Регион для позиционирования</param>
        /// <param name="alignTop">true - если прижимать регион к верхнему краю, false - к нижнему</param>
        public override void EnsureVisible(ReportRegion region, bool alignTop)
        {
            // Writes the field directly, so the page changes without the setter's origin reset,
            // and MakeVisible then positions the region.
            pageNumber = region.PageNumber;
            MakeVisible( region, alignTop );
            Invalidate();
        }

        public override void RestorePosition(Point point, int pageNum)
        {
            // The page number must be restored along with the origin, because the origin is
            // relative to the one page shown.
            pageNumber = pageNum;
            origin.X = point.X;
            origin.Y = point.Y;
            Invalidate();
        }

        public override Point RememberPosition()
        {
            return new Point( origin.X, origin.Y );
        }

        public override ViewModel Clone()
        {
            SinglePageModel res = new SinglePageModel( ViewManager );

            // isJumpAccepted is not copied, so the clone starts with the jump disarmed.
            res.origin = origin;
            res.pageNumber = pageNumber;
            res._scale = _scale;
            res._mode = _mode;
            res._searchResult = _searchResult;

            return res;
        }

        protected override Size GetGap(Point center)
        {
            return new Size();
        }

        protected internal override void UpdateContent(ViewModel prevViewModel, bool useAnimation)
        {
            var prev = prevViewModel as SinglePageModel;
            if ( useAnimation )
            {
                // Animates only between two views of the same page.
                useAnimation = prev != null && PageNumber == prevViewModel.PageNumber;
            }

            Storyboard storyboard = CreateStoryboard( useAnimation );

            DeleteUnusedPages( pageNumber, pageNumber );

            CalculateZoom();
            CalculateOrigin();

            // pageNumber is read after CalculateOrigin, because that call can move to a
            // neighbouring page.
            int page = pageNumber;
            double scale = _scale;
            Point pagePosition = origin;
            double prevScale = useAnimation ? prev._scale : 1;
            Point prevPosition = useAnimation ? prev.origin : new Point();
            SetupPage( page, scale, pagePosition, prevScale, prevPosition, storyboard );

            StartAnimation( storyboard );
        }

        protected override void CalculateOrigin()
        {
            Size docSize = ScaledPageArea;
            Size clientSize = View.ClientSize;
            // A page that fits with its margins is centred. A wider page is clamped. Example:
            // client 800, page 1000 and Margin 10 keep origin.X between -210 and 10.
            if ( docSize.Width + Margin * 2 <= clientSize.Width )
            {
                origin.X = ( clientSize.Width - docSize.Width ) / 2;
            }
            else
            {
                if ( origin.X > Margin )
                    origin.X = Margin;
                if ( origin.X < -Margin - docSize.Width + clientSize.Width )
                    origin.X = -Margin - docSize.Width + clientSize.Width;
            }

            if ( docSize.Height + Margin * 2 <= clientSize.Height )
            {
                // An origin.Y above the centred value means the page was pushed down, which is a
                // scroll towards the previous page.
                if ( origin.Y > ( clientSize.Height - docSize.Height ) / 2 )
                {
                    if ( CanGoToPrevPage && isJumpAccepted )
                    {
                        isJumpAccepted = false;
                        GoToPrevPage();
                        docSize = ScaledPageArea;
                        // ScaledPageArea is read again because it follows pageNumber. The previous
                        // page goes to its bottom edge, as if it had been reached by scrolling up.
                        AfterGoToPage( docSize, clientSize, -Margin - docSize.Height + clientSize.Height );
                        return;
                    }
                    else
                    {
                        origin.Y = ( clientSize.Height - docSize.Height ) / 2;
                    }
                }
                if ( origin.Y < ( clientSize.Height - docSize.Height ) / 2 )
                {
                    if ( CanGoToNextPage && isJumpAccepted )
                    {
                        isJumpAccepted = false;
                        GoToNextPage();
                        docSize = ScaledPageArea;
                        AfterGoToPage( docSize, clientSize, Margin );
                        return;
                    }
                    else
                    {
                        origin.Y = ( clientSize.Height - docSize.Height ) / 2;
                    }
                }
                // After a snap, origin.Y equals the centre exactly, so this arms the jump for the
                // next push.
                isJumpAccepted = Math.Abs( origin.Y - ( clientSize.Height - docSize.Height ) / 2 ) < 0.001;
            }
            else
            {
                if ( origin.Y > Margin )
                {
                    if ( CanGoToPrevPage && isJumpAccepted )
                    {
                        isJumpAccepted = false;
                        GoToPrevPage();
                        docSize = ScaledPageArea;
                        AfterGoToPage( docSize, clientSize, -Margin - docSize.Height + clientSize.Height );
                        return;
                    }
                    else
                    {
                        origin.Y = Margin;
                    }
                }
                // Example: client 600, page 1000 and Margin 10 give a lowest origin.Y of -410. At
                // -450 with the jump disarmed, origin.Y is clamped to -410 and then armed below. A
                // further push below -410 goes to the next page.
                if ( origin.Y < -Margin - docSize.Height + clientSize.Height )
                {
                    if ( CanGoToNextPage && isJumpAccepted )
                    {
                        isJumpAccepted = false;
                        GoToNextPage();
                        docSize = ScaledPageArea;
                        AfterGoToPage( docSize, clientSize, Margin );
                        return;
                    }
                    else
                    {
                        origin.Y = -Margin - docSize.Height + clientSize.Height;
                    }
                }
                // Strictly between the edges the jump is disarmed, so scrolling inside a page
                // never turns it.
                if ( origin.Y > -Margin - docSize.Height + clientSize.Height &&
                     origin.Y < Margin )
                {
                    isJumpAccepted = false;
                }
                if ( Math.Abs( origin.Y + Margin + docSize.Height - clientSize.Height ) < 0.001 ||
                    Math.Abs( origin.Y - Margin ) < 0.001 )
                {
                    isJumpAccepted = true;
                }
            }
        }

        /// <summary>
        /// Places a newly shown page. A page that fits is centred; otherwise it goes to newOriginY,
        /// and isJumpAccepted follows the same edge rules as in CalculateOrigin. A next page gets
        /// newOriginY = Margin, which lands exactly on the top edge and so arms the jump at once.
        /// </summary>
        private void AfterGoToPage( Size pageSize, Size clientSize, double newOriginY )
        {
            if ( pageSize.Height + Margin * 2 <= clientSize.Height )
            {
                origin.Y = ( clientSize.Height - pageSize.Height ) / 2;
                isJumpAccepted = Math.Abs( origin.Y - ( clientSize.Height - pageSize.Height ) / 2 ) < 0.001;
                return;
            }

            origin.Y = newOriginY;
            if ( origin.Y > -Margin - pageSize.Height + clientSize.Height &&
                    origin.Y < Margin )
            {
                isJumpAccepted = false;
            }

            if ( Math.Abs( origin.Y + Margin + pageSize.Height - clientSize.Height ) < 0.001 ||
                Math.Abs( origin.Y - Margin ) < 0.001 )
            {
                isJumpAccepted = true;
            }
        }

        public override bool VScrollBarActive
        {
            get
            {
                // With more than one page the bar stays active even when the page fits, because
                // the bar also moves between pages.
                return base.VScrollBarActive || Document.Pages.Count > 1;
            }
        }

        public override double VScrollBarMaximum
        {
            get { return GetPagesHeight( Document.Pages.Count ); }
        }

        public override double VScrollBarPosition
        {
            get
            {
                // A page that fits reports the start of its range. A taller page adds how far its
                // top has scrolled past Margin; at the bottom edge that offset equals the page's
                // overflow, which is still inside the page's range.
                Size docSize = ScaledPageArea;
                Size clientSize = View.ClientSize;
                if ( docSize.Height + Margin * 2 <= clientSize.Height )
                {
                    return GetPagesHeight( pageNumber - 1 );
                }
                else
                {
                    return Margin - origin.Y + GetPagesHeight( pageNumber - 1 );
                }
            }
            set
            {
                Size docSize = ScaledPageArea;
                Size clientSize = View.ClientSize;
                // This is the offset of value from the start of the current page's range. origin.Y
                // is moved by that offset on this page only.
                double newOrY = value - GetPagesHeight( pageNumber - 1 );
                if ( newOrY != VScrollBarPosition )
                {
                    if ( docSize.Height + Margin * 2 <= clientSize.Height )
                    {
                        origin.Y = ( clientSize.Height - docSize.Height ) / 2 - newOrY;
                    }
                    else
                    {
                        origin.Y = Margin - newOrY;
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Each page that fits with margins counts 1, and a taller page counts 1 plus its overflow
        /// in pixels. Example: client 600, Margin 10, scale 1 and heights 500 and 1000 give 1 + (1
        /// + 1000 - 600 + 20) = 422.
        /// </summary>
        private double GetPagesHeight( int pageCount )
        {
            double res = 0;
            for ( int i = 0; i < pageCount; i++ )
            {
                if ( Document.Pages[ i ].Height * _scale + Margin * 2 <= ClientSize.Height )
                    res++;
                else
                    res += 1.0 + Document.Pages[ i ].Height * _scale - ClientSize.Height + Margin * 2;
            }
            return res;
        }

        public override bool CanGoToNextPage
        {
            get
            {
                // Paging away is blocked until the current page is loaded.
                return Document.Pages[ PageNumber - 1 ].IsLoaded && base.CanGoToNextPage;
            }
        }

        public override bool CanGoToPrevPage
        {
            get
            {
                return Document.Pages[ PageNumber - 1 ].IsLoaded && base.CanGoToPrevPage;
            }
        }

        public override void DocumentHome()
        {
            pageNumber = 1;
            origin = new Point( Margin, Margin );
            Invalidate();
        }

        public override void DocumentEnd()
        {
            pageNumber = Document.Pages.Count;
            // ScaledPageArea is read after pageNumber changes, so the last page's height places
            // its bottom Margin above the bottom of the view.
            Size docSize = ScaledPageArea;
            origin = new Point( Margin, ClientSize.Height - docSize.Height - Margin );
            Invalidate();
        }

        public override void PageHome()
        {
            origin = new Point( Margin, Margin );
            Invalidate();
        }

        public override void PageEnd()
        {
            Size docSize = ScaledPageArea;
            origin = new Point( Margin, ClientSize.Height - docSize.Height - Margin );
            Invalidate();
        }
    }
}
