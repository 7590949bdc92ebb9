#if !WINFORMS
using System;

namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <summary>
    /// Параметры события выбора страницы.
    /// </summary>
    public class PageSelectedEventArgs : EventArgs
    {
        private readonly int pageNumber;

        /// <summary>
        /// Создает новый экземпляр класса <see cref="PageSelectedEventArgs"/>.
        /// </summary>
        /// <param name="pageNumber">Номер выбранной страницы.</param>
        public PageSelectedEventArgs(int pageNumber)
        {
            this.pageNumber = pageNumber;
        }

        /// <summary>
        /// Возвращает значение, указывающее номер выбранной страницы.
        /// </summary>
        public int PageNumber
        {
            get { return pageNumber; }
        }
    }
}
#endif
