/*
 * Prints the same panels as the base class, but turns a page by -90 degrees when that needs fewer
 * sheets. The PrintPage override asks IsPortraitPage for the orientation, then follows the base
 * pattern: one sheet if the page fits within the indent tolerance, otherwise one tile per call,
 * holding the page index until the last tile. The rotated branch compares swapped dimensions and
 * uses rotated versions of the one-sheet and tiling methods, which share the base class's tile
 * offsets, covered sizes and page index.
 */
using System;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Printing;
using System.Windows;
using GarteTo.ReportingServices.Viewer.Client.Printing;

namespace GarteTo.ReportingServices.Viewer.Client.Printing
{
    internal class PrintClassDetectPrintOrientation : PrintClass
    {
        public PrintClassDetectPrintOrientation(int countPages, ReportViewer rv)
            : base(countPages, rv)
        {
        }

        protected override void pd_PrintPage(object sender, PrintPageEventArgs pe)
        {
            int countPage = this.printingDialog._page_panel.Children.Count;

            if (this._curentPageIndex < countPage - 1)
            {
                pe.HasMorePages = true;
                this.saveHasMore = true;
            }
            else
            {
                pe.HasMorePages = false;
                this.saveHasMore = false;
            }
            Panel item = this.printingDialog._page_panel.Children[this._curentPageIndex] as Panel;

            if (item != null)
            {
                // Portrait is also chosen when both orientations need the same number of sheets.
                if (this.IsPortraitPage(pe, item))
                {
                    if (pe.PrintableArea.Width / item.ActualWidth >= 1 - this.PrintingPageIndentWidth)
                    {
                        if (pe.PrintableArea.Height / item.ActualHeight >= 1 - this.PrintingPageIndentHeight)
                        {
                            this.PrintOnePage(pe, this.printingDialog._page_panel.Children[this._curentPageIndex]);
                            this.x = 0;
                            this.y = 0;
                            this.sumWidth = 0;
                            this.sumHeight = 0;
                            this._curentPageIndex++;
                        }
                        else
                        {
                            if (!this.PrintMorePage(pe, this.printingDialog._page_panel.Children[this._curentPageIndex], pe.HasMorePages))
                            {
                                pe.HasMorePages = this.saveHasMore;
                                this.x = 0;
                                this.y = 0;
                                this.sumWidth = 0;
                                this.sumHeight = 0;
                                this._curentPageIndex++;
                            }
                        }
                    }
                    else
                    {
                        if (!this.PrintMorePage(pe, this.printingDialog._page_panel.Children[this._curentPageIndex], pe.HasMorePages))
                        {
                            pe.HasMorePages = this.saveHasMore;
                            this.x = 0;
                            this.y = 0;
                            this.sumWidth = 0;
                            this.sumHeight = 0;
                            this._curentPageIndex++;
                        }
                    }
                }
                else
                {
                    // Rotated, the panel's height runs across the sheet and its width runs down
                    // it, so the ratios pair swapped dimensions.
                    if (pe.PrintableArea.Width / item.ActualHeight >= 1 - this.PrintingPageIndentWidth)
                    {
                        if (pe.PrintableArea.Height / item.ActualWidth >= 1 - this.PrintingPageIndentHeight)
                        {
                            this.PrintOnePageRotated(pe, this.printingDialog._page_panel.Children[this._curentPageIndex]);
                            this.x = 0;
                            this.y = 0;
                            this.sumWidth = 0;
                            this.sumHeight = 0;
                            this._curentPageIndex++;
                        }
                        else
                        {
                            if (!this.PrintMorePageRotated(pe, this.printingDialog._page_panel.Children[this._curentPageIndex], pe.HasMorePages))
                            {
                                pe.HasMorePages = this.saveHasMore;
                                this.x = 0;
                                this.y = 0;
                                this.sumWidth = 0;
                                this.sumHeight = 0;
                                this._curentPageIndex++;
                            }
                        }
                    }
                    else
                    {
                        if (!this.PrintMorePageRotated(pe, this.printingDialog._page_panel.Children[this._curentPageIndex], pe.HasMorePages))
                        {
                            pe.HasMorePages = this.saveHasMore;
                            this.x = 0;
                            this.y = 0;
                            this.sumWidth = 0;
                            this.sumHeight = 0;
                            this._curentPageIndex++;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Counts sheets for each orientation and multiplies columns by rows. A dimension ratio
        /// within delta of its integer part is rounded down, otherwise it is rounded up. With delta
        /// 0.05, a 1000 × 700 panel and a 750 × 1000 area, portrait needs 2 × 1 = 2 (1.33 → 2, 0.7
        /// → 1). Landscape gives 700 / 750 ≈ 0.93 → 1 and 1000 / 1000 = 1.0 → 1, which is one
        /// sheet, so the page is rotated.
        /// </summary>
        protected bool IsPortraitPage(PrintPageEventArgs pe, Panel canvas)
        {
            double delta = Math.Min(this.PrintingPageIndentHeight, this.PrintingPageIndentWidth);
            int portraitCount = 0;
            int lendscapCount = 0;
            int colCount;
            int rowCount;

            double x = canvas.ActualWidth / pe.PrintableArea.Width;
            int xfix = (int)x;
            colCount = (Math.Abs(xfix - x) < delta) ? xfix : xfix + 1;

            x = canvas.ActualHeight / pe.PrintableArea.Height;
            xfix = (int)x;
            rowCount = (Math.Abs(xfix - x) < delta) ? xfix : xfix + 1;

            portraitCount = colCount * rowCount;

            x = canvas.ActualHeight / pe.PrintableArea.Width;
            xfix = (int)x;
            colCount = (Math.Abs(xfix - x) < delta) ? xfix : xfix + 1;

            x = canvas.ActualWidth / pe.PrintableArea.Height;
            xfix = (int)x;
            rowCount = (Math.Abs(xfix - x) < delta) ? xfix : xfix + 1;

            lendscapCount = colCount * rowCount;

            return portraitCount <= lendscapCount;
        }
        /// <summary>
        /// Rotates by -90 degrees about the given centre, then translates. Callers pass (w / 2, w /
        /// 2), with w the panel's width, which maps a point (px, py) to (py, w - px). Before the
        /// translation, the rotated panel therefore spans 0 to its height across and 0 to w down.
        /// </summary>
        protected Transform GetLandscapeTransform(double centerX, double centerY, double scaleX, double scaleY)
        {
            TransformGroup transform = new TransformGroup();
            transform.Children.Add(new RotateTransform { Angle = -90, CenterX = centerX, CenterY = centerY });
            transform.Children.Add(new TranslateTransform { X = scaleX, Y = scaleY });
            return transform;
        }
        /// <summary>
        /// The clip is built in the panel's own coordinates with its size swapped, since the
        /// panel's width ends up vertical. The translation moves the rotated panel right by the
        /// extra left margin and puts its bottom edge at the printable height minus the extra top
        /// margin.
        /// </summary>
        protected void PrintOnePageRotated(PrintPageEventArgs pe, UIElement uIElement)
        {
            Thickness ptThickness = pe.PageMargins;
            Size ps = pe.PrintableArea;
            Panel canvas = uIElement as Panel;
            RectangleGeometry rect = new RectangleGeometry();

            Rect clipRect = this.DetectClipRectangle(pe.PageMargins, pe.PrintableArea, true);
            rect.Rect = new Rect(0, 0, clipRect.Height, clipRect.Width);

            double y2 = ps.Height - canvas.ActualWidth;
            uIElement.RenderTransform = GetLandscapeTransform(canvas.ActualWidth / 2, canvas.ActualWidth / 2, clipRect.X, y2 - clipRect.Y);
            uIElement.Clip = rect;
            pe.PageVisual = uIElement;
        }
        /// <summary>
        /// Rotated form of PrintMorePage: x steps along the panel's height, which runs across the
        /// sheet, and y steps along its width, which runs down the sheet. The clip rectangle
        /// therefore has its position and size swapped. Both branches of y2 give the panel width
        /// minus the printable height minus y, which puts the strip of panel width starting at y at
        /// the bottom of the sheet.
        /// </summary>
        protected bool PrintMorePageRotated(PrintPageEventArgs pe, UIElement uIElement, bool hasMore)
        {
            bool isNotAllPagePrint = false;
            Thickness ptThickness = pe.PageMargins;
            Size ps = pe.PrintableArea;
            sumWidth += ps.Width;
            Panel canvas = uIElement as Panel;

            RectangleGeometry rect = new RectangleGeometry();
            rect.Rect = new Rect(this.y, this.x, ps.Height + 1, ps.Width + 1);
            double y2 = 0;
            if (this.y != 0)
            {
                y2 = canvas.ActualWidth - ps.Height - this.y;
            }
            else
            {
                y2 = canvas.ActualWidth - ps.Height;
            }
            canvas.RenderTransform = GetLandscapeTransform(canvas.ActualWidth / 2, canvas.ActualWidth / 2, -x, -y2);

            // The row test uses the panel's height and the column test its width, mirroring the
            // base class's checks on the unrotated sizes.
            if (canvas.ActualHeight > sumWidth + canvas.ActualHeight * this.PrintingPageIndentWidth)
            {
                x += ps.Width;
                pe.HasMorePages = true;
                isNotAllPagePrint = true;
            }
            else
            {
                x = 0;
                sumWidth = 0;
                sumHeight += ps.Height;

                if (canvas.ActualWidth > sumHeight + canvas.ActualWidth * this.PrintingPageIndentHeight)
                {
                    y += ps.Height;
                    pe.HasMorePages = true;
                    isNotAllPagePrint = true;
                }
                else
                {
                    pe.HasMorePages = false;
                    isNotAllPagePrint = false;
                }
            }
            canvas.Clip = rect;
            pe.PageVisual = canvas as UIElement;
            return isNotAllPagePrint;
        }
    }
}
