/*
 * Pairs a document map request with the DocumentInfoRequest inherited from FullRequest.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class LoadDocumentMapInfoFullRequest : FullRequest
    {
        [PreserveCase]
        public LoadDocumentMapInfoRequest DocumentMapInfoRequest;
    }
}
