/*
 * A page-thumbnail view model with change notification, together with a collection that looks
 * thumbnails up by page index rather than by position. Setting the image also notifies _Size,
 * because the reported size swaps width and height whenever the image is wider than it is tall.
 * Loading and Loaded are plain flags that raise no notification; constructors set Loaded only when
 * they are given an image.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// Класс, представляющий собой модель миниатюры страницы.
    /// </summary>
    public class ThumbnailImage:INotifyPropertyChanged
    {
        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public ThumbnailImage()
        {
            // Starts with an empty image, index -1 (so _IndexView is 0) and a zero size.
            _Source = new BitmapImage();
            _Index = -1;
            _Size = new Size();
            Loaded = false;
            Loading = false;
        }

        /// <summary>
        /// Конструктор, который принимает индекс.
        /// </summary>
        public ThumbnailImage(int index)
        {
            // No image is assigned, so _Source stays null and _Size returns the stored size
            // without swapping.
            _Index = index;
            Loaded = false;
            Loading = false;
        }

        /// <summary>
        /// Конструктор, который принимает индекс и размер.
        /// </summary>
        public ThumbnailImage(int index,Size size)
        {
            _Size = size;
            _Index = index;
            Loaded = false;
            Loading = false;
        }

        /// <summary>
        /// Конструктор, который принимает изображение, индекс и размер.
        /// </summary>
        public ThumbnailImage(BitmapImage image,int index, Size size)
        {
            _Size = size;
            _Index = index;
            _Source = image;
            // An image was supplied, so the thumbnail counts as loaded.
            Loaded = true;
            Loading = false;
        }

        private BitmapImage source;
        public BitmapImage _Source
        {
            get{ return source;}
            set
            {
                // Notifies only when the reference changes; _Size is notified too because its
                // value depends on the image's shape.
                if(source !=value)
                {
                    source = value;
                    NotifyPropertyChanged("_Source");
                    NotifyPropertyChanged("_Size");
                }
            }
        }

        private Size size;

        public Size _Size
        {
            get 
            {
                // A landscape image swaps the stored size: stored 100×140 with a 200×150 image
                // returns 140×100.
                if (source != null && source.Height < source.Width)
                    return new Size(size.Height, size.Width);
                else
                    return size;
            }
            set
            {
                // Compares with the stored, unswapped value.
                if(size !=value)
                {
                    size = value;
                    NotifyPropertyChanged("_Size");
                }
            }
        }
        /// <summary>
        /// Индекс в отображении. Начальное значение 1.
        /// </summary>
        public int _IndexView
        {
            // Display index is one-based, e.g. _Index 0 is shown as 1.
            get { return index + 1; }
        }
        /// <summary>
        /// Индекс в коллекции. Начальное значение 0.
        /// </summary>
        private int index;
        public int _Index
        {
            get{return index;}
            set
            {
                if(index !=value)
                {
                    index = value;
                    NotifyPropertyChanged("_Index");
                }
            }
        }
        /// <summary>
        /// Загружается миниатюра в данный момент или нет
        /// </summary>

        public bool Loading
        {
           // Plain flags; changing them raises no PropertyChanged.
           get;set;
        }
        /// <summary>
        /// Была ли загружена миниатюра
        /// </summary>

        public bool Loaded
        {
            get;set;
        }

        #region INotifyPropertyChanged Members
        /// <summary>
        /// Explicit accessors store subscribers in a private delegate, which NotifyPropertyChanged
        /// invokes.
        /// </summary>
        private PropertyChangedEventHandler propertyChangedHandler;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChangedHandler += value; }
            remove { propertyChangedHandler -= value; }
        }
        private void NotifyPropertyChanged(String info)
        {
            if (propertyChangedHandler != null)
            {
                propertyChangedHandler(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        /// <summary>
        /// Copies the raw size field rather than _Size so the landscape swap is not applied twice;
        /// the BitmapImage reference is shared with the clone, not copied.
        /// </summary>
        public ThumbnailImage Clone()
        {
            return new ThumbnailImage() { _Size = this.size,_Index = this._Index,_Source = this._Source,Loaded = this.Loaded,Loading = this.Loading };
        }
    }
    /// <summary>
    /// Представляет коллекцию <see cref="ThumbnailImage"/>
    /// </summary>
    public class ThumbnailImageCollection:ObservableCollection<ThumbnailImage>
    {
        /// <summary>
        /// Получить миниатюру по индексу страницы
        /// </summary>
        public ThumbnailImage GetImage(int index)
        {
            // Matches on _Index, not position; First throws InvalidOperationException when no
            // thumbnail has that index.
            return this.First(u=>u._Index==index);
        }

        /// <summary>
        /// Позволяет получить иконку страницы по индексу.
        /// </summary>
        public new ThumbnailImage this[int index]
        {
            // The bound check is against Count, but the lookup is by _Index; an index at or past
            // Count returns null.
            get 
            {
                if (index < Count)
                    return GetImage(index);
                else
                    return null;
            }

            // Unlike the getter, the setter writes by position and silently ignores an index at or
            // past Count.
            set 
            {
                if (index<Count)
                    base[index] = value;
            }
        }
        /// <summary>
        /// Устанавливает изображение по индексу страницы
        /// </summary>
        public void SetImage(int index,BitmapImage image)
        {
            // Throws like GetImage when the index is absent; assigning the image raises the
            // _Source and _Size notifications.
            ThumbnailImage currentImage = this.First(u=>u._Index==index);
            currentImage._Source = image;
        }
    }
}
