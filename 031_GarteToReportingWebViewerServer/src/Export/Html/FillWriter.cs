/*
 * Writes a box's fill as an HTML attribute. A solid fill, or any fill outside the web viewer
 * context, becomes bgcolor; any other fill in that context becomes a background image URL.
 */
using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Html;
using GarteTo.Reporting.Export.Html.RenderHelpers;

namespace GarteTo.Reporting.WebViewer.Server.Export.Html
{
    internal class FillWriter : IFillWriter
    {
        public void WriteFillStyle(Box box, IHtmlContext context)
        {
            SlHtmlContext slContext = context as SlHtmlContext;
            if (slContext == null || box.Fill is SolidFill)
            {
                var color = box.Fill.GetReplaceColor();
                context.Writer.WriteAttribute("bgcolor", ColorTranslator.ToHtml(color));
            }
            else
            {
                // The image URL is keyed by the zero-based page index and control index within the
                // document.
                var pageNumber = box.Document.Pages.IndexOf(box.Page);
                var childNumber = box.Page.Controls.IndexOf(box);
                string url = slContext.GetFillImageUrl(childNumber, pageNumber);
                context.Writer.WriteAttribute("background", url);
            }
        }
    }
}
