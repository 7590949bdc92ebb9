/*
 * Renders a map report item as a PNG resource and overlays a Grid of transparent shapes that carry
 * the map's actions and tooltips. InitializeItems caches the Map, its instance and the DPI, and
 * every other override reads those fields, so it has to run first. WriteImageMapInformation
 * requests the image only for its action areas, then scales each area's percentage coordinates
 * into a Path or Ellipse. GetResourceObject renders the image again to get its bytes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.ReportingServices.OnDemandReportRendering;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using GarteTo.ReportingServices.XamlRendering.Styles;
using Action = Microsoft.ReportingServices.OnDemandReportRendering.Action;

namespace GarteTo.ReportingServices.XamlRendering.XamlAdapters
{
    public class MapAdapter : ImageAbstractAdapter
    {
        const string verticalAlignmentConst = "Top";
        const string horisontalAlignmentConst = "Left";
        /// <summary>
        /// Area coordinates are percentages of the map's size: with a width of 200 pixels, an x
        /// coordinate of 25 becomes 200 * 25 / 100 = 50.
        /// </summary>
        const int percentAmount = 100;

        #region Private properties

        private Map _map;
        private MapInstance _mapInstance;
        #endregion

        protected override void InitializeItems(int xDpi, int yDpi)
        {
            // The cast uses as, so ReportItem must be a Map; otherwise _map is null and the next
            // line throws.
            _map = ReportItem as Map;
            _mapInstance = _map.Instance;
            _mapInstance.SetDpi(xDpi, yDpi);
        }
        protected override void WriteImageMapInformation(XamlWriter writer)
        {
            ActionInfoWithDynamicImageMapCollection maps = null;
            // Only the out parameter is wanted here: the image stream is disposed unread, and maps
            // receives the action areas.
            using (Stream stream = _mapInstance.GetImage(DynamicImageInstance.ImageType.PNG, out maps))
            {
            }
            // With no areas, nothing is written, not even the Grid.
            if (maps != null)
            {
                double w = XamlWriter.ToPixels(_map.Width);
                double h = XamlWriter.ToPixels(_map.Height);
                writer.WriteStartElement("Grid");
                writer.WriteAttributeString("Width", writer.ConvertToString(w));
                writer.WriteAttributeString("Height", writer.ConvertToString(h));
                writer.WriteAttributeString("VerticalAlignment", verticalAlignmentConst);
                writer.WriteAttributeString("HorizontalAlignment", horisontalAlignmentConst);
                // Maps are written from last to first; in a Grid later children are drawn on top,
                // so the first map's shapes end up uppermost.
                for (int i = maps.Count - 1; i >= 0; --i)
                {
                    ActionInfoWithDynamicImageMap map = maps[i];
                    Action action = null;
                    // Only the first action is used; a map without actions still gets shapes, just
                    // with no action attached.
                    if (map.Actions.Count > 0)
                    {
                        action = map.Actions[0];
                    }
                    //If map contains ImageMapArea.ImageMapAreaShape.Polygon or Circle shape then background rectangle
                    //should not be rendered
                    bool actionOnRectangle = true;
                    foreach (var areaInstance in map.ImageMapAreaInstances)
                    {
                        if (areaInstance.Shape == ImageMapArea.ImageMapAreaShape.Circle || areaInstance.Shape == ImageMapArea.ImageMapAreaShape.Polygon)
                        {
                            actionOnRectangle = false;
                            break;
                        }
                    }
                    // Polygon and Circle areas always produce a shape, while Rectangle areas go
                    // through the flag, so at most one rectangle per map is written, and none if
                    // any circle or polygon exists. Other shapes are ignored.
                    foreach (var areaInstance in map.ImageMapAreaInstances)
                    {
                        if (areaInstance.Shape == ImageMapArea.ImageMapAreaShape.Polygon)
                            WritePolygon(writer, w, h, action, areaInstance);
                        else if (areaInstance.Shape == ImageMapArea.ImageMapAreaShape.Rectangle)
                            actionOnRectangle = WriteRectangle(writer, w, h, action, actionOnRectangle, areaInstance);
                        else if (areaInstance.Shape == ImageMapArea.ImageMapAreaShape.Circle)
                            WriteEllipse(writer, w, h, action, areaInstance);
                    }
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Circle coordinates are center x, center y and radius, with the radius scaled by width
        /// only. For w=200, h=100 and 50, 50, 10: center (100, 50), radius 20, giving a 40 by 40
        /// ellipse with margin 80 30 from the Grid's top-left.
        /// </summary>
        private static void WriteEllipse(XamlWriter writer, double w, double h, Action action, ImageMapAreaInstance areaInstance)
        {
            writer.WriteStartElement("Ellipse");
            double x = w * areaInstance.Coordinates[0] / percentAmount;
            double y = h * areaInstance.Coordinates[1] / percentAmount;
            double radius = w * areaInstance.Coordinates[2] / percentAmount;
            writer.WriteAttributeString("Stroke", "#01010101");
            writer.WriteAttributeString("Fill", "#01010101");
            if (action != null)
            {
                StyleHelper.WriteAction(writer, action);
            }
            writer.WriteAttributeString("Width", writer.ConvertToString(radius * 2));
            writer.WriteAttributeString("Height", writer.ConvertToString(radius * 2));
            writer.WriteAttributeString("Margin", string.Format("{0} {1} 0 0", writer.ConvertToString(x - radius), writer.ConvertToString(y - radius)));
            writer.WriteAttributeString("HorizontalAlignment", horisontalAlignmentConst);
            writer.WriteAttributeString("VerticalAlignment", verticalAlignmentConst);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a rectangle only while actionOnRectangle is true, then returns false, which the
        /// caller stores so later rectangles of the same map are skipped; with the flag already
        /// false nothing is written and false is returned.
        /// </summary>
        private static bool WriteRectangle(XamlWriter writer, double w, double h, Action action, bool actionOnRectangle, ImageMapAreaInstance areaInstance)
        {
            if (actionOnRectangle)
            {
                actionOnRectangle = false;
                writer.WriteStartElement("Path");
                writer.WriteAttributeString("Stroke", "#01010101");
                writer.WriteAttributeString("Fill", "#01010101");
                if (action != null)
                {
                    StyleHelper.WriteAction(writer, action);
                }
                if (!string.IsNullOrEmpty(areaInstance.ToolTip))
                {
                    writer.WriteAttributeString("ToolTipService.ToolTip", areaInstance.ToolTip);
                }
                StringBuilder sb = new StringBuilder();
                {
                    // Coordinates are two opposite corners; with w=200, h=100 and 10, 20, 60, 80
                    // the path is M20,20 L120,20 L120,80 L20,80 z, number formatting aside.
                    double firstX = w * areaInstance.Coordinates[0] / percentAmount;
                    double firstY = h * areaInstance.Coordinates[1] / percentAmount;
                    double secondX = w * areaInstance.Coordinates[2] / percentAmount;
                    double secondY = h * areaInstance.Coordinates[3] / percentAmount;
                    sb.Append(string.Format("M{0},{1} ", writer.ConvertToString(firstX), writer.ConvertToString(firstY)));
                    sb.Append(string.Format("L{0},{1} ", writer.ConvertToString(secondX), writer.ConvertToString(firstY)));
                    sb.Append(string.Format("L{0},{1} ", writer.ConvertToString(secondX), writer.ConvertToString(secondY)));
                    sb.Append(string.Format("L{0},{1} ", writer.ConvertToString(firstX), writer.ConvertToString(secondY)));
                    sb.Append("z");
                }
                if (sb.Length == 0)
                {
                    sb.Append("M0,0 L0,0");
                }
                writer.WriteAttributeString("Data", sb.ToString());
                writer.WriteEndElement();
            }
            return actionOnRectangle;
        }

        /// <summary>
        /// Coordinates are read as x, y pairs, so their count must be even or the y index goes out
        /// of range.
        /// </summary>
        private static void WritePolygon(XamlWriter writer, double w, double h, Action action, ImageMapAreaInstance areaInstance)
        {
            writer.WriteStartElement("Path");
            writer.WriteAttributeString("Stroke", "#01010101");
            writer.WriteAttributeString("Fill", "#01010101");
            if (action != null)
            {
                StyleHelper.WriteAction(writer, action);
            }
            StringBuilder buffer = new StringBuilder();
            if (!string.IsNullOrEmpty(areaInstance.ToolTip))
            {
                writer.WriteAttributeString("ToolTipService.ToolTip", areaInstance.ToolTip);
            }
            // The first pair moves the pen and each later pair draws a line; for w=200, h=100 and
            // 0, 0, 50, 0, 50, 50 the data is M0,0 L100,0 L100,50 followed by z, which closes the
            // outline.
            for (int i = 0; i < areaInstance.Coordinates.Length; i += 2)
            {
                if (i == 0)
                {
                    buffer.Append(string.Format("M{0},{1} ", writer.ConvertToString(w * areaInstance.Coordinates[i] / percentAmount), writer.ConvertToString(h * areaInstance.Coordinates[i + 1] / percentAmount)));
                }
                else
                {
                    buffer.Append(string.Format("L{0},{1} ", writer.ConvertToString(w * areaInstance.Coordinates[i] / percentAmount), writer.ConvertToString(h * areaInstance.Coordinates[i + 1] / percentAmount)));
                }
            }
            buffer.Append(" z");
            if (buffer.Length == 0)
            {
                buffer.Append("M0,0 L0,0");
            }
            writer.WriteAttributeString("Data", buffer.ToString());
            writer.WriteEndElement();
        }

        protected override ResourceEx GetResourceObject()
        {
            // This second GetImage call renders the image again, now for its bytes; the stream is
            // disposed once GetImageData has read it.
            using (Stream stream = _mapInstance.GetImage(DynamicImageInstance.ImageType.PNG))
            {
                string mimeType = "image/png";
                byte[] buffer = XamlWriter.GetImageData(stream);
                string id = null;
                // The id joins M, the instance's UniqueName and 1 with underscores, for example
                // M_abc_1 when UniqueName is abc.
                id = string.Format("{0}_{1}_{2}", "M", _mapInstance.UniqueName, "1");
                return new ResourceEx(id, mimeType, buffer);
            }
        }

        protected override void WriteToolTip(XamlWriter writer)
        {
            // An expression tooltip comes from the evaluated instance, a constant one from the
            // definition; the attribute is written only when the text is non-empty.
            string tooltipText = _map.ToolTip.IsExpression ? _mapInstance.ToolTip : _map.ToolTip.Value;
            if (!String.IsNullOrEmpty(tooltipText))
                writer.WriteAttributeString("ToolTipService.ToolTip", tooltipText);
        }

        protected override void WriteBorders(XamlWriter writer)
        {
            new BorderDefinition(_map).WriteBorders(writer);
        }

    }
}
