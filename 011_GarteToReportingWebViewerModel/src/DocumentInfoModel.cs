/*
 * Result describing a loaded document: its title, whether it has a document map, and a list of
 * page sizes.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class DocumentInfoModel : DocumentIdModel
    {
        [PreserveCase]
        public string Title;
        [PreserveCase]
        public bool HasDocumentMap;
        /// <summary>
        /// Each entry is an ElementSizeModel with a float width and height.
        /// </summary>
        [PreserveCase]
        public List<ElementSizeModel> Pages;
    }
}
