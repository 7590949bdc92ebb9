using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows;

#if SILVERLIGHT
using GarteTo.ReportingServices.Viewer.Client;

namespace GarteTo.ReportingServices.Viewer.Client
#else
namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
    /// <summary>
    /// Класс документа
    /// </summary>
    public class Document
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public Document()
        {
            this.Pages = new List<Page>();
            this.Id = string.Empty;
            this.Title = string.Empty;
        }

        /// <summary>
        /// Страницы документа, видимые клиенту
        /// </summary>
        public IList<Page> Pages { get; private set; }
        /// <summary>
        /// Идентификатор
        /// </summary>
        public String Id { get; set; }

        /// <summary>
        /// Clears loaded content of pages outside the viewed range widened by the buffer lengths,
        /// to free memory. Pages are numbered from 1, so index i is page i+1.
        /// </summary>
        internal void DeletePageContentIfNeeded(int pageBufferLengthBefore, int pageBufferLengthAfter,
            int firstViewedPage, int lastViewedPage)
        {
            for (int i = 0; i < this.Pages.Count; i++)
            {
                if (i > pageBufferLengthAfter + lastViewedPage - 1 || i < firstViewedPage - pageBufferLengthBefore - 1)
                {
                    if (Pages[i].IsLoaded)
                        Pages[i].ClearContent();
                }
            }
        }
        /// <summary>
        /// Пустой ли документ?
        /// </summary>
        public bool IsEmpty
        {
            // A document with no pages counts as empty.
            get { return this.Pages.Count == 0; }
        }
        /// <summary>
        /// Заголовок
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Верхнее поле документа
        /// </summary>
        public double MarginTop { get; set; }
        /// <summary>
        /// Нижнее поле документа
        /// </summary>
        public double MarginBottom { get; set; }
        /// <summary>
        /// Левое поле документа
        /// </summary>
        public double MarginLeft { get; set; }
        /// <summary>
        /// Правое поле документа
        /// </summary>
        public double MarginRight { get; set; }

    }
#if SILVERLIGHT

    /// <summary>
    /// Класс документа для печати, формируется без ссылок на объекты, участвующие в формировании документа для просмотра
    /// </summary>
    public class _PrintDocument : Document
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public _PrintDocument()
            : base()
        {
            // Print pages live in their own list; Pages from the base class is filled separately
            // by index.
            this.PrintPages = new List<PrintPage>();
            this.Id = string.Empty;
            this.Title = string.Empty;
        }

        /// <summary>
        /// Страницы документа для печати
        /// </summary>
        public IList<PrintPage> PrintPages { get; private set; }
    }
#endif
}
