/*
 * Pairs a page request with the DocumentInfoRequest inherited from FullRequest.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class LoadPageInfoFullRequest : FullRequest
    {
        [PreserveCase]
        public LoadPageInfoRequest PageInfoRequest;
    }
}
