/*
 * Holds one report page: its size, its owning document, the XAML received for it and, once parsed,
 * the Canvas built from that XAML. Setting XamlContent raises Loaded, and the first read of
 * PageContent parses the XAML into a Canvas, drops the string, gathers marked Rectangles by marker
 * name and reapplies the last highlight. Highlight and ResetHighlight recolour those gathered
 * rectangles, and ClearContent returns the page to the unloaded state so XAML can be set again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using GarteTo.Reporting.WPF.Extenders;
using GarteTo.Reporting.WPF.Managing;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Shapes;

namespace GarteTo.Reporting.WPF.Model
{
    /// <summary>
    /// Section Page
    /// </summary>
    public sealed class Page
    {
        /// <summary>
        /// Guards _images and the content reset in ClearContent.
        /// </summary>
        readonly Object locker = new object();
        ViewManager viewManager;
        string xamlContent = String.Empty;
        Canvas pageContent;
        bool _isLoading;
        private EventHandler _Loaded;
        Dictionary<Int32, ImageSource> _images;
        /// <summary>
        /// Maps a marker name to the rectangles carrying it; filled only when the XAML is parsed,
        /// so it stays empty until PageContent is first read.
        /// </summary>
        Dictionary<string, List<Shape>> _elementMarkers = new Dictionary<string, List<Shape>>();
        /// <summary>
        /// Last colorizer and opacity given to Highlight, kept so a page parsed later gets the same
        /// colours.
        /// </summary>
        Func<string, Brush> _currentHighlightColorizer;
        double _currentHighlightOpacity;

        /// <param name="document">document</param>
        /// <param name="pageNumber">pageNumber </param>
        /// <param name="width">width</param>
        /// <param name="height">height</param>
        /// <param name="viewManager">viewManager</param>
        internal Page(Document document, int pageNumber, double width, double height, ViewManager viewManager)
        {
            this.PageNumber = pageNumber;
            this.Document = document;
            this.Width = width;
            this.Height = height;
            this.viewManager = viewManager;
        }

        /// <summary>
        /// Number of page
        /// </summary>
        public int PageNumber { get; private set; }

        /// <summary>
        /// Document that owned this page
        /// </summary>
        public Document Document { get; private set; }

        public double Width { get; private set; }

        public double Height { get; private set; }

        public Size Size
        {
            get { return new Size(Width, Height); }
        }

        /// <summary>
        /// Xaml content of the page
        /// </summary>
        public string XamlContent
        {
            get
            {
                return this.xamlContent;
            }
            internal set
            {
                // XAML can be set only while none is pending; null and empty both count as none,
                // so it can be set again after ClearContent or after PageContent has parsed and
                // dropped it.
                if (!String.IsNullOrEmpty(xamlContent))
                {
                    throw new InvalidOperationException();
                }
                this.xamlContent = value;
                // The handler is read into a local so an unsubscribe on another thread cannot
                // leave null between the check and the call.
                EventHandler loaded = this._Loaded;
                if (loaded != null)
                {
                    loaded(this, EventArgs.Empty);
                }
            }
        }

        // internal access
        internal Canvas PageContent
        {
            get
            {
                // Reading content before any XAML has arrived is an error.
                if (!this.IsLoaded)
                {
                    throw new InvalidOperationException();
                }
                // Parsed only once: the string is emptied afterwards and IsLoaded stays true
                // through pageContent. The XAML root is expected to be a Canvas. Markers are
                // rebuilt before the stored highlight is reapplied so that the new shapes get
                // coloured.
                if (this.pageContent == null)
                {
                    this.pageContent = XamlReader.Parse(this.XamlContent) as Canvas;
                    this.xamlContent = String.Empty;
                    this._elementMarkers = new Dictionary<string, List<Shape>>();
                    CollectElements(pageContent);
                    ApplyDefaultHighlight();
                }
                return this.pageContent;
            }
        }

        void CollectElements(Panel pageContent)
        {
            // Recurses into nested Panels; only Rectangles with a non-empty marker are recorded,
            // and children of non-Panel elements are not visited.
            foreach (UIElement child in pageContent.Children)
            {
                Rectangle rect = child as Rectangle;
                if (rect != null)
                {
                    string mark = ReportMetaData.GetMarker(rect);
                    if (!String.IsNullOrEmpty(mark))
                    {
                        AddNewMarkedItem(mark, rect);
                    }
                }
                Panel panel = child as Panel;
                if (panel != null)
                {
                    CollectElements(panel);
                }
            }
        }

        private void AddNewMarkedItem(string mark, Rectangle rectangle)
        {
            List<Shape> list;
            // Rectangles sharing a marker collect in one list in the order they are visited.
            if (_elementMarkers.TryGetValue(mark, out list))
            {
                list.Add(rectangle);
                return;
            }
            _elementMarkers.Add(mark, new List<Shape> { rectangle });
        }

        internal bool IgnorePageBufferFit { get; set; }

        // public access
        public bool IsLoaded
        {
            // True while unparsed XAML is waiting or once it has been parsed; false again after
            // ClearContent.
            get { return !String.IsNullOrEmpty(this.XamlContent) || this.pageContent != null; }
        }

        public bool IsLoading
        {
            get
            {
                return this._isLoading;
            }
            internal set
            {
                this._isLoading = value;
            }
        }

        public event EventHandler Loaded
        {
            add
            {
                EventHandler handler = this._Loaded;
                EventHandler current;
                // Subscribes without a lock: combine with the current list and swap only if no
                // other thread changed the field meanwhile, otherwise retry with the newer value.
                do
                {
                    current = handler;
                    EventHandler next = (EventHandler)Delegate.Combine(current, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this._Loaded, next, current);
                } while (handler != current);
            }
            remove
            {
                EventHandler handler = this._Loaded;
                EventHandler current;
                do
                {
                    current = handler;
                    EventHandler next = (EventHandler)Delegate.Remove(current, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this._Loaded, next, current);
                } while (handler != current);
            }
        }

        public Dictionary<Int32, ImageSource> Images
        {
            get
            {
                lock (locker)
                    return _images;
            }
            internal set
            {
                _images = value;
            }
        }
        internal void ClearContent()
        {
            lock(locker)
            {
                // Clears the dictionary in place, so a caller still holding it from Images sees it
                // empty; nulling the XAML and the canvas makes IsLoaded false.
                var images = _images;
                if (images != null)
                    images.Clear();
                _isLoading = false;
                xamlContent = null;
                pageContent = null;
            }
        }

        public void Highlight(Func<string, Brush> colorizer, double opacity)
        {
            // Stored first so a later parse reapplies it; before the page is parsed there are no
            // markers, so only the stored values change.
            _currentHighlightOpacity = opacity;
            _currentHighlightColorizer = colorizer;
            ApplyHighlight(colorizer, opacity);
        }
        public void ResetHighlight()
        {
            // Clears fills only; the stored colorizer stays, so a later parse reapplies it.
            foreach (var pair in _elementMarkers)
                foreach (var elm in pair.Value)
                    elm.Fill = Brushes.Transparent;
        }

        private void ApplyDefaultHighlight()
        {
            if (_currentHighlightColorizer != null)
                ApplyHighlight(_currentHighlightColorizer, _currentHighlightOpacity);
        }
        private void ApplyHighlight(Func<string, Brush> colorizer, double opacity)
        {
            foreach (var pair in _elementMarkers)
            {
                // The colorizer runs once per marker; a null brush makes that marker's rectangles
                // transparent and leaves their opacity as it was.
                var color = colorizer(pair.Key);
                if (color == null)
                    foreach (var elm in pair.Value)
                        elm.Fill = Brushes.Transparent;
                else
                    foreach (var elm in pair.Value)
                    {
                        elm.Opacity = opacity;
                        elm.Fill = color ?? Brushes.Transparent;
                    }
            }
        }
    }
}
