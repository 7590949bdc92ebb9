using Microsoft.ReportingServices.OnDemandReportRendering;
using GarteTo.ReportingServices.XamlRendering.Infrastructure.Analyzers;
using GarteTo.ReportingServices.XamlRendering.ModelWriting;
using GarteTo.ReportingServices.XamlRendering.Styles;
using GarteTo.ReportingServices.XamlRendering.Utilities;

namespace GarteTo.ReportingServices.XamlRendering.XamlAdapters
{
	/// <summary>
	/// Writes a rectangle with its items, which stay together on one page.
	/// </summary>
	public class RectangleAdapter : ReportItemAdapter
	{
		public override PageBreakLocation GetPageBreak()
		{
			return PageBreakAnalyzer.Analyze(((Rectangle)ReportItem).PageBreak);
		}

		public override void Write(XamlWriter writer, ModelWriter modelWriter, Context context)
		{
			Rectangle rectangle = (Rectangle)ReportItem;
			// x and y are the rectangle's position in its container; the background image and the
			// child items are placed from them.
			double x = context.PositionInContainer.X + GetLeft(context);
			double y = context.PositionInContainer.Y + GetTop(context);
			writer.WriteStartElement("Border");
			WritePosition(writer, context);
			writer.WriteAttributeString("Height", writer.ConvertToString(XamlWriter.ToPixels(Height)));
			StyleHelper.WriteBackground(writer, rectangle.Style);
			new BorderDefinition(rectangle).WriteBorders(writer);
			WriteItemToolTip(writer);
			writer.WriteStartElement("Grid");
			WriteTargets(writer, context);
			if (rectangle.Style.BackgroundImage != null)
			{
				XamlHelper.WriteBackgroundImage(writer, modelWriter, rectangle.Style.BackgroundImage.Instance, x, y, XamlWriter.ToPixels(Width), XamlWriter.ToPixels(Height));
			}
			writer.WriteStartElement("Canvas");
			// The children keep the page index but start with a zero page offset, and are placed
			// relative to the rectangle's position.
			new ReportItemCollectionAdapter(rectangle, rectangle.ReportItemCollection).Write(writer, modelWriter,
				new Context(context, new PageInfo(context.PageInfo.PageIndex, ReportSize.FromMillimeters(0), false), new CellInfo(x, y)));
			// Closes Canvas, Grid and Border, in the reverse of the order they were opened.
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
	}
}
