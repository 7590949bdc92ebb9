using System.Drawing;
using System.IO;
using GarteTo.ReportingServices.Viewer.ExtensionLink;

namespace GarteTo.ReportingServices.XamlRendering.Utilities
{
	/// <summary>
	/// Measures the images of the document's resources.
	/// </summary>
	public class ImageMesureTool
	{
		private readonly DocumentEx _document;

		public ImageMesureTool(DocumentEx document)
		{
			_document = document;
		}

		/// <summary>
		/// The image's size in pixels at 96 dpi; empty when the resource holds no image.
		/// </summary>
		public SizeF Mesure(string resourceId)
		{
			ResourceEx resource = _document.IsResourceExist(resourceId) ? _document.Resources[resourceId] : null;
			if (resource == null || resource.ResourceData == null)
			{
				return SizeF.Empty;
			}
			using (Image image = Image.FromStream(new MemoryStream(resource.ResourceData)))
			{
				return new SizeF(image.Width * 96f / image.HorizontalResolution, image.Height * 96f / image.VerticalResolution);
			}
		}
	}
}
