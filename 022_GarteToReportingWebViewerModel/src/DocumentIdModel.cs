using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// Model representing a document identifier.
    /// </summary>
    [DataContract(Name = "DocumentIdModel")]
    public class DocumentIdModel
    {
        /// <summary>
        /// Gets or sets the document identifier.
        /// </summary>
        [DataMember(Name = "DocumentId", IsRequired = true, Order = 0)]
        public string DocumentId { get; set; }
    }
}
