/*
 * Exports a Shape by asking one XamlMediaShapes instance, created per adapter, for the matching
 * shape adapter and returning what it writes.
 */
using System.Xml;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Xaml.Export
{
	public class ShapeXamlAdapter : XamlAdapter
	{
		private XamlMediaShapes shapes;

		public ShapeXamlAdapter()
		{
			shapes = new XamlMediaShapes();
		}

		protected override XmlElement ExportControl(XmlElement pageTag, ReportControl reportControl, IXamlContext context)
		{
			var shape = (Shape)reportControl;
			return shapes.GetShapeAdapter(shape).WriteShape(pageTag, shape, context);
		}
	}
}
