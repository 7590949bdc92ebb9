using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// Model representing a response to a request to load the miniatures.
    /// </summary>
    [DataContract(Name = "LoadThumbnailsInfoResponse")]
    public class LoadThumbnailsInfoResponse : BaseResponseModel
    {
        /// <summary>
        /// Gets or sets the miniature solution.
        /// </summary>
        [DataMember(Name = "Result", IsRequired = true, Order = 1)]
        public ThumbnailsInfoModel Result { get; set; }
    }
}
