/*
 * Base class of the Full request types; it carries a LoadDocumentInfoRequest with report name and
 * parameters.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class FullRequest
    {
        [PreserveCase]
        public LoadDocumentInfoRequest DocumentInfoRequest;
    }
}
