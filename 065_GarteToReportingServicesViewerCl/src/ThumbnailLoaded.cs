/*
 * Thumbnail event arguments extended with a settable bitmap image.
 */
using System.Windows.Media.Imaging;

namespace GarteTo.ReportingServices.Viewer.Client
{
	internal class ThumbnailLoaded : GetThumbnailsEventArgs
	{
		/// <summary>
		/// Null until a caller assigns it.
		/// </summary>
		public BitmapImage ImageSource { get; set; }

	}
}
