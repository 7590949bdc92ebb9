/*
 * Node of a bookmark tree: each ItemBookmark holds a name, an element id and a report region, and
 * owns a collection of child bookmarks. The children live in an ObservableCollection, so views see
 * added and removed items. Name and ElementId raise PropertyChanged only when their value actually
 * changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class ItemBookmark : INotifyPropertyChanged
    {
        #region "VarDecl"
        private string _Name = string.Empty;
        private string _ElementId = string.Empty;
        /// <summary>
        /// Created once per instance and exposed without a setter, so callers fill it in place and
        /// cannot replace it.
        /// </summary>
        private ItemBookmarkCollection _Collection = new ItemBookmarkCollection();
        #endregion

        #region "Constructors"
        public ItemBookmark()
        {
        }
        #endregion

        #region "Properties"
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // String comparison by value; assigning an equal value raises no event.
                if (_Name != value)
                {
                    _Name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }
        public string ElementId
        {
            get
            {
                return _ElementId;
            }
            set
            {
                if (_ElementId != value)
                {
                    _ElementId = value;
                    this.OnPropertyChanged("ElementId");
                }
            }
        }
        
        /// <summary>
        /// Plain auto-property; changes to it raise no PropertyChanged.
        /// </summary>
        public ReportRegion reportRegion { get; set; }        

        public ItemBookmarkCollection Collection
        {
           get
            {
                return _Collection;
            }
        }

        #endregion
        #region "Events"
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Skips raising when there are no subscribers.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }

    /// <summary>
    /// Adds no members to ObservableCollection and serves as a named type for the child list.
    /// </summary>
    public class ItemBookmarkCollection : ObservableCollection<ItemBookmark>
    {
        #region "Constructors"
        public ItemBookmarkCollection()
        {
        }
        #endregion
    }
}
