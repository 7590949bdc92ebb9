using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
	/// <summary>
	/// Model representing information about thumbnails of pages.
	/// </summary>
	[DataContract(Name = "ThumbnailsInfoModel")]
	public class ThumbnailsInfoModel : DocumentIdModel
	{
		/// <summary>
		/// Gets the list of URLs of images.
		/// </summary>
		[DataMember(Name = "ThumbnailsLink", IsRequired = true, Order = 1)]
		public List<string> ThumbnailsLink { get; set; }
	}
}
