using System.Windows;


namespace GarteTo.Reporting.WPF.Model
{
    /// <summary>
    /// Класс управляющий режимами просмотра отчетов.
    /// </summary>
    public class ViewOptions : DependencyObject
    {
        /// <summary>
        /// Every element is shown by default except ExcelExportBrowsing. These are plain CLR
        /// properties, not dependency properties, so a change raises no notification and cannot be
        /// a binding target.
        /// </summary>
        public ViewOptions()
        {
            HistoryNavigatorBrowsing = true;
            PDFExportBrowsing = true;
            // Excel export starts hidden while XLSX export starts offered.
            ExcelExportBrowsing = false;
            XlsxExportBrowsing = true;
            RTFExportBrowsing = true;
            HtmlExportBrowsing = true;
            XPSExportBrowsing = true;
            ZoomElementsBrowsing = true;
            SearchElementsBrowsing = true;
            PageNavigatorBrowsing = true;
            PageModelNavigatorBrowsing = true;
            PrintElementBrowsing = true;
            NavigatePanelBrowsing = true;
            PagesNavigationElementBrowsing = true;
            BookmarkNavigationElementBrowsing = true;
            RefreshButtonBrowsing = true;
            WholePageModeButtonBrowing = true;
            PageWidthModeButtonBrowsing = true;
            PanToolButtonBrowsing = true;

        }
        /// <summary>
        /// Навигация по истории
        /// </summary>
        public bool HistoryNavigatorBrowsing { get; set; }

        /// <summary>
        /// Экспорт в PDF
        /// </summary>
        public bool PDFExportBrowsing { get; set; }

        /// <summary>
        /// Экспорт в Excel
        /// </summary>
        public bool ExcelExportBrowsing { get; set; }

        /// <summary>
        /// Экспорт в XLSX 
        /// </summary>
        public bool XlsxExportBrowsing { get; set; }

        /// <summary>
        /// Экспорт в RTF
        /// </summary>
        public bool RTFExportBrowsing { get; set; }

        /// <summary>
        /// Экспорт в HTML
        /// </summary>
        public bool HtmlExportBrowsing { get; set; }

        /// <summary>
        /// Экспорт в XPS
        /// </summary>
        public bool XPSExportBrowsing { get; set; }

        /// <summary>
        /// Масштабирование.
        /// </summary>
        public bool ZoomElementsBrowsing { get; set; }

        /// <summary>
        /// Поиск по документу.
        /// </summary>
        public bool SearchElementsBrowsing { get; set; }

        /// <summary>
        /// Навигация по страницам.
        /// </summary>
        public bool PageNavigatorBrowsing { get; set; }

        /// <summary>
        /// Отображение страниц в режиме Single / Continued.
        /// </summary>
        public bool PageModelNavigatorBrowsing { get; set; }
        
        /// <summary>
        /// Панель для печати.
        /// </summary>
        public bool PrintElementBrowsing { get; set;}


        /// <summary>
        /// Боковая панель для навигации
        /// </summary>
        public bool NavigatePanelBrowsing { get; set; }

        /// <summary>
        /// Превью окно
        /// </summary>
        public bool PagesNavigationElementBrowsing { get; set; }

        /// <summary>
        /// Окно структуры документа
        /// </summary>
        public bool BookmarkNavigationElementBrowsing { get; set; }

        /// <summary>
        /// Отображение кнопки Обновить
        /// </summary>
        public bool RefreshButtonBrowsing { get; set; }

        /// <summary>
        /// Отображение кнопки Pan
        /// </summary>
        public bool PanToolButtonBrowsing { get; set; }
        /// <summary>
        /// Отображение кнопки PageWidth
        /// </summary>
        public bool PageWidthModeButtonBrowsing { get; set; }
        /// <summary>
        /// Отображение кнопки WholePage
        /// </summary>
        public bool WholePageModeButtonBrowing { get; set; }
    }
}
