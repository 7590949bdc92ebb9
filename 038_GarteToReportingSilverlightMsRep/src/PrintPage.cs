using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Printing;
using System.Windows.Resources;
using System.Windows.Markup;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public sealed class PrintPage
    {
        private readonly ViewManager viewManager;
        private Panel pageContent;
        private string xamlContent = string.Empty;
        
        internal PrintPage(Document document, int pageNumber, double width, double height, ViewManager viewManager)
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

        /// <summary>
        /// The content can be set only once; a second non-empty value throws. Loaded is raised
        /// before the size handler is attached. An empty value leaves the page unloaded.
        /// </summary>
        public string XamlContent
        {
            get { return xamlContent; }

            internal set
            {
                if (!string.IsNullOrEmpty(xamlContent))
                    throw new InvalidOperationException();
                xamlContent = value;
                if (string.IsNullOrEmpty(value))
                    return;
                if (Loaded != null)
                    Loaded(this, EventArgs.Empty);

                // Reading PageContent here parses the XAML right away, since IsLoaded is now true
                // for non-empty content.
                if (PageContent != null)
                    PageContent.SizeChanged += PageContent_SizeChanged;
            }
        }

        public void OnLoaded()
        {
            // Does nothing when no handler is attached.
            if (Loaded != null)
                Loaded(this, EventArgs.Empty);
        }

        internal Panel PageContent
        {
            get
            {
                if (!IsLoaded)
                    throw new InvalidOperationException();

                // The XAML is parsed once and cached, and its fonts are resolved through the font
                // manager.
                if (pageContent == null)
                {
                    pageContent = XamlReader.Load(XamlContent) as Panel;
                    viewManager.DocumentManager.FontsManager.SetFontSource(pageContent);
                }
                return pageContent;
            }
        }

        public bool IsLoaded
        {
            get { return !string.IsNullOrEmpty(XamlContent); }
        }

        public bool IsLoading
        {
            get;
            internal set;
        }

        public event EventHandler Loaded;
        public event EventHandler SizeChanged;

        /// <summary>
        /// True when no Loaded handler is attached yet; PrintClass
        /// uses it to avoid subscribing twice.
        /// </summary>
        public bool IsLoadedEventUnset
        {
            get { return Loaded == null; }
        }

        /// <summary>
        /// The page size only grows, never shrinks. For example, a panel 600 wide on an 590-wide
        /// page makes the width 610.
        /// </summary>
        private void PageContent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            bool newSizeDifferent = false;

            double newWidth = ((Panel)sender).ActualWidth;
            if (newWidth > Width)
            {
                Width = newWidth + 10;   // адские костыли для борьбы с правой рамкой документа. При расширении документа на ширину рамки, он не расширяется
                newSizeDifferent = true;
            }

            double newHeight = ((Panel)sender).ActualHeight;
            if (newHeight > Height)
            {
                Height = newHeight + 10;
                newSizeDifferent = true;
            }

            if (newSizeDifferent && SizeChanged != null)
                SizeChanged(this, EventArgs.Empty);
        }
    }
}
