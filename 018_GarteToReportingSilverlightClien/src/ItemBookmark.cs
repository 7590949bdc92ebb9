/*
 * A bookmark with a change-notifying Name, a report region and its own observable collection of
 * child bookmarks, so bookmarks nest into a tree that bound views can observe.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class ItemBookmark : INotifyPropertyChanged 
    {
        string _Name = string.Empty;
        /// <summary>
        /// Created per instance and exposed read-only, so children are added to this collection
        /// rather than replacing it.
        /// </summary>
        ItemBookmarkCollection _Collection = new ItemBookmarkCollection();
        
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Raises PropertyChanged only when the value actually differs; reportRegion raises nothing
        /// when it changes.
        /// </summary>
        public string Name { get { return _Name; } set { if (_Name != value) { _Name = value; OnPropertyChanged("Name"); } } }
        public ReportRegion reportRegion { get; set; }
        public ItemBookmarkCollection Collection { get { return _Collection; } }

    }

    public class ItemBookmarkCollection: ObservableCollection<ItemBookmark>
    {
    }
}
