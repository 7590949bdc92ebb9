/*
 * Describes one export format as a data contract: an internal filter name, a display name and a
 * picture passed as raw bytes.
 */
using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Server
{
	[DataContract]
	public class ExportFilter
	{
		public ExportFilter(string exportFilterName, string displayName, byte[] picture)
        {
			this.ExportFilterName = exportFilterName;
			this.DisplayName = displayName;
			this.Picture = picture;
        }

		[DataMember]
		public string ExportFilterName { get; set; }

		[DataMember]
		public string DisplayName { get; set; }

		/// <summary>
		/// The bytes are stored as given, and nothing checks their image format.
		/// </summary>
		[DataMember]
		public byte[] Picture { get; set; }
	}
}
