/*
 * Exports a report control as an Image on the page canvas, using the URL the context gives for
 * that control as its Source, with position and size in pixels. A control whose pixel width or
 * height does not exceed Accuracy produces no element and returns null.
 */
using System.Xml;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Xaml.Export
{
	public class ReportControlXamlAdapter : BoxXamlAdapter
	{
		protected override XmlElement ExportControl(XmlElement pageTag, ReportControl reportControl, IXamlContext context)
		{
			double width = Unit.Convert(reportControl.Size.Width, Unit.InternalUnit, Unit.Pixel);
			double height = Unit.Convert(reportControl.Size.Height, Unit.InternalUnit, Unit.Pixel);

			if (width > Accuracy && height > Accuracy)
			{
				XmlElement controlTag = XamlBuilder.CreateChildElement(pageTag, "Image");
				controlTag.SetAttribute("Source", context.GetUrl(reportControl));
				controlTag.SetAttribute("Canvas.Top", XamlBuilder.ConvertInternalUnitToPixel(reportControl.Location.Y));
				controlTag.SetAttribute("Canvas.Left", XamlBuilder.ConvertInternalUnitToPixel(reportControl.Location.X));
				controlTag.SetAttribute("Width", XamlBuilder.ToFormattedString(width));
				controlTag.SetAttribute("Height", XamlBuilder.ToFormattedString(height));
				return controlTag;
			}
			return null;
		}
	}
}
