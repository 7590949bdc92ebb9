using Microsoft.ReportingServices.OnDemandReportRendering;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using GarteTo.ReportingServices.XamlRendering.Styles;

namespace GarteTo.ReportingServices.XamlRendering.XamlAdapters
{
	/// <summary>
	/// Writes an image item; its data becomes a resource under its stream name.
	/// </summary>
	public class ImageAdapter : ImageAbstractAdapter
	{
		/// <summary>
		/// Sizing, the resource and the borders all read _image, so it has to be set by
		/// InitializeItems before any of them runs.
		/// </summary>
		private Image _image;

		protected override Sizings Sizing
		{
			get { return _image.Sizing; }
		}

		protected override void InitializeItems(int xDpi, int yDpi)
		{
			_image = (Image)ReportItem;
		}

		protected override void WriteImageMapInformation(XamlWriter writer)
		{
		}

		protected override ResourceEx GetResourceObject()
		{
			ImageInstance instance = _image.Instance;
			// Without a stream name the resource name is built from the unique name: a unique name
			// of 12 gives "I_12_1".
			return new ResourceEx(instance.StreamName ?? string.Format("{0}_{1}_{2}", "I", instance.UniqueName, "1"), instance.MIMEType, instance.ImageData);
		}

		protected override void WriteToolTip(XamlWriter writer)
		{
			WriteItemToolTip(writer);
		}

		protected override void WriteBorders(XamlWriter writer)
		{
			new BorderDefinition(_image).WriteBorders(writer);
		}
	}
}
