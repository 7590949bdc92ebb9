using System.IO;
using System.Text;
using Microsoft.ReportingServices.OnDemandReportRendering;
using GarteTo.ReportingServices.XamlRendering.Infrastructure.Analyzers;
using GarteTo.ReportingServices.XamlRendering.Styles;
using GarteTo.ReportingServices.Viewer.ExtensionLink;

namespace GarteTo.ReportingServices.XamlRendering.XamlAdapters
{
    /// <summary>
    /// Represents an adapter that serializes a report model GaugePanel object to XAML.
    /// </summary>
    public class GaugeAdapter : ImageAbstractAdapter
    {
        private const string verticalAlignmentConst = "Top";
        private const string horisontalAlignmentConst = "Left";
        /// <summary>
        /// Filling color for invisible areas.
        /// </summary>
        private const string invisibleColor = "#01010101";
        private const int percentAmount = 100;
        private GaugePanel _gaugePanel;
        private GaugePanelInstance _gaugePanelInstance;

        protected override void InitializeItems(int xDpi, int yDpi)
        {
            _gaugePanel = ReportItem as GaugePanel;
            _gaugePanelInstance = _gaugePanel.Instance;
            // The DPI is set before any GetImage call so the rendered image and its map areas
            // share one pixel scale.
            _gaugePanelInstance.SetDpi(xDpi, yDpi);
        }

