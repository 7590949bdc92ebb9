/*
 * Result pairing a document id with its document map, held as a single string.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class DocumentMapInfoModel : DocumentIdModel
    {
        [PreserveCase]
        public string DocumentMap;
    }
}
