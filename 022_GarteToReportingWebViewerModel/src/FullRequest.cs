using System.Runtime.Serialization;
using GarteTo.Reporting.WebViewer.Model.Exceptions;

namespace GarteTo.Reporting.WebViewer.Model
{
	/// <summary>
	/// Model representing a request that contains the main information.
	/// </summary>
	[DataContract(Name = "FullRequest")]
	public class FullRequest : RequestData
	{
		/// <summary>
		/// Model representing the request for loading information about the report.
		/// </summary>
		[DataMember(Name = "DocumentInfoRequest", IsRequired = true, Order = 0)]
		public LoadDocumentInfoRequest DocumentInfoRequest { get; set; }

		public override bool IsValid(out BaseException validationException)
		{
			// A missing nested object is reported as EmptyRequest, not as EmptyReportName.
			if (DocumentInfoRequest == null)
			{
				validationException = ExceptionBuilder.EmptyRequest();
				return false;
			}
            
			// The result comes from the nested request's rules, so ReportName must be non-empty.
			return DocumentInfoRequest.IsValid(out validationException);
		}
	}
}
