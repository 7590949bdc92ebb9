using System.Drawing;
using System.IO;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.WebViewer.Server.Rendering
{
    /// <summary>
    /// Provides methods to render reports.
    /// </summary>
    public abstract class Renderer
    {
        /// <summary>
        /// Gets or sets a value determining whether to use CSS 3 transformation or JS transformation.
        /// </summary>
        public bool UseCSS3Transforms { get; set; }

        /// <summary>
        /// Renders single report page and writes it to the specified stream.
        /// </summary>
        public abstract void RenderPage(Document document, int pageNumber, Stream stream, string documentId);

        /// <summary>
        /// Translates rectangle from internal unit system to rendering unit (pixel).
        /// </summary>
        /// <param name="coordinates">Rectangle to convert.</param>
        /// <returns>Converted rectangle.</returns>
        public abstract Rectangle ConvertCoordinates(RectangleF coordinates);
    }
}
