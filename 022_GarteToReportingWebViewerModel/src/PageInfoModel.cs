using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// Model representing the report page 
    /// </summary>
    [DataContract(Name = "PageInfoModel")]
    public class PageInfoModel : DocumentIdModel
    {
        /// <summary>
        /// Gets the content of the page.
        /// </summary>
        [DataMember(Name = "PageContent", IsRequired = true, Order = 1)]
        public string PageContent { get; set; }

        /// <summary>
        /// It gets a page number.
        /// </summary>
        [DataMember(Name = "PageNumber", IsRequired = true, Order = 2)]
        public int PageNumber { get; set; }
    }
}
