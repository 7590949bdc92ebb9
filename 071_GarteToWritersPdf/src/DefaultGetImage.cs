/*
 * Hands an already loaded image to the PDF writer through IGetImage: Image and GetImage both
 * return the same instance, and NeedDispose false tells callers not to dispose it.
 */
namespace GarteTo.Writers.Pdf
{
    internal class DefaultGetImage: IGetImage
    {
        private System.Drawing.Image image;
        public DefaultGetImage(System.Drawing.Image image) {
            this.image = image;
        }

        #region IGetImage Members

        public System.Drawing.Image Image {
            get { return this.image; }
        }

        public System.Drawing.Image GetImage()
        {
            return Image;
        }

        public bool NeedDispose
        {
            get { return false; }
        }

        #endregion
    }
}
