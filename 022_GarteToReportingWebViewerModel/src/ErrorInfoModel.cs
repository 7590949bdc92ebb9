using System.Runtime.Serialization;
using GarteTo.Reporting.WebViewer.Model.Exceptions;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// Model representing information about the error
    /// </summary>
    [DataContract(Name = "ErrorInfoModel")]
    public class ErrorInfoModel
    {
        /// <summary>
        /// It gets the error message
        /// </summary>   
        [DataMember(Name = "Message", IsRequired = true, Order = 0)]
        public string Message { get; set; }

        /// <summary>
        /// It gets message for developers
        /// </summary>
        [DataMember(Name = "ErrorInformation", IsRequired = true, Order = 1)]
        public string ErrorInformation { get; set; }

        /// <summary>
        /// It gets the type of error.
        /// </summary>
        [DataMember(Name = "ErrorType", IsRequired = true, Order = 2)]
        public ExceptionType ErrorType { get; set; }
    }
}
