/*
 * Holds one page of a document: its number, its size and, once loaded, the XAML markup for its
 * content. The markup is set once through XamlContent, which raises Loaded and then reads
 * PageContent, which hooks the size handler. PageContent parses the markup lazily into a panel and
 * passes it to the font manager. When the rendered panel outgrows the recorded size, the page
 * enlarges itself and raises SizeChanged. ClearContent resets the page so that new markup can be
 * set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public sealed class Page
    {
        private readonly ViewManager viewManager;
        private Panel pageContent;

        /// <summary>
        /// An empty or null value means the page is not loaded. IsLoaded and the set-once check in
        /// the XamlContent setter both rely on this.
        /// </summary>
        private string xamlContent = string.Empty;

        internal Page(Document document, int pageNumber, double width, double height, ViewManager viewManager)
        {
            PageNumber = pageNumber;
            Document = document;
            Width = width;
            Height = height;
            this.viewManager = viewManager;
        }

        public int PageNumber { get; private set; }
        public Document Document { get; private set; }
        public double Width { get; private set; }
        public double Height { get; private set; }

        public Size Size
        {
            get { return new Size(Width, Height); }
        }

        public string XamlContent
        {
            get { return xamlContent; }
            // Can be set only once: a second non-empty assignment throws until ClearContent sets
            // the field back to null. Assigning null or an empty string stores it and returns
            // without raising Loaded.
            internal set
            {
                if (!string.IsNullOrEmpty(xamlContent))
                    throw new InvalidOperationException();

                xamlContent = value;
                if (string.IsNullOrEmpty(value))
                    return;

                // Loaded is raised before the panel is built. The PageContent read that follows
                // triggers the parse and attaches the size handler to the new panel.
                if (Loaded != null)
                    Loaded(this, EventArgs.Empty);

                if (PageContent != null)
                    PageContent.SizeChanged += PageContent_SizeChanged;
            }
        }

        /// <summary>
        /// Throws while the page is not loaded. The parsed panel is cached, so the replacement,
        /// parse and font setup run once for each loaded markup.
        /// </summary>
        internal Panel PageContent
        {
            get
            {
                if (!IsLoaded)
                    throw new InvalidOperationException();

                if (pageContent == null)
                {
                    // Rewrites assembly references in the markup from the Client assembly name to
                    // the ClientSL3 name before parsing.
                    string xamlDecoratedContent = XamlContent.Replace(
                        "assembly=GarteTo.ReportingServices.Viewer.Client",
                        "assembly=GarteTo.ReportingServices.Viewer.ClientSL3");

                    // The page's markup is a fragment without namespace declarations: a Grid
                    // declares them around it, as PrintPage's does.
                    pageContent = XamlReader.Parse(
                        "<Grid xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib' xmlns:local='clr-namespace:GarteTo.ReportingServices.Viewer.Client.Extenders;assembly=GarteTo.ReportingServices.Viewer.Client'>"
                        + xamlDecoratedContent + "</Grid>") as Panel;

                    viewManager.DocumentManager.FontsManager.SetFontSource(pageContent);
                }

                return pageContent;
            }
        }

        public bool IsLoaded
        {
            get { return !string.IsNullOrEmpty(XamlContent); }
        }

        public bool IsLoading { get; internal set; }

        #region events

        public event EventHandler Loaded;
        public event EventHandler SizeChanged;

        internal event EventHandler ExtendedSizeChanged;

        /// <summary>
        /// The size only ever grows. A panel larger than the recorded size sets that dimension to
        /// the panel size plus 10, so a panel 610 wide against a width of 600 makes the width 620.
        /// SizeChanged is raised only when the size grows, while ExtendedSizeChanged is raised on
        /// every panel size change.
        /// </summary>
        private void PageContent_SizeChanged( object sender, SizeChangedEventArgs e )
        {
            bool changed = false;
            var panel = sender as Panel;
            var panelWidth = panel.ActualWidth;
            if (panelWidth > Width)
            {
                this.Width = panelWidth + 10;
                changed = true;
            }

            var panelHeight = panel.ActualHeight;
            if (panelHeight > Height)
            {
                this.Height = panelHeight + 10;
                changed = true;
            }

            if (changed)
            {
                if (SizeChanged != null)
                    SizeChanged(this, EventArgs.Empty);
            }
            if (ExtendedSizeChanged != null)
                ExtendedSizeChanged(this, EventArgs.Empty);
        }

        #endregion

        #region internal methods

        /// <summary>
        /// Returns the page to the not-loaded state and unhooks the cached panel. A later
        /// XamlContent assignment is then accepted and parses a fresh panel.
        /// </summary>
        internal void ClearContent()
        {
            lock(locker)
            {
                this.IsLoading = false;
                this.xamlContent = null;
                if (pageContent != null)
                    pageContent.SizeChanged -= PageContent_SizeChanged;
                pageContent = null;
            }
        }

        #endregion

        private object locker = new object();

    }
}
