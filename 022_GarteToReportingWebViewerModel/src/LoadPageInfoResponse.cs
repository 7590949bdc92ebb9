using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
	/// <summary>
	/// A model representing a response to a request to load the report page.
	/// </summary>
	[DataContract(Name = "LoadPageInfoResponse")]
	public class LoadPageInfoResponse : BaseResponseModel
	{
		/// <summary>
		/// Gets or sets model representing the processing results.
		/// </summary>
		[DataMember(Name = "Result", IsRequired = true, Order = 1)]
		public PageInfoModel Result { get; set; }
	}
}
