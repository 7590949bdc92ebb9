/*
 * One search match: the unique id of the element holding it, and its rectangle as integer position
 * and size.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class FoundItemModel
    {
        [PreserveCase]
        public string ElementsUniqueId;

        /// <summary>
        /// These are ints, unlike the float sizes in ElementSizeModel.
        /// </summary>
        [PreserveCase]
        public int PositionX;
        [PreserveCase]
        public int PositionY;
        [PreserveCase]
        public int Width;
        [PreserveCase]
        public int Height;
    }
}
