using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// Model representing a response.
    /// </summary>
    [DataContract(Name = "BaseResponseModel")]
    public class BaseResponseModel
    {
        /// <summary>
        /// Model describing the error.
        /// </summary>
        [DataMember(Name = "Error", IsRequired = true, Order = 0)]
        public ErrorInfoModel Error { get; set; }
    }
}
