/*
 * Asks for one page of a document by number, along with HTML rendering compatibility settings.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class LoadPageInfoRequest : DocumentIdModel
    {
        [PreserveCase]
        public int PageNumber;
        /// <summary>
        /// Holds the UseCSS3Transforms flag.
        /// </summary>
        [PreserveCase]
        public HtmlRenderingCompartabilitySettings CompartabilitySettings;
    }
}
