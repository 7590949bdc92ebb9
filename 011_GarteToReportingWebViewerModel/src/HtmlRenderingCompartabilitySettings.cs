/*
 * Rendering options sent with a page request; holds a single flag, UseCSS3Transforms.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class HtmlRenderingCompartabilitySettings
    {
        [PreserveCase]
        public bool UseCSS3Transforms;
    }
}
