// Stand-in for the image-producing instances (charts, gauges, maps) of the Reporting Services report
// object model (Microsoft.ReportingServices.OnDemandReportRendering). The server's chart, gauge and map
// engines are not rebuilt: an image is a blank picture of the item's size at the resolution asked for,
// and its image map is what the server's processing put in ImageMaps.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Microsoft.ReportingServices.OnDemandReportRendering
{
	public abstract class DynamicImageInstance : ReportItemInstance
	{
		public enum ImageType
		{
			PNG
		}

		private int _xDpi = 96;
		private int _yDpi = 96;

		protected DynamicImageInstance()
		{
			ImageMaps = new ActionInfoWithDynamicImageMapCollection();
		}

		internal ReportItem Definition { get; set; }

		/// <summary>
		/// The areas of the image that have actions or tool tips.
		/// </summary>
		public ActionInfoWithDynamicImageMapCollection ImageMaps { get; private set; }

		public void SetDpi(int xDpi, int yDpi)
		{
			_xDpi = xDpi;
			_yDpi = yDpi;
		}

		public Stream GetImage(ImageType type)
		{
			int width = (int)Math.Round(Definition.Width.ToMillimeters() / 25.4 * _xDpi);
			int height = (int)Math.Round(Definition.Height.ToMillimeters() / 25.4 * _yDpi);
			MemoryStream result = new MemoryStream();
			using (Bitmap image = new Bitmap(width < 1 ? 1 : width, height < 1 ? 1 : height))
			{
				using (Graphics graphics = Graphics.FromImage(image))
				{
					graphics.Clear(Color.White);
				}
				image.SetResolution(_xDpi, _yDpi);
				image.Save(result, ImageFormat.Png);
			}
			result.Position = 0;
			return result;
		}

		public Stream GetImage(ImageType type, out ActionInfoWithDynamicImageMapCollection actionImageMaps)
		{
			actionImageMaps = ImageMaps;
			return GetImage(type);
		}
	}
}
