
/*
 * Places a band at the top of the page render area and keeps that space from later content. The
 * caret and render location both come from the current PageRenderArea.Y. PrepareControls reports
 * the band's height and Y position to the engine's content wrapper, and UpdatePageArea moves the
 * area's top edge down by RenderHeight.
 */
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.DOM.Attributes;

namespace GarteTo.Reporting.DOM
{
    /// <summary>
    /// Represents a report band that prints on each page at top.
    /// </summary>
    [ToolboxImage(typeof(PageHeader))]
    [GarteTo.Reporting.DOM.Attributes.RibbonTreeImage("InsertPageHeader16")]
    public class PageHeader : PageBand
    {
        public PageHeader()
        {
            this.StyleName = "PageHeader";
        }

        protected override void CalculateCaretPosition()
        {
            Engine.Caret = GetRenderLocation();
        }
        protected override GarteTo.Framework.Drawing.Vector GetRenderLocation()
        {
            return new GarteTo.Framework.Drawing.Vector(0, Engine.PageRenderArea.Y);
        }

        protected override void PrepareControls()
        {
            base.PrepareControls();
            this.OnRenderHeader();
        }

        private void OnRenderHeader()
        {
            // The wrapper receives the same height that UpdatePageArea later removes from the
            // render area.
            this.Engine.ContentWrapper.PageHeaderSize = RenderHeight;
            this.Engine.ContentWrapper.PageHeaderYLocation = GetRenderLocation().Y;
        }

        protected override void UpdatePageArea()
        {
            GarteTo.Framework.Drawing.VectorRectangle area = this.Engine.PageRenderArea;
            // Y grows and Height shrinks by the same amount, so the bottom edge stays fixed: Y=50
            // and Height=700 with RenderHeight 30 become Y=80 and Height=670.
            area.Y += this.RenderHeight;
            area.Height -= this.RenderHeight;
            this.Engine.PageRenderArea = area;
        }

        /// <summary>
        /// Zero is the priority this band reports for sorting.
        /// </summary>
        public override int SortPriority
        {
            get { return 0; }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual bool ProcessAggregatesAfter  
        {
            get
            {
                return false;
            }
        }
    }
}
