/*
 * Read-only event data for a finished page render: the page number, the page's XAML text and the
 * images that its bindings refer to.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace GarteTo.Reporting.WPF.DocumentProcessing
{
    internal class PageRenderedEventArgs : EventArgs
    {
        private int _pageNumber;
        private string _xamlContext;
        /// <summary>
        /// Keys match RenderPageQueue's export context: control indices within the page for control
        /// images, and negative numbers for additional resources.
        /// </summary>
        private Dictionary<int, ImageSource> _images;

        public int PageNumber
        {
            get { return _pageNumber; }
        }

        public string XamlContext
        {
            get { return _xamlContext; }
        }

        public Dictionary<int, ImageSource> Images
        {
            get { return _images; }
        }

        public PageRenderedEventArgs(int pageNumber, string xamlContext, 
            Dictionary<int, ImageSource> images)
        {
            _pageNumber = pageNumber;
            _xamlContext = xamlContext;
            _images = images;
        }
    }
}
