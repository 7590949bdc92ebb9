/*
 * Represents one page thumbnail for binding: it holds a bitmap, a size and a zero-based page
 * index, and raises PropertyChanged when any of those three change. PageNumber and _IndexView turn
 * the index into a one-based number for display. Its page-navigation command comes from the
 * command manager that the collection view model assigns to each newly added thumbnail.
 */
using GarteTo.WinRT.Viewer.Commands;
using GarteTo.WinRT.Viewer.ViewModel;
using System;
using System.ComponentModel;
using Windows.Foundation;
using Windows.UI.Xaml.Media.Imaging;

namespace GarteTo.WinRT.Viewer.Model
{
    class ThumbnailImage : ViewModelBase, INotifyPropertyChanged
    {
        BitmapImage source;
        Size size;
        int index;

        /// <summary>
        /// Only this constructor creates an empty bitmap and marks the index as unassigned with -1.
        /// The other constructors leave the bitmap null.
        /// </summary>
        public ThumbnailImage()
        {
            _Source = new BitmapImage();
            _Index = -1;
            _Size = new Size();
            this.Loaded = false;
            this.Loading = false;
        }

        public ThumbnailImage(int index)
        {
            this._Index = index;
            this.Loaded = false;
            this.Loading = false;
        }

        public ThumbnailImage(int index, Size size) 
        {
            this._Size = size;
            this._Index = index;
            this.Loaded = false;
            this.Loading = false;
        }

        /// <summary>
        /// This is the only constructor that starts with Loaded set to true, because it is given
        /// the bitmap itself.
        /// </summary>
        public ThumbnailImage(BitmapImage image, int index, Size size)
        {
            this._Size = size;
            this._Index = index;
            this._Source = image;
            this.Loaded = true;
            this.Loading = false;
        }

        public BitmapImage _Source
        {
            get { return source; }
            set
            {
                if (source != value)
                {
                    source = value;
                    RaisePropertyChanged("_Source");
                }
            }
        }

        public Size _Size
        {
            get { return this.size; }
            set
            {
                if (this.size != value)
                {
                    this.size = value;
                    this.RaisePropertyChanged("_Size");
                }
            }
        }

        /// <summary>
        /// This is the one-based form of the index, so index 0 shows as 1.
        /// </summary>
        public int _IndexView { get { return this.index + 1; } }
        public int _Index
        {
            get { return this.index; }
            set
            {
                if (this.index != value)
                {
                    this.index = value;
                    this.RaisePropertyChanged("_Index");
                    // PageNumber has no setter of its own and is derived from the index, so it is
                    // announced here.
                    this.RaisePropertyChanged("PageNumber");
                }
            }
        }

        public int PageNumber
        {
            get { return this._Index + 1; }
        }

        public Boolean Loading { get; set; }
        public Boolean Loaded { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        void RaisePropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// The copy refers to the same bitmap instance. Event subscribers and the command manager
        /// are not carried over.
        /// </summary>
        public ThumbnailImage Clone()
        {
            return new ThumbnailImage 
            {
                _Size = this._Size,
                _Index = this._Index,
                _Source = this._Source,
                Loaded = this.Loaded,
                Loading = this.Loading,
            };
        }

        public ReportViewerCommand<int> GoToPageContentCommand
        {
            // The `as` cast yields null if the command is not a ReportViewerCommand<int>.
            get { return this._commandManager.GoToPageContentCommand as ReportViewerCommand<int>; }
        }
    }
}
