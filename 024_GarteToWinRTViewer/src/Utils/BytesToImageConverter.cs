/*
 * Turns raw image bytes into a BitmapImage by writing them into an in-memory random-access stream
 * and then giving that stream to the bitmap as its source.
 */
using System;
using Windows.Storage.Streams;
using Windows.UI.Xaml.Media.Imaging;

namespace GarteTo.WinRT.Viewer.Utils
{
	public static class BytesToImageConverter
	{
		public async static System.Threading.Tasks.Task<BitmapImage> ConvertBytes(byte[] imageBytes)
		{
			var stream = new InMemoryRandomAccessStream();
			var dataWriter = new DataWriter(stream.GetOutputStreamAt(0));
			dataWriter.WriteBytes(imageBytes);
			// StoreAsync has to finish before SetSource, so that the stream already holds every
			// byte when the image reads it.
			await dataWriter.StoreAsync();
			var image = new BitmapImage();
			image.SetSource(stream);
			return image;
		}

	}
}
