using Microsoft.ReportingServices.OnDemandReportRendering;
using GarteTo.ReportingServices.XamlRendering.ModelWriting;

namespace GarteTo.ReportingServices.XamlRendering.XamlAdapters
{
	/// <summary>
	/// Writes a line in its border's colour and width.
	/// </summary>
	public class LineAdapter : ReportItemAdapter
	{
		public override void Write(XamlWriter writer, ModelWriter modelWriter, Context context)
		{
			Border border = ReportItem.Style.Border;
			double x = GetLeft(context);
			double y = GetTop(context);
			// The line runs from the item's top-left corner across its width and height, so a zero
			// height gives a horizontal line.
			writer.WriteStartElement("Line");
			writer.WriteAttributeString("X1", writer.ConvertToString(x));
			writer.WriteAttributeString("Y1", writer.ConvertToString(y));
			writer.WriteAttributeString("X2", writer.ConvertToString(x + XamlWriter.ToPixels(Width)));
			writer.WriteAttributeString("Y2", writer.ConvertToString(y + XamlWriter.ToPixels(Height)));
			writer.WriteAttributeString("Stroke", border.Color.ToString());
			// The stroke takes the border's width, converted to pixels like the coordinates.
			writer.WriteAttributeString("StrokeThickness", writer.ConvertToString(XamlWriter.ToPixels(border.Width)));
			writer.WriteEndElement();
		}
	}
}
