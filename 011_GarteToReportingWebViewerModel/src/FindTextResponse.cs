/*
 * Search result: whether the text was found, a page index, a DirectSearch flag, and the matched
 * items.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class FindTextResponse : BaseResponseModel
    {
        [PreserveCase]
        public bool Found;
        [PreserveCase]
        public int PageIndex;
        [PreserveCase]
        public bool DirectSearch;
        /// <summary>
        /// Each FoundItemModel gives an element id and an integer bounding box.
        /// </summary>
        [PreserveCase]
        public List<FoundItemModel> FoundItems;
    }
}
