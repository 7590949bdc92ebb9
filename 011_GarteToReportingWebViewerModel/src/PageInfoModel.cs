/*
 * One page of a document: its content as a string, its page number, and Loaded and Loading flags.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class PageInfoModel : DocumentIdModel
    {
        [PreserveCase]
        public string PageContent;
        [PreserveCase]
        public int PageNumber;
        [PreserveCase]
        public bool Loaded;
        [PreserveCase]
        public bool Loading;
    }
}
