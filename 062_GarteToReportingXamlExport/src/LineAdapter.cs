/*
 * Writes a straight-line shape as a single line inscribed in its box, with no shadow element,
 * trimming the box by any shadow offset the same way the filled shapes do.
 */
using System;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Xaml.Export
{
    public class LineAdapter : ShapeAdapter
    {
        public override XmlElement WriteShape(XmlElement pageTag, Shape source, IXamlContext context)
        {
            var x1 = source.Location.X - Math.Min(0, source.Shadow.DX);
            // By default the line runs from the bottom-left to the top-right. For Location (0,0),
            // size 100x50 and shadow (3,4) this gives (0,46) to (97,0).
            var y1 = source.Location.Y + source.Size.Height - Math.Max(0, source.Shadow.DY);
            var x2 = source.Location.X + source.Size.Width - Math.Max(0, source.Shadow.DX);
            var y2 = source.Location.Y - Math.Min(0, source.Shadow.DY);
            var lineShape = source.ShapeStyle as LineShape;
            // BackSlash swaps only the Y values, so the line instead runs from top-left to
            // bottom-right.
            if (lineShape != null && lineShape.LineKind == LineDirection.BackSlash)
            {
                var temp = y1;
                y1 = y2;
                y2 = temp;
            }
            return XamlBuilder.WriteInsribedLine(pageTag, x1, y1, x2, y2, source.Line, 0f);
        }
    }
}
