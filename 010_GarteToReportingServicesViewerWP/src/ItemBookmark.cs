/*
 * Represents one node of the bookmark tree: a display Name, an ElementId, the ReportRegion it
 * points to, and a Collection of child nodes. Name and ElementId raise PropertyChanged only when
 * the new value differs from the stored one. reportRegion raises nothing. Collection always
 * returns the same observable list, created with the node, so callers fill it rather than replace
 * it.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class ItemBookmark : INotifyPropertyChanged
    {
        private string _Name = string.Empty;
        private string _ElementId = string.Empty;
        private ItemBookmarkCollection _Collection = new ItemBookmarkCollection();

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (_Name != value)
                {
                    _Name = value;
                    OnPropertyChanged("Name");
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
                    OnPropertyChanged("ElementId");
                }
            }
        }

        public ReportRegion reportRegion { get; set; }

        /// <summary>
        /// There is no setter, so the child list keeps one instance for the node's lifetime.
        /// Additions are reported through the list's own change notifications.
        /// </summary>
        public ItemBookmarkCollection Collection
        {
            get
            {
                return _Collection;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this,
                    new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
