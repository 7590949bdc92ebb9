/*
 * A serializable struct for a text search request: direction, text, the earlier result to continue
 * from, and a flag to restart from the beginning.
 */
using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Server
{
	[DataContract]
	public struct FindOptions
	{
		[DataMember]
		public SearchDirectionEnum Direction { get; set; }

		[DataMember]
		public string FindText { get; set; }

		[DataMember]
		public SearchResult StartLocation { get; set; }

		[DataMember]
		public bool FromBegining { get; set; }
	}
}
