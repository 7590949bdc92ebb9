/*
 * HTML export strategy that renders through an SlHtmlContext built with the document id. Unlike
 * the base, it rewinds the stream before setting the response and sets only the content type. HTML
 * is therefore sent without an attachment header or length. FillWriter writes box backgrounds: a
 * solid fill, or any context other than SlHtmlContext, gives a bgcolor attribute. Other fills
 * point to an image URL built from the box and page indexes and the scaled size.
 */
using System.IO;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.Export.Html;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Html.RenderHelpers;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Silverlight.Server.Export.Html;
using System.ServiceModel.Web;

namespace GarteTo.Reporting.Silverlight.Server
{
    internal class HtmlExportFilterStrategy : BaseExportFilterStrategy
    {
        string docId;
        
        public HtmlExportFilterStrategy(string docId)
        {
            this.docId = docId;
            this.exportFilter = new HtmlExportFilter();
            // Registers picture handling for HTML output before the filter is used.
            PictureHtmlAdapter.Register();
            
            contentType = "text/html";
        }

        public override void Export(Document doc, MemoryStream ms)
        {
            var context = new SlHtmlContext(ms, (HtmlExportFilter)exportFilter, docId);
            ((HtmlExportFilter)exportFilter).Export(doc, context);
            ms.Position = 0;
            SetWebOperationContext(ms.Length, doc.Name);
        }

        protected override void SetWebOperationContext(long streamLength, string documentName)
        {
            WebOperationContext.Current.OutgoingResponse.ContentType = contentType;
        }
    }
}

namespace GarteTo.Reporting.Silverlight.Server.Export.Html
{
    internal class FillWriter : IFillWriter
    {
        #region IFillWriter Members

        public void WriteFillStyle(Box box, IHtmlContext context)
        {
            var slHtmlContext = context as SlHtmlContext;
            if (slHtmlContext == null || box.Fill is SolidFill)
            {
                context.Writer.WriteAttribute("bgcolor", System.Drawing.ColorTranslator.ToHtml(box.Fill.GetReplaceColor()));
                return;
            }

            int pageIndex = box.Document.Pages.IndexOf(box.Page);
            int boxIndex = box.Page.Controls.IndexOf(box);
            // Size is multiplied by the context scale and truncated to whole pixels, so a width of
            // 100.7 at scale 1.5 gives 151.
            string url = slHtmlContext.GetFillImageUrl(boxIndex, pageIndex, (int)(box.Size.Width * context.Scale), (int)(box.Size.Height * context.Scale));
            context.Writer.WriteAttribute("background", url);
        }

        #endregion
    }
}
