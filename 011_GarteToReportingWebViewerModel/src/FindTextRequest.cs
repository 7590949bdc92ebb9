/*
 * Text search request on a document, carrying the search text, a last page index and a
 * DirectSearch flag.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class FindTextRequest : DocumentIdModel
    {
        [PreserveCase]
        public string Text;
        [PreserveCase]
        public int LastPageIndex;
        [PreserveCase]
        public bool DirectSearch;
    }
}
