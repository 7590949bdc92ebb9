/*
 * Holds a rendered report on the client. Document carries the server id, the title and a list of
 * Page objects. _PrintDocument adds a second, separate list of PrintPage objects used for
 * printing. A PrintPage starts with a size and no content. Its XAML text is assigned once, which
 * marks it loaded and raises Loaded. The text is parsed into a Panel on first access, and the font
 * manager is applied to that Panel. When the laid-out panel is bigger than the page, the page
 * grows and SizeChanged is raised.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class Document
    {
        /// <summary>
        /// A fresh document has an empty page list and empty id and title rather than nulls.
        /// </summary>
        public Document()
        {  
            this.Pages = new List<Page>();
            Id = string.Empty;
            Title = string.Empty;
        }

        public IList<Page> Pages { get; private set; }
        public string Id { get; set; }
        public string Title { get; set; }
    }

    /// <summary>
    /// Pages hides the base list with a list of PrintPage. The base constructor still creates the
    /// Page list, so both lists exist, and code typed as Document sees the Page list.
    /// </summary>
    public class _PrintDocument: Document
    {
        public _PrintDocument()
        {
          this.Pages = new List<PrintPage>();
            Id = string.Empty;
            Title = string.Empty;
        }

        public new IList<PrintPage> Pages { get; private set; }
    }

    public sealed class PrintPage
    {
        private readonly ViewManager viewManager;
        private Panel pageContent;
        private EventHandler loaded;
        private EventHandler sizeChanged;
        private string xamlContent = string.Empty;

        /// <summary>
        /// Content starts empty, so a new page is unloaded until the document manager stores its
        /// XAML.
        /// </summary>
        internal PrintPage(GarteTo.Reporting.Silverlight.Client.Document document, int pageNumber, double width, double height, ViewManager viewManager)
        {
            this.PageNumber = pageNumber;
            this.Document = document;
            this.Width = width;
            this.Height = height;
            this.viewManager = viewManager;
        }

        /// <summary>
        /// Gets page number.
        /// </summary>
        public int PageNumber { get; private set; }

        /// <summary>
        /// Gets document that the page belongs to.
        /// </summary>
        public Document Document { get; private set; }

        /// <summary>
        /// Gets width of the page.
        /// </summary>
        public double Width { get; private set; }

        /// <summary>
        /// Gets height of the page.
        /// </summary>
        public double Height { get; private set; }

        /// <summary>
        /// Built from Width and Height on every read, so it reflects growth made by
        /// PageContent_SizeChanged.
        /// </summary>
        public System.Windows.Size Size
        {
            get { return new System.Windows.Size(this.Width, this.Height); }
        }

        /// <summary>
        /// Gets or sets page xaml.
        /// </summary>
        public string XamlContent
        {
            get
            {
                return xamlContent;
            }

            // Content may be set only once; a second set throws. Setting it raises Loaded and then
            // hooks size changes of the content; an empty value leaves the page unloaded.
            internal set
            {
                if (!string.IsNullOrEmpty(xamlContent))
                {
                    throw new InvalidOperationException();
                }

                // Stored before Loaded is raised, so handlers and PageContent already see IsLoaded
                // as true.
                xamlContent = value;
                if (string.IsNullOrEmpty(value))
                    return;

                if (loaded != null)
                {
                    loaded(this, EventArgs.Empty);
                }
                // Reading PageContent parses the XAML here, so the panel exists as soon as content
                // is set. If the XAML is not a Panel, the cast gives null and no size hook is
                // attached.
                if (PageContent != null)
                  PageContent.SizeChanged += PageContent_SizeChanged;
            }
        }
        /// <summary>
        /// Raises Loaded; does nothing if no Loaded handler is attached.
        /// </summary>
        public void OnLoaded()
        {
          if (loaded != null)
            loaded(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets panel with page content.
        /// </summary>
        internal Panel PageContent
        {
            get
            {
                // Reading the panel before any content is set throws, since there is nothing to
                // parse.
                if (!IsLoaded)
                {
                    throw new InvalidOperationException();
                }

                if (pageContent == null)
                {
                    // Parsed once and cached; later reads return the same panel instance.
                    pageContent = System.Windows.Markup.XamlReader.Parse(XamlContent) as Panel;
                    viewManager.DocumentManager.FontsManager.SetFontSource(pageContent);
                }

                return pageContent;
            }
        }

        /// <summary>
        /// Loaded simply means the XAML is non-empty; there is no separate flag.
        /// </summary>
        public bool IsLoaded
        {
            get { return !string.IsNullOrEmpty(xamlContent); }
        }

        /// <summary>
        /// Set by the document manager when it sends the request, so a second request is not sent
        /// while one is pending.
        /// </summary>
        public bool IsLoading { get; internal set; }

        /// <summary>
        /// True when no Loaded handler is attached.
        /// </summary>
        public bool IsLoadedEventUnset
        {
            get
            {
                return this.loaded == null;
            }
        }

        public event EventHandler Loaded
        {
            add { loaded += value; }
            remove { loaded -= value; }
        }

        public event EventHandler SizeChanged
        {
          add { sizeChanged += value; }
          remove { sizeChanged -= value; }
        }

        /// <summary>
        /// Grows the page to fit the laid-out panel, plus 10. For example, Width 800 and
        /// ActualWidth 850 give Width 860, while ActualWidth 790 leaves 800. This handler never
        /// shrinks the page, and it raises SizeChanged once even when both sides grew.
        /// </summary>
        void PageContent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
          bool changed = false;
          double actWidth = (sender as Panel).ActualWidth;
          if (actWidth > this.Width) {
            Width = actWidth + 10;
            changed = true;
          }
          double actHeight = (sender as Panel).ActualHeight;
          if (actHeight > this.Height) {
            Height = actHeight + 10;
            changed = true;
          }
          if(changed && this.sizeChanged != null)
            this.sizeChanged(this, EventArgs.Empty);
        }
    }
}
