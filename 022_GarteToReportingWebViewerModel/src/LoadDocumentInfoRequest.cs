using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
	/// <summary>
	/// A model representing a request to load information about the document.
	/// </summary>
	[DataContract(Name = "LoadDocumentInfoRequest")]
	public class LoadDocumentInfoRequest : LoadReportParametersRequest
	{
		/// <summary>
		/// It gets the parameters of the document.
		/// </summary>
		[DataMember(Name = "Parameters", IsRequired = true, Order = 1)]
		public List<ParameterModel> Parameters { get; set; }
	}
}
