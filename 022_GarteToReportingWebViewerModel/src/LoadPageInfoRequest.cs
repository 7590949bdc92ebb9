using System.Runtime.Serialization;
using GarteTo.Reporting.WebViewer.Model.Exceptions;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// Model representing a request to load the report page.
    /// </summary>
    [DataContract(Name = "LoadPageInfoRequest")]
    public class LoadPageInfoRequest : DocumentIdRequest
    {
        /// <summary>
        /// It gets a page number.
        /// </summary>
        [DataMember(Name = "PageNumber", IsRequired = true, Order = 1)]
        public int PageNumber { get; set; }
        
        /// <summary>
        /// Gets the settings for the browser compatibility mode.
        /// </summary>
        [DataMember(Name = "CompartabilitySettings", IsRequired = true, Order = 2)]
        public HtmlRenderingCompartabilitySettings CompartabilitySettings { get; set; }
        
        public override bool IsValid(out BaseException validationException)
        {
            // && short-circuits, so the page is checked only after DocumentId passes. An empty id
            // with page 0 reports InvalidDocumentId.
            if (base.IsValid(out validationException) && PageNumber < 1)
            {
                validationException = ExceptionBuilder.PageNumberOutOfRange();
                return false;
            }
            // Base success leaves validationException null, so this returns true only when both
            // checks passed.
            return validationException == null;
        }
    }
}
