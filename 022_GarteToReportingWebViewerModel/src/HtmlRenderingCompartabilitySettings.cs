using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// A class for transferring settings necessary for correctly rendering of report pages in older browsers.
    /// </summary>
    [DataContract(Name = "HtmlRenderingCompartabilitySettings")]
    public class HtmlRenderingCompartabilitySettings
    {
        /// <summary>
        /// Specifies whether to use CSS3 transforms while rendering
        /// </summary>
        [DataMember(Name = "UseCSS3Transforms", IsRequired = true, Order = 0)]
        public bool UseCSS3Transforms { get; set; }
    }
}
