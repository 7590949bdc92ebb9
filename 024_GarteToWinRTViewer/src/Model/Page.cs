using System;
using System.Collections.Generic;
using GarteTo.WinRT.Viewer.Controls;
using GarteTo.WinRT.Viewer.Extenders;
using Windows.Foundation;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Markup;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Shapes;

namespace GarteTo.WinRT.Viewer.Model
{
    ///<summary>
    /// Represents the report page  
    ///</summary>
    public sealed class Page
    {
        /// <summary>
        /// Header for root grid
        /// </summary>
        internal const string HeaderGrid = "<Grid xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'  xmlns:local='using:GarteTo.WinRT.Viewer.Extenders'>";

        /// <summary>
        /// Close grid
        /// </summary>
        internal const string CloseGrid = "</Grid>";

        #region Fields

        /// <summary>
        /// Content for viewer
        /// </summary>

        private OrphanGrid pageContent;

        /// <summary>
        /// XAML content
        /// </summary>
        private string xamlContent = string.Empty;

        //synchronization resource
        private object locker = new object();

        #endregion

        #region Constructors

        ///<summary>
        /// Initializes a new instance of the Page class.
        ///</summary>
        ///<param name="document">Document of report.</param>
        ///<param name="pageNumber">Page number.</param>
        ///<param name="width">Page width.</param>
        ///<param name="height">Page height.</param>
        public Page(Document document, int pageNumber, double width, double height)
        {
            PageNumber = pageNumber;
            Document = document;
            Width = width;
            Height = height;
        }

        ///<summary>
        /// Initializes a new instance of the Page class.
        ///</summary>
        public Page()
        {
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when Xaml document loading is done
        /// </summary>
        public event EventHandler Loaded;

        /// <summary>
        /// Raised when the Width or the Height property has changed its value.
        /// It referred to local page changing in viewer: each page change its size as Xaml document loads
        /// </summary>
        public event EventHandler SizeChanged;

        /// <summary>
        /// Raised when the Width or the Height property has changed its value.
        /// It referred to global changing: e.g. thumbnails changes its size as Xaml document loads
        /// </summary>
        internal event EventHandler ExtendedSizeChanged;

        #endregion

        #region Properties

        ///<summary>
        /// The page number.
        ///</summary>
        public int PageNumber { get; private set; }

        ///<summary>
        /// The page document.
        ///</summary>
        public Document Document { get; private set; }

        ///<summary>
        /// Width of page in pixels
        ///</summary>
        public double Width { get; private set; }

        ///<summary>
        /// Height of page in pixels
        ///</summary>
        public double Height { get; private set; }

        ///<summary>
        /// Size of page
        ///</summary>
        public Size Size
        {
            get { return new Size(Width, Height); }
        }

        /// <summary>
        /// Content of page in XAML format
        /// </summary>
        public string XamlContent
        {
            get { return xamlContent; }
            internal set { xamlContent = value; }
        }

        /// <summary>
        /// Page content
        /// </summary>
        public OrphanGrid PageContent
        {
            get
            {
                // IsLoaded is true only when XamlContent is neither null nor empty, so reading
                // PageContent before loading, or after ClearContent, throws.
                if (!IsLoaded)
                    throw new InvalidOperationException();
                // The grid is built on the first read and cached, so later reads return the same
                // OrphanGrid instance instead of parsing the markup again.
                if (pageContent == null)
                {
                    OrphanGrid content = new OrphanGrid();
                    // XamlContent is a fragment without a root. Wrapping it in HeaderGrid and
                    // CloseGrid gives it a single root Grid with the XAML namespaces and the local
                    // prefix for the Extenders namespace, which XamlReader.Load needs to resolve
                    // the elements.
                    Panel page_xaml = XamlReader.Load(string.Format("{0}{1}{2}", HeaderGrid, XamlContent, CloseGrid)) as Panel;
                    content.Children.Add(page_xaml);
                    pageContent = content;
                    pageContent.Background = new SolidColorBrush(Colors.White);
                    pageContent.SizeChanged += PageContent_SizeChanged;
                }
                return pageContent;
            }
        }

        /// <summary>
        /// Returns true if page already loaded.
        /// </summary>
        public bool IsLoaded
        {
            // Both the empty initial value and the null set by ClearContent count as not loaded.
            get { return !string.IsNullOrEmpty(XamlContent); }
        }

        /// <summary>
        /// Returns true if page now loading.
        /// </summary>
        public bool IsLoading { get; internal set; }

        /// <summary>
        /// Dictionary of images inside XAML document
        /// Dictionary key - relative URL of image in XAML document
        /// Dictionary value - binary representation of image in JPEG format
        /// </summary>
        public Dictionary<string, byte[]> AdditionalResources { get; set; }

        #endregion

        #region Methods

        private void PageContent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            bool global_size = false;

            // The page size only grows, never shrinks, and each grown side gets 2 extra pixels.
            // For example, ActualWidth 600 with Width 595 gives Width 602, while ActualWidth 590
            // leaves 595.
            var max_width = ((Panel)sender).ActualWidth;

            if (max_width > Width)
            {
                Width = max_width + 2;
                global_size = true;
            }

            var max_height = ((Panel)sender).ActualHeight;

            if (max_height > Height)
            {
                Height = max_height + 2;
                global_size = true;
            }

            // SizeChanged fires only when a side actually grew, but ExtendedSizeChanged fires on
            // every layout size change of the panel.
            if (global_size && SizeChanged != null)
                SizeChanged(this, EventArgs.Empty);

            if (ExtendedSizeChanged != null)
                ExtendedSizeChanged(this, EventArgs.Empty);
        }

        internal void ClearContent()
        {
            // The fields are reset under the same lock. Afterwards IsLoaded is false and
            // PageContent throws until new content is loaded.
            lock (locker)
            {
                IsLoading = false;
                xamlContent = null;
                pageContent = null;
            }
        }
        #endregion
    }
}
