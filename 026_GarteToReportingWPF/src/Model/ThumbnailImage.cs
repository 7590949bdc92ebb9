/*
 * Holds the thumbnail images of pages, each tagged with its page index, in an observable
 * collection that a panel can bind to. Each ThumbnailImage reports changes to its image, size and
 * index through PropertyChanged. Loading and Loaded are plain flags that callers set while an
 * image is being fetched. The collection finds entries by their _Index value rather than by their
 * position, so the two can differ if items are added out of order. The event-args types carry a
 * page request and the bitmap that was loaded for it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;

namespace GarteTo.Reporting.WPF.Model
{
    /// <summary>
    /// Keeps a thumbnail's bitmap, display size and zero-based page index, and notifies listeners
    /// only when a value actually changes.
    /// </summary>
    public class ThumbnailImage : INotifyPropertyChanged
    {
        private BitmapImage source;
        private Size size;
        private int index;

        /// <summary>
        /// Creates a placeholder with an empty bitmap, index -1 and a zero size, marked as neither
        /// loading nor loaded.
        /// </summary>
        public ThumbnailImage()
        {
            _Source = new BitmapImage();
            _Index = -1;
            _Size = new Size();
            Loaded = false;
            Loading = false;
        }

        /// <summary>
        /// Only the index is set here, so _Source stays null and _Size keeps its default until a
        /// caller assigns them.
        /// </summary>
        public ThumbnailImage(int index)
        {
            _Index = index;
            Loaded = false;
            Loading = false;
        }

        public ThumbnailImage(int index, Size size)
        {
            _Size = size;
            _Index = index;
            Loaded = false;
            Loading = false;
        }

        /// <summary>
        /// The only constructor that receives a bitmap, so it is the only one that starts with
        /// Loaded set to true.
        /// </summary>
        public ThumbnailImage(BitmapImage image, int index, Size size)
        {
            _Size = size;
            _Index = index;
            _Source = image;
            Loaded = true;
            Loading = false;
        }

        public BitmapImage _Source
        {
            get { return source; }
            set
            {
                if (source != value)
                {
                    source = value;
                    NotifyPropertyChanged("_Source");
                }
            }
        }

        public Size _Size
        {
            get { return size; }
            set
            {
                if (size != value)
                {
                    size = value;
                    NotifyPropertyChanged("_Size");
                }
            }
        }

        /// <summary>
        /// Gives the one-based number shown to users: for example, an _Index of 0 displays as 1.
        /// </summary>
        public int _IndexView
        {
            get { return index + 1; }
        }

        public int _Index
        {
            get { return index; }
            set
            {
                if (index != value)
                {
                    index = value;
                    NotifyPropertyChanged("_Index");
                }
            }
        }

        public bool Loading { get; set; }

        public bool Loaded { get; set; }

	    #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// If no listener is attached, PropertyChanged is null and the change is simply not
        /// announced.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }

    /// <summary>
    /// Stores thumbnails as an ObservableCollection, so bound lists update when items are added or
    /// removed.
    /// </summary>
    public class ThumbnailImageCollection : ObservableCollection<ThumbnailImage>
    {
        public ThumbnailImage GetImage(int index)
        {
            // First throws InvalidOperationException if no item has this _Index, so callers must
            // ask only for pages that are already in the collection.
            return this.First((u => u._Index == index));
        }

        /// <summary>
        /// The getter returns null when the number is not below Count; otherwise it looks up by
        /// _Index. The setter replaces by list position and silently ignores out-of-range numbers.
        /// </summary>
        public ThumbnailImage this[int index]
        {
            get
            {
                return (index < this.Count) ? GetImage(index) : null;
            }
            set
            {
                if (index < this.Count) base[index] = value;
            }
        }

        /// <summary>
        /// Finds the entry by _Index and swaps its bitmap, which raises PropertyChanged for _Source
        /// on that item. If no entry matches, First throws.
        /// </summary>
        public void SetImage(int index,BitmapImage image)
        {
            var  im = this.First((u=>u._Index==index));
            im._Source = image;
        }
    }
    /// <summary>
    /// Requests the thumbnail of one page, with a flag for whether the request has high priority.
    /// </summary>
    public class GetThumbnailsEventArgs: EventArgs
    {
        public int PageNumber { get; set; }
        public bool IsHighPtiority { get; set; }
    }
    /// <summary>
    /// Adds the bitmap that was produced for the requested page.
    /// </summary>
    class ThumbnailLoaded : GetThumbnailsEventArgs
    {
        public BitmapImage ImageSource { get; set; }
    }
}
