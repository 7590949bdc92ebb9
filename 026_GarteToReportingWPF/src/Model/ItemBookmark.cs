/*
 * Models a bookmark tree in which each node has a name, a report region and an observable
 * collection of child bookmarks. Renaming a node raises PropertyChanged so bound views refresh.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace GarteTo.Reporting.WPF.Model
{
    public class ItemBookmark : INotifyPropertyChanged
    {
        private string _Name = string.Empty;
        private ItemBookmarkCollection _Collection = new ItemBookmarkCollection();

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public string Name
        {
            get { return _Name; }
            set
            {
                // Only a real change raises the event, so assigning the same name twice notifies
                // once.
                if (_Name != value)
                {
                    _Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public ReportRegion reportRegion { get; set; }

        /// <summary>
        /// The collection is created with the bookmark and cannot be replaced, so bindings to it
        /// stay valid. Children are added to it directly.
        /// </summary>
        public ItemBookmarkCollection Collection { get { return _Collection; } }
    }

    public class ItemBookmarkCollection : ObservableCollection<ItemBookmark>
    {

    }
}
