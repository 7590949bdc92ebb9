using System.Runtime.Serialization;
using GarteTo.Reporting.WebViewer.Model.Exceptions;

namespace GarteTo.Reporting.WebViewer.Model
{
	/// <summary>
	/// Represents the request object for the report parameters.
	/// </summary>
	[DataContract(Name = "LoadReportParametersRequest")]
	public class LoadReportParametersRequest : RequestData
	{
		/// <summary>
		/// Gets or sets name of the report with parameters.
		/// </summary>
		[DataMember(Name = "ReportName", IsRequired = true, Order = 0)]
		public string ReportName { get; set; }
		public override bool IsValid(out BaseException validationException)
		{
			validationException = null;
			// Null and empty names fail. LoadDocumentInfoRequest inherits this check as its whole
			// validation.
			if (string.IsNullOrEmpty(ReportName))
			{
				validationException = ExceptionBuilder.EmptyReportName();
				return false;
			}
			return true;
		}
	}
}
