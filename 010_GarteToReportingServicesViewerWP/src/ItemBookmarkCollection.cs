using GarteTo.ReportingServices.Viewer.WPF.Localization;
using System.Collections.ObjectModel;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// An observable list of ItemBookmark nodes, used both for the root list and for each node's
    /// children.
    /// </summary>
    public class ItemBookmarkCollection : ObservableCollection<ItemBookmark>
    {
        public ItemBookmarkCollection()
        { }
    }
}
