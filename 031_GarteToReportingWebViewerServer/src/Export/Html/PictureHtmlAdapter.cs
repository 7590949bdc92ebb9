/*
 * Renders shapes, widgets, bar codes, rich text, charts, pictures and similar controls as images
 * during HTML export. Register maps these control types to this adapter in HtmlExportFilter,
 * guarded by a static flag. RenderStyle adds a tooltip data attribute in three export modes.
 * RenderBody writes an img tag inside the control's link, using either a viewer URL or an image
 * added to the context.
 */
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Html;
using GarteTo.Reporting.Export.Html.Adapters;

namespace GarteTo.Reporting.WebViewer.Server.Export.Html
{
    internal class PictureHtmlAdapter : BoxHtmlAdapter
    {
        /// <summary>
        /// A static flag shared by every caller; once it is set, later Register calls skip
        /// registration.
        /// </summary>
        static bool registered = false;
        public static void Register()
         {
             if (!registered)
             {
                 HtmlExportFilter.RegisterAdapter(typeof (Shape), typeof (PictureHtmlAdapter));
                 HtmlExportFilter.RegisterAdapter(typeof (Widget), typeof (PictureHtmlAdapter));
                 HtmlExportFilter.RegisterAdapter(typeof (ZipCode), typeof (PictureHtmlAdapter));
                 HtmlExportFilter.RegisterAdapter(typeof (BarCode), typeof (PictureHtmlAdapter));
                 HtmlExportFilter.RegisterAdapter(typeof (RichText), typeof (PictureHtmlAdapter));
                 HtmlExportFilter.RegisterAdapter(typeof (WinFormsControl), typeof (PictureHtmlAdapter));
                 HtmlExportFilter.RegisterAdapter(typeof (ChartControl), typeof (PictureHtmlAdapter));
                 HtmlExportFilter.RegisterAdapter(typeof (Picture), typeof (PictureHtmlAdapter));

             }
             registered = true;
         }

        public override void RenderStyle(ReportControl control, IHtmlContext context)
        {
            if (context.Filter.ExportMode == ExportMode.SingleHtmlPagesNoImages // web viewer export mode
                || context.Filter.ExportMode == ExportMode.SingleHtmlPagesWithImages // iframe export mode
                || context.Filter.ExportMode == ExportMode.OneBigHtmlFile) // exported data
            {
                // Empty tooltips are skipped, so no empty attribute is written.
                if (!string.IsNullOrEmpty(control.ToolTip))
                    context.Writer.WriteAttribute("data-ssr-tooltip", control.ToolTip);
            }                                                                 
        }

        public override void RenderBody(ReportControl control, IHtmlContext context, Framework.Drawing.VectorRectangle desiredBounds)
        {
            // These zero-based indexes identify the control when the viewer builds its image URL.
            var pageNumber = control.Document.Pages.IndexOf(control.Page);
            var childNumber = control.Page.Controls.IndexOf(control);

            using (var image = GetImage(control, context))
            {
                // Horizontal and vertical resolution both take the filter's single
                // ImagesResolution value.
                image.SetResolution(context.Filter.ImagesResolution, context.Filter.ImagesResolution);
                WriteBeginHref(control, context);

                if (context.SupportImages)
                {
                    string imageSource = string.Empty;
                    // In the viewer context the image is served through a URL built from the page
                    // and control indexes; otherwise the rendered image is given to the context,
                    // which returns its source.
                    if (context is SlHtmlContext)
                        imageSource = ((SlHtmlContext)context).GetImageUrl(childNumber, pageNumber);
                    else
                        imageSource = context.AddImage(image);
                    context.Writer.WriteBeginTag("img");

                    context.Writer.WriteAttribute("src", imageSource);

                    double width = control.VisualBounds.Width;
                    double height = control.VisualBounds.Height;
                    var box = control as Box;
                    if (box != null)
                    {
                        // Margins are subtracted so the img covers only the content area: a box
                        // 100 units wide with left and right margins of 5 gets a width of 90.
                        width -= box.Margins.Left + box.Margins.Right;
                        height -= box.Margins.Top + box.Margins.Bottom;
                    }
                    context.Writer.WriteAttribute("width", context.FormatUnits(width));
                    context.Writer.WriteAttribute("height", context.FormatUnits(height));

                    context.Writer.WriteAttribute("alt", control.ToolTip);

                    context.Writer.Write('>');
                }
                else
                    // ReSharper disable once LocalizableElement
                    context.Writer.Write("&nbsp");
            }
            WriteEndHref(control, context);
        }
        
    }
}
