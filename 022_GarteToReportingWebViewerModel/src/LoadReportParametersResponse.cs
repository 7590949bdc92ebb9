using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// Model representing a response to a request to load the report parameters.
    /// </summary>
    [DataContract(Name = "LoadReportParametersResponse")]
    public class LoadReportParametersResponse : BaseResponseModel
    {
        /// <summary>
        /// Gets model representing the processing results.
        /// </summary>
        [DataMember(Name = "Result", IsRequired = true, Order = 0)]
        public ReportParametersModel Result { get; set; }
    }
}
