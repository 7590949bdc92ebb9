using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
	/// <summary>
	/// A model representing a request to search for text in the document.
	/// </summary>
	[DataContract(Name = "FindTextRequest")]
	public class FindTextRequest : DocumentIdRequest
	{
		/// <summary>
		/// Gets or sets the text for which you must find all matches.
		/// </summary>
		[DataMember(Name = "Text", IsRequired = true, Order = 1)]
		public string Text { get; set; }

		/// <summary>
		/// Gets or sets the index of the last page in which the search ended.
		/// If your need to search from this page, you should send that value, else you should send 0.
		/// </summary>
		[DataMember(Name = "LastPageIndex", IsRequired = false, Order = 2)]
		public int LastPageIndex { get; set; }

		/// <summary>
		/// If you should like to search sequentially pages - you should set this value 'true', 
		/// else you must set this value 'false' and all items will be returned which are on all the pages. 
		/// </summary>
		[DataMember(Name = "DirectSearch", IsRequired = true, Order = 3)]
		public bool DirectSearch { get; set; }
	}
}
