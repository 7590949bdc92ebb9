/*
 * Writes a polygonal shape as XAML Polygon elements: a shadow first when one is offset, then the
 * body. The outline comes from the shape style's path over the display rectangle, and its points
 * become the Points attribute. Stretch=Fill scales those points into the Width/Height box, so the
 * raw coordinates only fix the proportions. The body and shadow are offset and shrunk by the
 * shadow like the other adapters.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using GarteTo.Reporting.DOM;
using System.Drawing.Drawing2D;

namespace GarteTo.Reporting.Xaml.Export
{
    public class PolygonAdapter : ShapeAdapter
    {
        public override XmlElement WriteShape(XmlElement pageTag, Shape source, IXamlContext context)
        {
            // A null path means the style has no outline; nothing is written, not even the shadow,
            // and the caller receives null.
            var path = source.ShapeStyle.CreatePath(source.DisplayRectangle);
            if (path == null) return null;

            // draw shadow
            if (source.Shadow.DX != 0 || source.Shadow.DY != 0)
                CreateShadow(pageTag, source, path, context);

            // draw itself body
            var xe = XamlBuilder.CreateChildElement(pageTag, "Polygon");
            xe.SetAttribute("FlowDirection", "LeftToRight");
            // A negative shadow offset pushes the body right or down by its absolute value, and a
            // positive one leaves the body at Location.
            xe.SetAttribute("Canvas.Top", XamlBuilder.ConvertInternalUnitToPixel(source.Location.Y - Math.Min(0, source.Shadow.DY)));
            xe.SetAttribute("Canvas.Left", XamlBuilder.ConvertInternalUnitToPixel(source.Location.X - Math.Min(0, source.Shadow.DX)));
            xe.SetAttribute("Width", XamlBuilder.ConvertInternalUnitToPixel(source.Size.Width - Math.Abs(source.Shadow.DX)));
            xe.SetAttribute("Height", XamlBuilder.ConvertInternalUnitToPixel(source.Size.Height - Math.Abs(source.Shadow.DY)));
            // With Fill stretching, the points below are scaled to the Width and Height above
            // rather than placed at their own coordinates.
            xe.SetAttribute("Stretch", "Fill");
            XamlBuilder.WriteLineStyle(xe, source.Line);
            // This builds "x,y" pairs separated by single spaces with no trailing space, e.g. "0,0
            // 10,0 10,10"; an empty path gives an empty string.
            var sb = new StringBuilder();
            for (var i = 0; i < path.PathPoints.Length; i++)
            {
                sb.Append(XamlBuilder.ConvertInternalUnitToPixel(path.PathPoints[i].X));
                sb.Append(",");
                sb.Append(XamlBuilder.ConvertInternalUnitToPixel(path.PathPoints[i].Y));
                if (i != (path.PathPoints.Length - 1)) sb.Append(" ");
            }
            xe.SetAttribute("Points", sb.ToString());
            XamlBuilder.WriteFill(xe, source.Location, source.Size, source.Fill, "Fill", 0, 0, context);
            return xe;
        }

        /// <summary>
        /// The shadow reuses the body's path points, so it has the same outline, shifted by the
        /// positive part of the offset and drawn with the shadow fill.
        /// </summary>
        private void CreateShadow(XmlElement pageTag, Shape source, GraphicsPath graphicsPath, IXamlContext context)
        {
            var xe = XamlBuilder.CreateChildElement(pageTag, "Polygon");
            xe.SetAttribute("FlowDirection", "LeftToRight");
            xe.SetAttribute("Canvas.Top", XamlBuilder.ConvertInternalUnitToPixel(source.Location.Y + Math.Max(0, source.Shadow.DY)));
            xe.SetAttribute("Canvas.Left", XamlBuilder.ConvertInternalUnitToPixel(source.Location.X + Math.Max(0, source.Shadow.DX)));
            xe.SetAttribute("Width", XamlBuilder.ConvertInternalUnitToPixel(Math.Max(0, source.Size.Width - Math.Abs(source.Shadow.DX))));
            xe.SetAttribute("Height", XamlBuilder.ConvertInternalUnitToPixel(Math.Max(0, source.Size.Height - Math.Abs(source.Shadow.DY))));
            xe.SetAttribute("Stretch", "Fill");
            var sb = new StringBuilder();
            for (var i = 0; i < graphicsPath.PathPoints.Length; i++)
            {
                sb.Append(XamlBuilder.ConvertInternalUnitToPixel(graphicsPath.PathPoints[i].X));
                sb.Append(",");
                sb.Append(XamlBuilder.ConvertInternalUnitToPixel(graphicsPath.PathPoints[i].Y));
                if (i != (graphicsPath.PathPoints.Length - 1)) sb.Append(" ");
            }
            xe.SetAttribute("Points", sb.ToString());
            XamlBuilder.WriteFill(xe, source.Location, source.Size, source.Shadow.Fill, "Fill", 0, 0, context);
        }
    }
}
