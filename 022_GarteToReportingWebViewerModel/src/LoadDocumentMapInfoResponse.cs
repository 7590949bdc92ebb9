using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// A model representing a response to a request to load the document map.
    /// </summary>
    [DataContract(Name = "LoadDocumentMapInfoResponse")]
    public class LoadDocumentMapInfoResponse : BaseResponseModel
    {
        /// <summary>
        /// Gets or sets model representing the processing results.
        /// </summary>
        [DataMember(Name = "Result", IsRequired = true, Order = 1)]
        public DocumentMapInfoModel Result { get; set; }
    }
}
