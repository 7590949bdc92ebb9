using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// Model representing information about a document.
    /// </summary>
    [DataContract(Name = "DocumentInfoModel")]
    public class DocumentInfoModel:DocumentIdModel
    {
        /// <summary>
        /// Gets or sets the title of the document.
        /// </summary>
        [DataMember(Name = "Title", IsRequired = true, Order = 1)]
        public string Title { get; set; }
        /// <summary>
        /// Gets a sign of the presence of a map documents.
        /// </summary>
        [DataMember(Name = "HasDocumentMap", IsRequired = true, Order = 2)]
        public bool HasDocumentMap { get; set; }
        /// <summary>
        /// Gets all the pages in the document.
        /// </summary>
        [DataMember(Name = "Pages", IsRequired = true, Order = 3)]
        public List<ElementSizeModel> Pages { get; set; }
    }
}
