using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// A model representing a response to a request to load information about the document.
    /// </summary>
    [DataContract(Name = "LoadDocumentInfoResponse")]
    public class LoadDocumentInfoResponse : BaseResponseModel
    {
        /// <summary>
        /// Gets or sets model representing the processing results.
        /// </summary>
        [DataMember(Name = "Result", IsRequired = true, Order = 1)]
        public DocumentInfoModel Result { get; set; }
    }
}
