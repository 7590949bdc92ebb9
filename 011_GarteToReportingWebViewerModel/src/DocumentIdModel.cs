/*
 * Base class carrying the DocumentId string that requests and results use to name a document.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class DocumentIdModel
    {
        [PreserveCase]
        public string DocumentId;
    }
}
