/*
 * Pairs a page number with that page's thumbnail as raw image bytes.
 */
namespace GarteTo.WinRT.Viewer.Model
{
    public class ThumbnailInfo
    {
        #region Свойства
        public byte[] ThumbnailImage { get; set; }
        public int PageNumber { get; set; }
        #endregion
    }
}
