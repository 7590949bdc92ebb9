/*
 * Event data pairing a rendered thumbnail's image stream with its page number. The stream is
 * passed on as received, so the receiving handler decides when to read and dispose it.
 */
using System;
using System.IO;

namespace GarteTo.Reporting.WPF.DocumentProcessing
{
    internal class ThumbnailRenderedEventArgs : EventArgs
    {
        private Stream _imageStream;
        private int _pageNumber;

        public ThumbnailRenderedEventArgs(Stream imageStream, int pageNumber)
        {
            _imageStream = imageStream;
            _pageNumber = pageNumber;
        }

        public Stream ImageStream
        {
            get { return _imageStream; }
        }

        public int PageNumber
        {
            get { return _pageNumber; }
        }
    }
}
