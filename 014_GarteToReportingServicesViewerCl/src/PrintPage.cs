using System.Windows.Controls;
using System.Windows;
using System.Windows.Markup;
using System;

namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <summary>
    /// Класс страницы
    /// </summary>
    public sealed class PrintPage
    {
        private readonly ViewManager viewManager;
        private string xamlContent = string.Empty;
        private Panel pageContent;

        /// <summary>
        /// Width and Height start at the given size and can only grow once content reports a larger
        /// size.
        /// </summary>
        internal PrintPage(Document document, int pageNumber, double width, double height, ViewManager viewManager)
        {
            this.PageNumber = pageNumber;
            this.Document = document;
            this.Width = width;
            this.Height = height;
            this.viewManager = viewManager;
        }

        /// <summary>
        /// Номер страницы
        /// </summary>
        public int PageNumber { get; private set; }
        /// <summary>
        /// Документ, к которому относится данная страница
        /// </summary>
        public Document Document { get; private set; }
        /// <summary>
        /// Ширина страницы
        /// </summary>
        public double Width { get; private set; }
        /// <summary>
        /// Высота страницы
        /// </summary>
        public double Height { get; private set; }
        /// <summary>
        /// Размер страницы
        /// </summary>
        public Size Size { get { return new Size(this.Width, this.Height); } }
        /// <summary>
        /// Xaml контента страницы
        /// </summary>
        public string XamlContent
        {
            get { return this.xamlContent; }

            // Content can be set only once; a second non-empty value throws. Loaded fires before
            // the SizeChanged handler is attached; an empty value leaves the page unloaded.
            internal set
            {
                if (!string.IsNullOrEmpty(this.xamlContent))
                {
                    throw new InvalidOperationException();
                }
                else
                {
                    this.xamlContent = value;
                    if (string.IsNullOrEmpty(value))
                        return;
                    if (this.Loaded != null)
                        this.Loaded(this, new EventArgs());
                }

                // Reading PageContent builds the panel, so this also creates the visual tree as
                // soon as the XAML is set.
                if (this.PageContent != null)
                    PageContent.SizeChanged += new SizeChangedEventHandler(PageContent_SizeChanged);       
            }
        }

        public event EventHandler Loaded;
        public event EventHandler SizeChanged;

        /// <summary>
        /// Grows the page to fit its rendered content plus a 10 unit border, never shrinking it; a
        /// panel 812 wide on an 800 page makes Width 822.
        /// </summary>
        private void PageContent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            bool isChanged = false;

            double newW = ((Panel)sender).ActualWidth;
            if (newW > this.Width)
            {
                this.Width = newW + 10;
                isChanged = true;
            }
            double newH = ((Panel)sender).ActualHeight;
            if (newH > this.Height)
            {
                this.Height = newH + 10;
                isChanged = true;
            }
            if (isChanged && this.SizeChanged != null)
            {
                this.SizeChanged(this, new EventArgs());
            }
        }

        public void OnLoaded()
        {
            // Throws when no Loaded handler is attached.
            this.Loaded(this, new EventArgs());
        }

        /// <summary>
        /// Содержимое страницы
        /// </summary>
        internal Panel PageContent
        {
            get
            {
                // Content can only be built once XAML has arrived, else it throws.
                if (!IsLoaded)
                {
                    throw new InvalidOperationException();
                }
                else
                {
                    if (pageContent == null)
                    {
                        pageContent = XamlReader.Parse(
                            "<Grid xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib' xmlns:local='clr-namespace:GarteTo.ReportingServices.Viewer.Client.Extenders;assembly=GarteTo.ReportingServices.Viewer.Client'>"
                            + this.XamlContent + "</Grid>") as Panel;
                        // Fonts are applied only when the panel is first built; later reads return
                        // the same panel.
                        this.viewManager.DocumentManager.FontsManager.SetFontSource(pageContent);
                    }
                    return pageContent;
                }
            }
        }

        /// <summary>
        /// Флаг - была ли загружена страница
        /// </summary>
        public bool IsLoaded
        {
            // Loaded means non-empty XAML, so an empty string counts as not loaded.
            get { return !string.IsNullOrEmpty(this.XamlContent); }
        }
        /// <summary>
        /// Флаг - загружается ли данная страница
        /// </summary>
        public bool IsLoading { get; internal set; }
        /// <summary>
        /// True when no Loaded handler is attached yet; callers use it to avoid
        /// attaching a second handler.
        /// </summary>
        public bool IsLoadedEventUnset
        {
            get
            {
                return this.Loaded == null;
            }
        }
    }
}
