using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
	/// <summary>
	/// Model representing the report parameters.
	/// </summary>
	[DataContract(Name = "ReportParametersModel")]
	public class ReportParametersModel
	{
		/// <summary>
		/// Gets the list of report parameters.
		/// </summary>
		[DataMember(Name = "ReportParameters", IsRequired = true, Order = 0)]
		public List<ParameterModel> ReportParameters { get; set; }
	}
}
