using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
	/// <summary>
	/// A model representing a response to a request to find all matches of the specified text in the document.
	/// </summary>
	[DataContract(Name = "FindTextResponse")]
	public class FindTextResponse : BaseResponseModel
	{
		/// <summary>
		/// Gets or sets the flag indicating that the text was found in the document.
		/// </summary>
		[DataMember(Name = "Found", IsRequired = true, Order = 1)]
		public bool Found { get; set; }

        /// <summary>
        /// Gets or sets the index of the page on which the text is found.
        /// </summary>
        [DataMember(Name = "PageIndex", IsRequired = true, Order = 2)]
		public int PageIndex { get; set; }

        /// <summary>
        /// If it is returned 'true' - you should send next request, else - the result will be received.
        /// </summary>
        [DataMember(Name = "DirectSearch", IsRequired = true, Order = 3)]
		public bool DirectSearch { get; set; }

        /// <summary>
        /// It contains all values Regions which have been found (if any).
        /// </summary>
        [DataMember(Name = "FoundItems", IsRequired = true, Order = 4)]
	    public List<FoundItemModel> FoundItems { get; set; }
	}
}
