using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF.Printing
{
    /// <summary>
    /// Класс для представления растровых кадров документа в формате <see cref="DocumentPaginator"/>
    /// </summary>
    internal class ImagePrintingPaginator : DocumentPaginator
    {
        /// <summary>
        /// Источник данных
        /// </summary>
        private System.Drawing.Image _source;
        private List<BitmapSource> _pages = new List<BitmapSource>();
        /// <summary>
        /// Размер страницы
        /// </summary>
        private Size _pageSize;
        private Grid grid;
        /// <summary>
        /// Holds the dispatcher of the thread that created the paginator.
        /// </summary>
        private Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="source">Источник данных</param>
        /// <param name="pageSize">Размер страницы</param>
        public ImagePrintingPaginator(System.Drawing.Image source, Size pageSize)
        {
            _source = source;
            _pageSize = pageSize;
        }
        /// <summary>
        /// Создание изображения в формате WPF
        /// </summary>
        private BitmapImage BuildBitmapImage(int i)
        {
            BitmapImage bmp = new BitmapImage();
            bmp.BeginInit();
            //выбираем кадр
            this._source.SelectActiveFrame(FrameDimension.Page, i);
            MemoryStream ms = new MemoryStream();
            this._source.Save(ms, ImageFormat.Tiff);
            // The stream is rewound so BitmapImage reads the TIFF from its start.
            ms.Position = 0;
            bmp.StreamSource = ms;
            bmp.EndInit();
            // A frozen bitmap can be read by threads other than the one that built it.
            bmp.Freeze();
            return bmp;
        }
        /// <summary>
        /// Возвращает страницу
        /// </summary>
        /// <param name="pageNumber">Индекс страницы</param>
        public override DocumentPage GetPage(int pageNumber)
        {
            // The previous page's grid is emptied before a new one is built, so only one page's
            // visuals stay referenced.
            if (grid!=null)
                grid.Children.Clear();
            //получаем кадровое изображение отчета

            //запаковываем изображение в элемент, чтобы можно было добавить на вю
            Image image = new Image
            {
                Source = BuildBitmapImage(pageNumber),
                Stretch = Stretch.Uniform
            };
            // Uniform stretch keeps the frame's aspect ratio inside the printable area. The
            // top-left anchoring puts any spare space at the right or bottom.
            image.Width = _pageSize.Width;
            image.Height = _pageSize.Height;
            image.Stretch = Stretch.Uniform;
            image.VerticalAlignment = VerticalAlignment.Top;
            image.HorizontalAlignment = HorizontalAlignment.Left;
            //контейнер в который упаковываем изображение
            grid = new Grid();
            grid.Width = _pageSize.Width;
            grid.Height = _pageSize.Height;
            grid.Children.Add(image);
            // The warning is added after the image, so it is drawn on top of it.
            if (ReportViewer.IsTrialLicence)
            {
                AddTrialWrning(grid);
            }
            //задаем размеры изображения
            grid.Measure(_pageSize);
            grid.Arrange(new Rect(_pageSize));
            grid.UpdateLayout();
            return new DocumentPage(grid, _pageSize, new Rect(_pageSize), new Rect(_pageSize));
        }

        private void AddTrialWrning(Grid grid)
        {
            TextBlock text = new TextBlock();
            text.Margin = new Thickness(50);
            text.Text = "WPF Viewer For Reporting Services - Unregistered";
            text.Foreground = Brushes.Red;
            text.FontSize = 24;
            grid.Children.Add(text);
            
        }
        /// <summary>
        /// Все страницы, которые запрашиваются с сервера, являются валидными
        /// </summary>
        public override bool IsPageCountValid
        {
            get { return true; }
        }
        /// <summary>
        /// Количество страниц в документе
        /// </summary>
        public override int PageCount
        {
            // The page count is the number of frames in the server image.
            get { return _source.GetFrameCount(FrameDimension.Page); }
        }
        /// <summary>
        /// Размер одной страницы
        /// </summary>
        public override Size PageSize
        {
            get { return _pageSize; }
            set
            {
                _pageSize = value;
            }
        }
        /// <summary>
        /// Ссылка на источник отдачи информации
        /// </summary>
        public override IDocumentPaginatorSource Source
        {
            get { return null; }
        }
    }
}
