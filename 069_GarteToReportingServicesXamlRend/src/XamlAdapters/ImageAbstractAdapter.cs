using System;
using Microsoft.ReportingServices.OnDemandReportRendering;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using GarteTo.ReportingServices.XamlRendering.ModelWriting;
using GarteTo.ReportingServices.XamlRendering.Utilities;
using XamlExportType = GarteTo.ReportingServices.XamlRendering.Utilities.XamlExportType;

namespace GarteTo.ReportingServices.XamlRendering.XamlAdapters
{
	/// <summary>
	/// Writes an item shown as a picture (an image, chart, gauge or map): the picture becomes a resource of
	/// the document, which the XAML references, with the item's image map laid over it.
	/// </summary>
	public abstract class ImageAbstractAdapter : ReportItemAdapter
	{
		protected abstract void InitializeItems(int xDpi, int yDpi);

		protected abstract void WriteImageMapInformation(XamlWriter writer);

		protected abstract ResourceEx GetResourceObject();

		protected abstract void WriteToolTip(XamlWriter writer);

		protected abstract void WriteBorders(XamlWriter writer);

		/// <summary>
		/// How the picture fills the item.
		/// </summary>
		protected virtual Sizings Sizing
		{
			get { return Sizings.Fit; }
		}

		public override void Write(XamlWriter writer, ModelWriter modelWriter, Context context)
		{
			// Must run before GetResourceObject, which relies on what it sets up.
			InitializeItems(writer.DeviceInfo.XDpi, writer.DeviceInfo.YDpi);
			ResourceEx resource = GetResourceObject();
			// The resource is added to the document that the XAML below references by ResourceID.
			writer.Document.AddResource(resource);

			writer.WriteStartElement("Grid");
			WritePosition(writer, context);
			writer.WriteAttributeString("Height", writer.ConvertToString(XamlWriter.ToPixels(Height)));
			WriteToolTip(writer);
			// Nesting: outer Grid with position, height and tooltip; inner Grid with targets;
			// Border; Image. The image map is written inside the outer Grid after the other three
			// close, so it lies over the picture.
			writer.WriteStartElement("Grid");
			WriteTargets(writer, context);
			writer.WriteStartElement("Border");
			WriteBorders(writer);
			writer.WriteStartElement("Image");
			// Fit stretches to fill, FitProportional keeps proportions, any other sizing draws at
			// the picture's own size.
			writer.WriteAttributeString("Stretch", Sizing == Sizings.Fit ? "Fill" : Sizing == Sizings.FitProportional ? "Uniform" : "None");
			if (writer.DeviceInfo.XamlExportType == XamlExportType.Xaml)
			{
				// A new GUID on every write makes each source URL differ, so an earlier image is
				// not reused by URL. Other export types find the picture through the two attached
				// properties below.
				writer.WriteAttributeString("Source", writer.DeviceInfo.GetImageSource(resource.ResourceID) + "&guid=" + Guid.NewGuid());
			}
			writer.WriteAttributeString("local:ReportImageInfo.DocumentID", writer.DeviceInfo.ExecutionID);
			writer.WriteAttributeString("local:ReportImageInfo.ResourceID", resource.ResourceID);
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndElement();
			WriteImageMapInformation(writer);
			writer.WriteEndElement();

			// The model gets the item's position within its container, in pixels, with the same
			// resource and sizing.
			modelWriter.AddImage(context.PositionInContainer.X + GetLeft(context), context.PositionInContainer.Y + GetTop(context),
				XamlWriter.ToPixels(Width), XamlWriter.ToPixels(Height), resource.ResourceID, Sizing);
		}
	}
}
