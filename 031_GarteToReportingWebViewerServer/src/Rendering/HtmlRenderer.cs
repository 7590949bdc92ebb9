/*
 * Renders one report page to HTML in the web viewer's page mode, with search tags added, and
 * converts rectangles in internal units into pixel rectangles for the client.
 */
using System;
using System.Drawing;
using System.IO;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Html;
using GarteTo.Reporting.Export.Html.Adapters;
using GarteTo.Reporting.WebViewer.Model.Exceptions;
using GarteTo.Reporting.WebViewer.Server.Export.Html;

namespace GarteTo.Reporting.WebViewer.Server.Rendering
{
    internal class HtmlRenderer : Renderer
    {
        private IServiceProvider _serviceProvider;

        public HtmlRenderer(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public override void RenderPage(Document document, int pageNumber, Stream stream, string documentId)
        {
            // pageNumber is one-based: a 3-page document accepts only 1 to 3, and page 2 reads
            // Pages[1].
            if (pageNumber < 1 || pageNumber > document.Pages.Count)
                throw ExceptionBuilder.PageNumberOutOfRange();
            var filter = new HtmlExportFilter();
            if (!GlobalRenderingSettings.UseDefaultHtmlExportAccuracy)
                filter.Accuracy = Accuracy.Mid;

            filter.ExportMode = ExportMode.SingleHtmlPagesNoImages;
            filter.UseCSS3Transforms = UseCSS3Transforms;
            filter.AddSearchTags = true;

            var context = new SlHtmlContext(_serviceProvider, stream, filter, documentId);
            // Registration must come before rendering so that picture-like controls are drawn by
            // PictureHtmlAdapter.
            PictureHtmlAdapter.Register();
            filter.RenderPage(context, document.Pages[pageNumber - 1]);
        }

        public override Rectangle ConvertCoordinates(RectangleF coordinates)
        {
            // Each edge is scaled before truncating to int, and width and height come from the
            // differences between the scaled edges. If the scale were 2, left 1.2 and right 3.7
            // would give 2.4 and 7.4, so left 2 and width 5.
            double left = coordinates.Left * HtmlContext.StandardScale;
            double top = coordinates.Top * HtmlContext.StandardScale;
            double bottom = coordinates.Bottom * HtmlContext.StandardScale;
            double right = coordinates.Right * HtmlContext.StandardScale;
            return new Rectangle
                ((int)left, (int)top, (int) (right - left), (int) (bottom - top));
        }
    }
}