        protected override void WriteImageMapInformation(XamlWriter writer)
        {
            // We need this call to get image map info collection.
            ActionInfoWithDynamicImageMapCollection actions = null;
            // The image stream is opened only for its out parameter and disposed at once; the PNG
            // bytes for display come from GetResourceObject, which renders the image again.
            using (_gaugePanelInstance.GetImage(DynamicImageInstance.ImageType.PNG, out actions)) { }
            if (actions != null)
            {
                // The Grid is given the gauge's pixel size so that the percentage-based shapes
                // line up with the image beneath them.
                var w = XamlWriter.ToPixels(_gaugePanel.Width);
                var h = XamlWriter.ToPixels(_gaugePanel.Height);

                writer.WriteStartElement("Grid");
                writer.WriteAttributeString("Width", writer.ConvertToString(w));
                writer.WriteAttributeString("Height", writer.ConvertToString(h));
                writer.WriteAttributeString("VerticalAlignment", verticalAlignmentConst);
                writer.WriteAttributeString("HorizontalAlignment", horisontalAlignmentConst);
                // We'll use such a method to write actions and positions. Fo example, if some area of a gauge has an action - it is an action-area.
                // If all others are action-areas can we write an allocated area for an invisible element instead.
                for (int i = actions.Count - 1; i >= 0; i--)
                {
                    var action = actions[i];
                    Action singleAction = null;
                    // Only the first action of an area group is attached. Any further actions in
                    // the collection are not written.
                    if (action.Actions.Count > 0)
                        singleAction = action.Actions[0];
                    // Is there any area without action?  
                    bool actionOnRectangle = true;
                    foreach (var item in action.ImageMapAreaInstances)
                    {
                        if (item.Shape == ImageMapArea.ImageMapAreaShape.Circle || item.Shape == ImageMapArea.ImageMapAreaShape.Polygon)
                        {
                            actionOnRectangle = false;
                            break;
                        }
                    }
                    // Write either polygons or circles or an area with actions.
                    foreach (var areaInstance in action.ImageMapAreaInstances)
                    {
                        switch (areaInstance.Shape)
                        {
                            case ImageMapArea.ImageMapAreaShape.Polygon:
                                WritePolygon(writer, w, h, singleAction, areaInstance);
                                break;
                            case ImageMapArea.ImageMapAreaShape.Rectangle:
                                // The returned flag is fed back into the loop so that only one
                                // rectangle is written per action.
                                actionOnRectangle = WriteRectangle(writer, w, h, singleAction, actionOnRectangle, areaInstance);
                                break;
                            case ImageMapArea.ImageMapAreaShape.Circle:
                                WriteEllipse(writer, w, h, singleAction, areaInstance);
                                break;
                        }
                    }
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Write an ellipse to XAML with all proper and transformed attributes 
        /// from recieved parametrs such as coordinates and invisible areas.
        /// </summary>
        /// <param name="writer">XamlWriter instance for using its methods</param>
        /// <param name="w">Gauge width</param>
        /// <param name="h">Gauge height</param>
        /// <param name="action">Object of Action type that contains an action info to write</param>
        /// <param name="areaInstance">ImageMapInformation</param>
        private static void WriteEllipse(XamlWriter writer, double w, double h, Action action, ImageMapAreaInstance areaInstance)
        {
            writer.WriteStartElement("Ellipse");

            // Map coordinates are percentages of the image size. For example, with w = 200 and
            // Coordinates[0] = 25, x = 50 pixels. This method reads centre x, centre y and radius.
            var x = w * areaInstance.Coordinates[0] / percentAmount;
            var y = h * areaInstance.Coordinates[1] / percentAmount;
            // The radius is scaled by the width only, so the overlay stays a circle even when w
            // and h differ.
            var r = w * areaInstance.Coordinates[2] / percentAmount;

            writer.WriteAttributeString("Stroke", invisibleColor);
            writer.WriteAttributeString("Fill", invisibleColor);
            if (action != null)
            {
                StyleHelper.WriteAction(writer, action);
            }

            writer.WriteAttributeString("Width", writer.ConvertToString(r * 2));
            writer.WriteAttributeString("Height", writer.ConvertToString(r * 2));
            // The Margin shifts the bounding box's top-left corner to (x - r, y - r). This works
            // because the element is aligned Top/Left within the Grid.
            writer.WriteAttributeString("Margin", string.Format("{0} {1} 0 0", writer.ConvertToString(x - r), writer.ConvertToString(y - r)));
            writer.WriteAttributeString("HorizontalAlignment", horisontalAlignmentConst);
            writer.WriteAttributeString("VerticalAlignment", verticalAlignmentConst);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Write a rectangle to XAML with all proper and transformed attributes 
        /// from recieved parametrs such as coordinates and invisible areas.
        /// </summary>
        /// <param name="writer">XamlWriter instance for using its methods</param>
        /// <param name="w">Gauge width</param>
        /// <param name="h">Gauge height</param>
        /// <param name="action">Object of Action type that contains an action info to write</param>
        /// <param name="actionOnRectangle">Boolean variable shows if there's an allocated region in this entire gauge</param>
        /// <param name="areaInstance">ImageMapInformation about current rectangle</param>
        /// <returns>Boolean value that shows if a rectangle may still be written for this gauge</returns>
        private static bool WriteRectangle(XamlWriter writer, double w, double h, Action action, bool actionOnRectangle, ImageMapAreaInstance areaInstance)
        {
            // We need to write only one last rectangle.
            if (actionOnRectangle)
            {
                actionOnRectangle = false;
                writer.WriteStartElement("Path");
                writer.WriteAttributeString("Stroke", invisibleColor);
                writer.WriteAttributeString("Fill", invisibleColor);

                // If there's no allocated region in this entire gauge write an action on this element
                if (action != null)
                {
                    StyleHelper.WriteAction(writer, action);
                }

                // Write a tooltip if we have one
                if (!string.IsNullOrEmpty(areaInstance.ToolTip))
                {
                    writer.WriteAttributeString("ToolTipService.ToolTip", areaInstance.ToolTip);
                }

                var sb = new StringBuilder();
                // The four coordinates are treated as two corners in percent: (x, y) and (wide,
                // height). The path below joins the two corners with absolute points, not an
                // offset and size.
                var x = w * areaInstance.Coordinates[0] / percentAmount;
                var y = h * areaInstance.Coordinates[1] / percentAmount;
                var wide = w * areaInstance.Coordinates[2] / percentAmount;
                var height = h * areaInstance.Coordinates[3] / percentAmount;

                sb.Append(string.Format("M{0},{1} ", writer.ConvertToString(x), writer.ConvertToString(y)));
                sb.Append(string.Format("L{0},{1} ", writer.ConvertToString(wide), writer.ConvertToString(y)));
                sb.Append(string.Format("L{0},{1} ", writer.ConvertToString(wide), writer.ConvertToString(height)));
                sb.Append(string.Format("L{0},{1} ", writer.ConvertToString(x), writer.ConvertToString(height)));
                sb.Append("z");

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
        /// Write a polygon to XAML with all proper and transformed attributes 
        /// from recieved parametrs such as coordinates and invisible areas.
        /// </summary>
        /// <param name="writer">XamlWriter instance for using its methods</param>
        /// <param name="w">Gauge width</param>
        /// <param name="h">Gauge height</param>
        /// <param name="action">Object of Action type that contains an action info to write</param>
        /// <param name="areaInstance">ImageMapInformation about current polygon</param>
        private static void WritePolygon(XamlWriter writer, double w, double h, Action action, ImageMapAreaInstance areaInstance)
        {
            writer.WriteStartElement("Path");
            writer.WriteAttributeString("Stroke", invisibleColor);
            writer.WriteAttributeString("Fill", invisibleColor);
            if (action != null)
            {
                StyleHelper.WriteAction(writer, action);
            }

            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(areaInstance.ToolTip))
            {
                writer.WriteAttributeString("ToolTipService.ToolTip", areaInstance.ToolTip);
            }

            // Coordinates alternate as x, y pairs in percent, so the array length is expected to
            // be even. An odd count would read past the end at i + 1.
            for (var i = 0; i < areaInstance.Coordinates.Length; i += 2)
            {
                // "M" works as "move", "L" - draw a line to the next point, "z" - close the polygon.
                if (i == 0)
                {
                    sb.Append(string.Format("M{0},{1} ", writer.ConvertToString(w * areaInstance.Coordinates[i] / percentAmount), writer.ConvertToString(h * areaInstance.Coordinates[i + 1] / percentAmount)));
                }
                else
                {
                    sb.Append(string.Format("L{0},{1} ", writer.ConvertToString(w * areaInstance.Coordinates[i] / percentAmount), writer.ConvertToString(h * areaInstance.Coordinates[i + 1] / percentAmount)));
                }
            }
            sb.Append(" z");
            if (sb.Length == 0)
            {
                sb.Append("M0,0 L0,0");
            }

            writer.WriteAttributeString("Data", sb.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Gets the resource object for the current gauge panel 
        /// (retrieves the gauge panel image from the internal stream and 
        /// gets the image MIME type and the resource ID).
        /// </summary>
        /// <returns>Resource object, representing the gauge panel image 
        /// with proper data and information</returns>
        protected override ResourceEx GetResourceObject()
        {
            using (var stream = _gaugePanelInstance.GetImage(DynamicImageInstance.ImageType.PNG))
            {
                // The MIME type has to match the PNG type requested from GetImage.
                var mimeType = "image/png";
                var data = XamlWriter.GetImageData(stream);
                string resID = null;
                // The ID takes the form "G_<UniqueName>_1". For example, a UniqueName of "abc"
                // gives "G_abc_1". The ID is unique per gauge instance, so each gauge gets its own
                // image resource.
                resID = string.Format("{0}_{1}_{2}", "G", _gaugePanelInstance.UniqueName, "1");

                return new ResourceEx(resID, mimeType, data);
            }
        }

        /// <summary>
        /// Writes a tooltip for the current gauge panel.
        /// </summary>
        /// <param name="writer">XamlWriter instance for using its methods</param>
        protected override void WriteToolTip(XamlWriter writer)
        {
            // An expression-based tooltip is taken from the evaluated instance, and a constant one
            // from the definition. An empty or null result writes no attribute.
            var toolTip = _gaugePanel.ToolTip.IsExpression ? _gaugePanelInstance.ToolTip : _gaugePanel.ToolTip.Value;
            if (!string.IsNullOrEmpty(toolTip))
            {
                writer.WriteAttributeString("ToolTipService.ToolTip", toolTip);
            }
        }

        protected override void WriteBorders(XamlWriter writer)
        {
            new BorderDefinition(_gaugePanel).WriteBorders(writer);
        }

        /// <summary>
        /// Retrieves information about page breaks.
        /// </summary>
        public override PageBreakLocation GetPageBreak()
        {
            // The cast assumes ReportItem is a DataRegion, which a GaugePanel is. Page-break
            // settings are read from that base type.
            var dataRegion = (DataRegion)ReportItem;
            return PageBreakAnalyzer.Analyze(dataRegion.PageBreak);
        }
    }
}
