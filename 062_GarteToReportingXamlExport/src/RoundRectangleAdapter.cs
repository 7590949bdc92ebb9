/*
 * Writes a rounded rectangle as XAML Rectangle elements with equal corner radii, adding a shadow
 * rectangle beneath when the shadow is offset. The radius is worked out once from the shrunk body
 * box and passed to the shadow so their corners match. Both rectangles are shrunk by the offset's
 * absolute value and placed on opposite sides of it.
 */
using System;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Xaml.Export
{
    public class RoundRectangleAdapter : ShapeAdapter
    {
        public override XmlElement WriteShape(XmlElement pageTag, Shape source, IXamlContext context)
        {
            // Subtracting the absolute offset leaves room for the shadow within the original size;
            // Math.Max keeps each side at zero or above.
            var width = Math.Max(0, source.Size.Width - Math.Abs(source.Shadow.DX));
            var height = Math.Max(0, source.Size.Height - Math.Abs(source.Shadow.DY));
            // A direct cast means a ShapeStyle that is not a RoundRectangleShape throws
            // InvalidCastException here.
            var roundShape = (RoundRectangleShape)source.ShapeStyle;
            // The radius is a fraction of the shorter side: width 80, height 40 and Round 0.25
            // give 10.
            var round = Math.Min(width, height) * roundShape.Round;
            // draw shadow
            if (source.Shadow.DX != 0 || source.Shadow.DY != 0)
                CreateShadow(pageTag, source, round, context);

            var xe = XamlBuilder.CreateChildElement(pageTag, "Rectangle");
            xe.SetAttribute("Canvas.Top", XamlBuilder.ConvertInternalUnitToPixel(source.Location.Y - Math.Min(0, source.Shadow.DY)));
            xe.SetAttribute("Canvas.Left", XamlBuilder.ConvertInternalUnitToPixel(source.Location.X - Math.Min(0, source.Shadow.DX)));
            xe.SetAttribute("Width", XamlBuilder.ConvertInternalUnitToPixel(width));
            xe.SetAttribute("Height", XamlBuilder.ConvertInternalUnitToPixel(height));
            XamlBuilder.WriteLineStyle(xe, source.Line);
            // Using the same value for RadiusX and RadiusY makes the corners circular arcs.
            xe.SetAttribute("RadiusX", XamlBuilder.ConvertInternalUnitToPixel(round));
            xe.SetAttribute("RadiusY", XamlBuilder.ConvertInternalUnitToPixel(round));
            xe.SetAttribute("FlowDirection", "LeftToRight");
            XamlBuilder.WriteFill(xe, source.Location, source.Size, source.Fill, "Fill", 0, 0, context);
            return xe;
        }

        /// <summary>
        /// The radius comes from the caller, so the shadow's corners follow the body's size rather
        /// than being recomputed.
        /// </summary>
        private void CreateShadow(XmlElement pageTag, Shape source, double radius, IXamlContext context)
        {
            var xe = XamlBuilder.CreateChildElement(pageTag, "Rectangle");
            xe.SetAttribute("Canvas.Top", XamlBuilder.ConvertInternalUnitToPixel(source.Location.Y + Math.Max(0, source.Shadow.DY)));
            xe.SetAttribute("Canvas.Left", XamlBuilder.ConvertInternalUnitToPixel(source.Location.X + Math.Max(0, source.Shadow.DX)));
            xe.SetAttribute("Width", XamlBuilder.ConvertInternalUnitToPixel(Math.Max(0, source.Size.Width - Math.Abs(source.Shadow.DX))));
            xe.SetAttribute("Height", XamlBuilder.ConvertInternalUnitToPixel(Math.Max(0, source.Size.Height - Math.Abs(source.Shadow.DY))));
            xe.SetAttribute("RadiusX", XamlBuilder.ConvertInternalUnitToPixel(radius));
            xe.SetAttribute("RadiusY", XamlBuilder.ConvertInternalUnitToPixel(radius));
            xe.SetAttribute("FlowDirection", "LeftToRight");
            XamlBuilder.WriteFill(xe, source.Location, source.Size, source.Shadow.Fill, "Fill", 0, 0, context);
        }
    }
}
