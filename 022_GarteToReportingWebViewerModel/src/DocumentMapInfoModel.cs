using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
	/// <summary>
	/// Model representing the document map
	/// </summary>
	[DataContract(Name = "DocumentMapInfoModel")]
	public class DocumentMapInfoModel : DocumentIdModel
	{
		/// <summary>
		/// It gets the document map.
		/// </summary>
		[DataMember(Name = "DocumentMap", IsRequired = true, Order = 1)]
		public string DocumentMap { get; set; }
	}
}
