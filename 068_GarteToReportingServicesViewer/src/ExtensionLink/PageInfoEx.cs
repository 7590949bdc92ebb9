/*
 * One rendered page: owning document id, page number, XAML bytes and thumbnail bytes.
 */
namespace GarteTo.ReportingServices.Viewer.ExtensionLink
{
    public class PageInfoEx
    {
        public string DocumentId { get; set; }
        public int PageNumber { get; set; }
        public byte[] XamlPage { get; set; }
	    public byte[] Thumbnail { get; set; }
    }
}
