/*
 * A binary resource with its MIME type; DocumentEx stores it under ResourceID, keeping the first
 * per id.
 */
namespace GarteTo.ReportingServices.Viewer.ExtensionLink
{
	public class ResourceEx
	{
		public ResourceEx(string resourceID, string mimeType, byte[] resourceData)
		{
			MimeType = mimeType;
			ResourceData = resourceData;
			ResourceID = resourceID;
		}

		private ResourceEx()
		{
		}

		public string MimeType { get; set; }
		public byte[] ResourceData { get; set; }
		public string ResourceID { get; set; }
	}
}
