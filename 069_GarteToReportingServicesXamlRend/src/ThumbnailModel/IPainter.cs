using GarteTo.ReportingServices.XamlRendering.ThumbnailModel.Text;
using Microsoft.ReportingServices.OnDemandReportRendering;
using TextRun = GarteTo.ReportingServices.XamlRendering.ThumbnailModel.Text.TextRun;

namespace GarteTo.ReportingServices.XamlRendering.ThumbnailModel
{
    /// <summary>
    /// Draws page items on a thumbnail.
    /// </summary>
    public interface IPainter
    {
        /// <summary>
        /// Draws the image resource with the given id over the bounds.
        /// </summary>
        void DrawImage(double x, double y, double width, double height, string resourceId, BackgroundRepeatTypes repeatType);

        /// <summary>
        /// Draws a text fragment at its position.
        /// </summary>
        void DrawText(double x, double y, TextRun textRun);
    }
}
