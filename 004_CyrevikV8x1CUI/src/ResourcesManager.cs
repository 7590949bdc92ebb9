using System.Drawing;
using System.IO;

namespace Cyrevik.V8x1C.UI
{
    /// <summary>
    /// Images embedded in this assembly under Resources/.
    /// </summary>
    public static class ResourcesManager
    {
        /// <summary>
        /// Returns the embedded image with the given file name.
        /// </summary>
        public static Image GetImage(string fileName)
        {
            using (Stream stream = typeof(ResourcesManager).Assembly.GetManifestResourceStream(
                typeof(ResourcesManager).Namespace + ".Resources." + fileName))
            {
                // A copy, so that the image does not need the stream once it is closed.
                using (Image image = Image.FromStream(stream))
                    return new Bitmap(image);
            }
        }
    }
}
