/*
 * An observable list of thumbnails in which the indexer and the lookups find an item by its _Index
 * field, not by its position.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media.Imaging;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class ThumbnailImageCollection: ObservableCollection<ThumbnailImage>
    {
        public ThumbnailImage GetImage(int index)
        {
            // First throws InvalidOperationException if no item has that _Index; if several do,
            // the first is returned.
            return this.First(u => u._Index == index);
        }

        /// <summary>
        /// The get checks the position against Count but then finds the item by _Index; the set
        /// writes by position. An index at or past Count gives null on get, and the set ignores it.
        /// </summary>
        public new ThumbnailImage this[int index]
        {
            get
            {
                if (index < this.Count)
                    return GetImage(index);
                return null;
            }
            set
            {
                if (index < this.Count)
                    base[index] = value;
            }
        }

        /// <summary>
        /// Replaces the bitmap of the thumbnail whose _Index matches, and throws if there is none.
        /// </summary>
        public void SetImage(int index, BitmapImage image)
        {
            ThumbnailImage result = this.First(u => u._Index == index);
            result._Source = image;
        }
    }
}
