/*
 * Renders a band whose controls share page space with earlier content. The caret starts either at
 * the template page's top margin or at the current render area top, depending on the render mode.
 * While controls are prepared, an engine event handler flags every clone of a control whose parent
 * is a PageOverlay. UpdatePageArea only detaches that handler and leaves the page area as it was.
 */
using System.ComponentModel;

using GarteTo.Reporting.DOM.Design;
using GarteTo.Reporting.Rendering;

using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.DOM.Attributes;

namespace GarteTo.Reporting.DOM
{
    /// <summary>
    /// Represents a report band that prints overlapped with the object that precedes it
    /// on same page.
    /// </summary>
    [ToolboxImage(typeof(PageOverlay))]
    [GarteTo.Reporting.DOM.Attributes.RibbonTreeImage("InsertPageOverlay16")]
    public class PageOverlay : PageBand
    {
    	private OverlayRenderMode _renderMode = OverlayRenderMode.Default;

		#region Методы

        /// <summary>
        /// Index 0 gets the first fill color, and any other index gets the second.
        /// </summary>
        protected override System.Drawing.Color GetSectionCaptionColor(int index)
        {
            if (index == 0)
            {
                return ElementDesignerStyle.PageOverlayFillColor1;
            }

            return ElementDesignerStyle.PageOverlayFillColor2;
        }

        protected override System.Drawing.Color GetSectionBorderColor()
        {
            return ElementDesignerStyle.PageOverlayBorderColor;
        }

        protected override void CalculateCaretPosition()
        {
            // A band left on Default follows the global rendering setting, so only an explicit
            // value on the band overrides it.
            OverlayRenderMode renderMode = this.RenderMode == OverlayRenderMode.Default ? GlobalRenderingSettings.OverlayRenderMode : this.RenderMode;
            switch (renderMode)
            {
                case OverlayRenderMode.PageTop:
                    this.Engine.Caret = new Vector(0, this.Engine.TemplatePage.Margins.Top);
                    break;
                default:
                    this.Engine.Caret = new Vector(0, this.Engine.PageRenderArea.Y);
                    break;
            }
        }

        private void OnAddControl(object sender, AddControlToDocumentEventArgs e)
        {
            // This tests the source control's parent for any PageOverlay, not only this band.
            if (e.Cloned.Parent is PageOverlay)
            {
                e.Clone.IsOverlay = true;
            }
        }

        protected override void PrepareControls()
        {
            // Subscribing before base.PrepareControls lets the handler see the controls added
            // while preparing.
            this.Engine.AddControlToDocument += OnAddControl;
            base.PrepareControls();
        }

        protected override void UpdatePageArea()
        {
            // The unsubscribe pairs with PrepareControls. Since the area is not reduced, following
            // content can print in the same space.
            this.Engine.AddControlToDocument -= OnAddControl;
        }
        #endregion
        #region Свойства
        [Category("Render")]
		[LocalizableDescription("Reporting.Descriptions", "PageOverlay.RenderMode", "Determines the rendering mode for PageOverlay.")]
		[XSerializable]
		[DefaultValue(OverlayRenderMode.Default)]
        public OverlayRenderMode RenderMode
        {
            get { return _renderMode; }
            set { _renderMode = value; }
        }
        #endregion
    }
}
