using System.Runtime.Serialization;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// Model representing a request to load the document map.
    /// </summary>
    [DataContract(Name = "LoadDocumentMapInfoRequest")]
    public class LoadDocumentMapInfoRequest : DocumentIdRequest
    {
    }
}
