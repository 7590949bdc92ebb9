/*
 * Validates a request that loads document info together with one report page. The shared
 * FullRequest checks run first, then the page request must be present and its page number must be
 * at least 1.
 */
using System.Runtime.Serialization;
using GarteTo.Reporting.WebViewer.Model.Exceptions;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
	/// Model representing a request to load the report page.
    /// </summary>
    [DataContract(Name = "LoadPageInfoFullRequest")]
    public class LoadPageInfoFullRequest : FullRequest
    {
        /// <summary>
        /// Model representing a request to load the report page.
        /// </summary>
        [DataMember(Name = "PageInfoRequest", IsRequired = true, Order = 1)]
        public LoadPageInfoRequest PageInfoRequest { get; set; }
        public override bool IsValid(out BaseException validationException)
        {
            if (base.IsValid(out validationException))
            {
                if (PageInfoRequest == null)
                {
                    validationException = ExceptionBuilder.EmptyRequest();
                    return false;
                }
                // Any number below 1, such as 0 or -3, is rejected.
                if (PageInfoRequest.PageNumber < 1)
                {
                    validationException = ExceptionBuilder.PageNumberOutOfRange();
                    return false;
                }   
            }

            // Reached only when the base check failed, so the exception it set makes this false.
            return validationException == null;
        }

    }
}
