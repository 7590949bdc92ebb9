using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Imaging;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class ThumbnailImage : INotifyPropertyChanged
    {
        private BitmapImage source = null;
        private Size size;
        private int index = 0;
        private Size _desiredSize = new Size(120d, 160d);


        /// <summary>
        /// Конструктор
        /// </summary>
        public ThumbnailImage()
        {
            _Source = new BitmapImage();
            // -1 marks an item with no page yet. It raises "_Index" while no handler can be
            // attached.
            _Index = -1;
            _Size = new Size();
            Loaded = false;
            Loading = false;
        }


        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="index">Индекс</param>
        public ThumbnailImage(int index)
        {
            // The image stays null and the size stays 0 by 0 until they are set.
            _Index = index;
            Loaded = false;
            Loading = false;
        }


        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="index">Индекс</param>
        /// <param name="size">Размер</param>
        public ThumbnailImage(int index, Size size)
        {
            _Size = size;
            _Index = index;
            Loaded = false;
            Loading = false;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="image">Изображение</param>
        /// <param name="index">Индекс</param>
        /// <param name="size">Размер</param>
        public ThumbnailImage(BitmapImage image, int index, Size size)
        {
            _Size = size;
            _Index = index;
            _Source = image;
            // An item built with an image counts as already loaded.
            Loaded = true;
            Loading = false;
        }


        /// <summary>
        /// Получает или задает изображение.
        /// </summary>
        public BitmapImage _Source
        {
            get
            {
                return source;
            }
            set
            {
                // An equal value raises no notification.
                if (source != value)
                {
                    source = value;
                    // The name passed must match the property name for bindings to update.
                    NotifyPropertyChanged("_Source");
                }
            }
        }


        /// <summary>
        /// Получает или задает размер элемента.
        /// </summary>
        public Size _Size
        {
            get { return this.size; }
            set
            {
                if (this.size != value)
                {
                    this.size = value;
                    this.NotifyPropertyChanged("_Size");
                }
            }
        }

        public Size DesiredSize
        {
            get { return _desiredSize; }
            set
            {
                if (_desiredSize != value)
                {
                    _desiredSize = value;
                    NotifyPropertyChanged("DesiredSize");
                }
            }
        }


        /// <summary>
        /// Получает индекс отображаемой страницы
        /// </summary>
        public int _IndexView
        {
            // Shows the zero-based index as a one-based page number: index 0 displays 1, and the
            // default index -1 displays 0. Changing _Index raises a change only for "_Index",
            // never for "_IndexView".
            get
            {
                return index + 1;
            }
        }


        /// <summary>
        /// Получает или задает индекс элемента
        /// </summary>
        public int _Index
        {
            get
            {
                return index;
            }
            set
            {
                if (index != value)
                {
                    index = value;
                    NotifyPropertyChanged("_Index");
                }
            }
        }


        /// <summary>
        /// Получает или задает признак того, что изображение загружается
        /// </summary>
        public bool Loading { get; set; }


        /// <summary>
        /// Получает или задает признак того, что изображение загружено
        /// </summary>
        public bool Loaded { get; set; }


        /// <summary>
        /// Событие при создании изменения свойств
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Нотификация изменений.
        /// </summary>
        void NotifyPropertyChanged(string info)
        {
            // Handlers may be absent, for example during construction.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }


        /// <summary>
        /// Создание клона.
        /// </summary>
        public ThumbnailImage Clone()
        {
            // The copy shares the same BitmapImage instance. DesiredSize is not copied, so the
            // copy starts at 120 by 160.
            return new ThumbnailImage()
            {
                _Size = this._Size,
                _Index = this._Index,
                _Source = this._Source,
                Loaded = this.Loaded,
                Loading = this.Loading
            };
        }
    }
}
