using System.Runtime.Serialization;
using GarteTo.Reporting.WebViewer.Model.Exceptions;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// Model representing the request with the document identifier.
    /// </summary>
    [DataContract(Name = "DocumentIdRequest")]
    public class DocumentIdRequest : RequestData
    {
        /// <summary>
        /// Gets or sets the document identifier.
        /// </summary>
        [DataMember(Name = "DocumentId", IsRequired = true, Order = 0)]
        public string DocumentId { get; set; }

        public override bool IsValid( out BaseException validationException)
        {
            validationException = null;
            // Null and empty both fail. A whitespace-only id such as " " passes, since
            // IsNullOrEmpty does not trim.
            if (string.IsNullOrEmpty(DocumentId))
            {
                validationException = ExceptionBuilder.InvalidDocumentId();
                return false;
            }
            return true;
        }
    }
}
