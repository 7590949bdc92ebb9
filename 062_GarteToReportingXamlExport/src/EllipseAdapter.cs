/*
 * Writes an ellipse shape as XAML Ellipse elements on a page canvas, with an optional drop shadow
 * emitted first so that it sits beneath the body in canvas order. When the shadow is offset, the
 * body and the shadow are each shrunk by the offset's absolute value. They are then placed on
 * opposite sides of it, so the pair stays inside the shape's original box.
 */
using System;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Xaml.Export
{
    public class EllipseAdapter : ShapeAdapter
    {
        public override XmlElement WriteShape(XmlElement pageTag, Shape source, IXamlContext context)
        {
            // draw shadow
            if (source.Shadow.DX != 0 || source.Shadow.DY != 0)
                WriteShadow(pageTag, source, context);
            // draw itself body
            var path = XamlBuilder.CreateChildElement(pageTag, "Ellipse");
            path.SetAttribute("FlowDirection", "LeftToRight");
            // Subtracting Math.Min(0, DY) moves the body down only for an upward shadow: Y=10 and
            // DY=-4 give a top of 14, while DY=4 leaves it at 10.
            path.SetAttribute("Canvas.Top", XamlBuilder.ConvertInternalUnitToPixel(source.Location.Y - Math.Min(0, source.Shadow.DY)));
            path.SetAttribute("Canvas.Left", XamlBuilder.ConvertInternalUnitToPixel(source.Location.X - Math.Min(0, source.Shadow.DX)));
            // For Width=100 and DX=5 the body is 95 wide; Math.Max stops the width going negative
            // when the offset exceeds the size.
            path.SetAttribute("Width", XamlBuilder.ConvertInternalUnitToPixel(Math.Max(0, source.Size.Width - Math.Abs(source.Shadow.DX))));
            path.SetAttribute("Height", XamlBuilder.ConvertInternalUnitToPixel(Math.Max(0, source.Size.Height - Math.Abs(source.Shadow.DY))));
            XamlBuilder.WriteLineStyle(path, source.Line);
            // The fill is given the shape's original location and size, not the shrunk box set
            // above.
            XamlBuilder.WriteFill(path, source.Location, source.Size, source.Fill, "Fill", 0, 0, context);
            return path;
        }

        /// <summary>
        /// This mirrors the body placement: X=10 and DX=5 put the shadow at 15, while DX=-5 leaves
        /// it at 10 and moves the body instead.
        /// </summary>
        private void WriteShadow(XmlElement pageTag, Shape source, IXamlContext context)
        {
            var path = XamlBuilder.CreateChildElement(pageTag, "Ellipse");
            path.SetAttribute("FlowDirection", "LeftToRight");
            path.SetAttribute("Canvas.Top", XamlBuilder.ConvertInternalUnitToPixel(source.Location.Y + Math.Max(0, source.Shadow.DY)));
            path.SetAttribute("Canvas.Left", XamlBuilder.ConvertInternalUnitToPixel(source.Location.X + Math.Max(0, source.Shadow.DX)));
            path.SetAttribute("Width", XamlBuilder.ConvertInternalUnitToPixel(Math.Max(0, source.Size.Width - Math.Abs(source.Shadow.DX))));
            path.SetAttribute("Height", XamlBuilder.ConvertInternalUnitToPixel(Math.Max(0, source.Size.Height - Math.Abs(source.Shadow.DY))));
            XamlBuilder.WriteFill(path, source.Location, source.Size, source.Shadow.Fill, "Fill", 0, 0, context);
        }
    }
}
