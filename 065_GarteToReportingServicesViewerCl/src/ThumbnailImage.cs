/*
 * Bindable model for one thumbnail: an image, its size and a zero-based index. The underscored
 * setters raise PropertyChanged only when the value actually changes. Loaded and Loading are plain
 * flags with no notification. Only the constructor that takes an image starts with Loaded true,
 * and only the parameterless one creates an empty BitmapImage.
 */
namespace GarteTo.ReportingServices.Viewer.Client {
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Media.Imaging;

    public class ThumbnailImage : INotifyPropertyChanged {
        public ThumbnailImage() {
            _Source = new BitmapImage();
            _Index = -1;
            _Size = default(Size);
            Loaded = false;
            Loading = false;
        }

        /// <summary>
        /// _Source stays null here, unlike in the parameterless constructor.
        /// </summary>
        public ThumbnailImage(int index) {
            _Index = index;
            Loaded = false;
            Loading = false;
        }

        public ThumbnailImage(int index, Size size) {
            _Size = size;
            _Index = index;
            Loaded = false;
            Loading = false;
        }

        public ThumbnailImage(BitmapImage image, int index, Size size) {
            _Size = size;
            _Index = index;
            _Source = image;
            Loaded = true;
            Loading = false;
        }

        private BitmapImage source;

        public BitmapImage _Source {
            get { return source; }
            set {
                // Assigning the same instance again raises nothing.
                if (source != value) {
                    source = value;
                    NotifyPropertyChanged("_Source");
                }
            }
        }

        private Size size;
        public Size _Size {
            get { return size; }
            set {
                if (size != value) {
                    size = value;
                    NotifyPropertyChanged("_Size");
                }
            }
        }

        private int index;
        public int _IndexView {
            // Index 0 displays as 1. Only "_Index" is notified when the index changes, so a
            // binding to _IndexView is not refreshed by that change.
            get { return index+1; }
        }
        
        public int _Index {
            get { return index; }
            set { 
                if(index != value) {
                    index = value;
                    NotifyPropertyChanged("_Index");
                }
            }
        }

        public bool Loading { get; set; }

        public bool Loaded { get; set; }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        /// <summary>
        /// The copy shares the same BitmapImage instance and has no PropertyChanged subscribers.
        /// </summary>
        public ThumbnailImage Clone() {
            return new ThumbnailImage {
                _Size = _Size,
                _Index = _Index,
                _Source = _Source,
                Loaded = Loaded,
                Loading = Loading
            };
        }
    }
}
