/*
 * An observable list of thumbnails that is searched by each item's _Index value rather than by
 * position. GetImage and SetImage both use First, so an absent _Index throws
 * InvalidOperationException.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Windows.UI.Xaml.Media.Imaging;

namespace GarteTo.WinRT.Viewer.Model
{
    internal class ThumbnailImageCollection : ObservableCollection<ThumbnailImage>
    {
        #region Свойства
        public new ThumbnailImage this[int index]
        {
            get
            {
                // The getter matches by _Index while the setter writes by position. An index at or
                // beyond Count gives null instead of throwing.
                if (index < base.Count)
                    return (ThumbnailImage)GetImage(index);
                return null;
            }
            set
            {
                if (index < base.Count)
                    base[index] = value;
            }
        }
        #endregion

        #region Методы
        public ThumbnailImage GetImage(int index)
        {
            return this.First(u => u._Index == index);
        }
        public void SetImage(int index, BitmapImage image)
        {
            ThumbnailImage i = this.First(u => u._Index == index);
            i._Source = image;
        }
        #endregion
    }
}
