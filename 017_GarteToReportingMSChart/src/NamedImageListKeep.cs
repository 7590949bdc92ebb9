using System;
using System.Collections.Generic;
using Charting = System.Windows.Forms.DataVisualization.Charting;

namespace GarteTo.Reporting.MSChart
{
    /// <summary>
    /// Lends a chart's named images to another chart for a while. PickUpData takes them out of
    /// their collection, ShareData puts them into the borrowing chart's collection, and ReturnData
    /// takes them back from there into the given collection. Disposing returns images that were
    /// not handed back to the collection they came from.
    /// </summary>
    internal class NamedImageListKeep : IDisposable
    {
        private List<Charting.NamedImage> _images = new List<Charting.NamedImage>();
        private Charting.NamedImagesCollection _owner;
        private Charting.NamedImagesCollection _borrower;

        public void PickUpData(Charting.NamedImagesCollection images)
        {
            _owner = images;
            _images.AddRange(images);
            images.Clear();
        }

        public void ShareData(Charting.NamedImagesCollection images)
        {
            _borrower = images;
            foreach (Charting.NamedImage image in _images)
                images.Add(image);
        }

        public void ReturnData(Charting.NamedImagesCollection images)
        {
            if (_borrower != null)
            {
                foreach (Charting.NamedImage image in _images)
                    _borrower.Remove(image);
                _borrower = null;
            }
            foreach (Charting.NamedImage image in _images)
                images.Add(image);
            _images.Clear();
        }

        public void Dispose()
        {
            if (_images.Count > 0 && _owner != null)
                ReturnData(_owner);
        }
    }
}
