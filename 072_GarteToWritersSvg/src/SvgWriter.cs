using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Xml;
using GarteTo.Framework.Drawing;

namespace GarteTo.Writers.Svg
{
    /// <summary>
    /// Writes SVG elements to an XmlWriter: StartDocument first, EndDocument last. Clip and
    /// transformation groups are opened inside a regular group and EndGroup closes them together
    /// with it.
    /// </summary>
    public class SvgWriter
    {
        private const string SvgNamespace = "http://www.w3.org/2000/svg";
        private const string XLinkNamespace = "http://www.w3.org/1999/xlink";

        private XmlWriter xmlWriter;
        /// <summary>
        /// One entry per open regular group: the number of special groups opened inside it.
        /// </summary>
        private Stack groups = new Stack();
        /// <summary>
        /// Gives each clip path a distinct id within this writer: clip1, clip2 and so on.
        /// </summary>
        private int clipCount;
        /// <summary>
        /// When false, every painted element is marked for crisp edges.
        /// </summary>
        private bool smooth = true;

        public SvgWriter(XmlWriter xmlWriter)
        {
            this.xmlWriter = xmlWriter;
        }

        /// <summary>
        /// Opens the svg root element. An empty size or view box is left out.
        /// </summary>
        public void StartDocument(Vector size, VectorRectangle viewBox)
        {
            xmlWriter.WriteStartElement("svg", SvgNamespace);
            // Declares the xlink prefix once on the root, which the image href attribute relies
            // on.
            xmlWriter.WriteAttributeString("xmlns", "xlink", null, XLinkNamespace);
            xmlWriter.WriteAttributeString("version", "1.1");
            if (!size.IsEmpty)
            {
                xmlWriter.WriteAttributeString("width", ToString(size.X));
                xmlWriter.WriteAttributeString("height", ToString(size.Y));
            }
            if (!viewBox.IsEmpty)
            {
                xmlWriter.WriteAttributeString("viewBox", ToString(viewBox.X) + " " + ToString(viewBox.Y) + " " + ToString(viewBox.Width) + " " + ToString(viewBox.Height));
            }
        }

        /// <summary>
        /// Closes the groups still open and the svg root element.
        /// </summary>
        public void EndDocument()
        {
            while (groups.Count > 0)
            {
                // Each EndGroup pops one entry, so the loop closes every group left open, inner
                // ones first.
                EndGroup();
            }
            xmlWriter.WriteEndElement();
            xmlWriter.Flush();
        }

        public void StartGroup()
        {
            xmlWriter.WriteStartElement("g", SvgNamespace);
            // No special groups are open inside this new group yet.
            groups.Push(0);
        }

        public void StartClipGroup(VectorRectangle rect)
        {
            // The count of special groups is kept on the enclosing regular group's entry, so
            // without an open group this throws.
            CheckGroupOpen();
            string id = "clip" + (++clipCount);
            // The clip path is defined in its own defs element just before the group that refers
            // to it.
            xmlWriter.WriteStartElement("defs", SvgNamespace);
            xmlWriter.WriteStartElement("clipPath", SvgNamespace);
            xmlWriter.WriteAttributeString("id", id);
            // SVG does not allow a negative width or height, so the rectangle is normalised first.
            WriteRectElement(rect.GetPositiveRectangle(), 0, 0);
            // Closes rect, clipPath and defs.
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            StartSpecialGroup("clip-path", "url(#" + id + ")");
        }

        public void StartTransformationGroup(Matrix m)
        {
            CheckGroupOpen();
            float[] e = m.Elements;
            // Elements are m11 m12 m21 m22 dx dy, the same order as SVG's matrix(a b c d e f).
            StartSpecialGroup("transform", "matrix(" + ToString(e[0]) + " " + ToString(e[1]) + " " + ToString(e[2]) + " " + ToString(e[3]) + " " + ToString(e[4]) + " " + ToString(e[5]) + ")");
        }

        /// <summary>
        /// Closes the special groups opened since the last StartGroup and that group itself.
        /// </summary>
        public void EndGroup()
        {
            // Popping an empty Stack throws InvalidOperationException, so every EndGroup needs a
            // matching StartGroup.
            int special = (int)groups.Pop();
            // Writes special + 1 end tags. A clip group and a transformation group inside one
            // group close three g elements; the clip's defs is already closed.
            for (int i = 0; i <= special; i++)
            {
                xmlWriter.WriteEndElement();
            }
        }

        public void SetSmoothMode(bool smooth)
        {
            this.smooth = smooth;
        }

        public void WritePolyline(Vector[] points, Stroke stroke)
        {
            xmlWriter.WriteStartElement("polyline", SvgNamespace);
            xmlWriter.WriteAttributeString("points", ToString(points));
            WritePaint(null, stroke);
            xmlWriter.WriteEndElement();
        }

        public void WritePolygon(Vector[] points, Fill fill, Stroke stroke)
        {
            xmlWriter.WriteStartElement("polygon", SvgNamespace);
            xmlWriter.WriteAttributeString("points", ToString(points));
            WritePaint(fill, stroke);
            xmlWriter.WriteEndElement();
        }

        public void WriteRect(RoundedVectorRectangle rect, Fill fill, Stroke stroke)
        {
            WriteRectElement(rect.VectorRectangle.GetPositiveRectangle(), rect.Rx, rect.Ry);
            // The element is still open: paint attributes go on it before it is closed.
            WritePaint(fill, stroke);
            xmlWriter.WriteEndElement();
        }

        public void WriteCircle(Vector center, double radius, Fill fill, Stroke stroke)
        {
            xmlWriter.WriteStartElement("circle", SvgNamespace);
            xmlWriter.WriteAttributeString("cx", ToString(center.X));
            xmlWriter.WriteAttributeString("cy", ToString(center.Y));
            xmlWriter.WriteAttributeString("r", ToString(radius));
            WritePaint(fill, stroke);
            xmlWriter.WriteEndElement();
        }

        public void WriteEllipse(Vector center, Vector radii, double rotation, Fill fill, Stroke stroke)
        {
            xmlWriter.WriteStartElement("ellipse", SvgNamespace);
            xmlWriter.WriteAttributeString("cx", ToString(center.X));
            xmlWriter.WriteAttributeString("cy", ToString(center.Y));
            xmlWriter.WriteAttributeString("rx", ToString(radii.X));
            xmlWriter.WriteAttributeString("ry", ToString(radii.Y));
            if (rotation != 0)
            {
                // The rotation turns the ellipse about its own centre.
                xmlWriter.WriteAttributeString("transform", "rotate(" + ToString(rotation) + " " + ToString(center.X) + " " + ToString(center.Y) + ")");
            }
            WritePaint(fill, stroke);
            xmlWriter.WriteEndElement();
        }

        public void WriteArc(Vector start, Vector end, Vector radii, double rotation, bool largeArc, bool sweep, Stroke stroke)
        {
            WritePath("M" + ToString(start) + GetArc(end, radii, rotation, largeArc, sweep), null, stroke, null);
        }

        /// <summary>
        /// The slice runs from the centre to the start point, along the arc and back to the centre.
        /// </summary>
        public void WritePie(Vector start, Vector end, Vector radii, double rotation, bool largeArc, bool sweep, Vector center, Fill fill, Stroke stroke)
        {
            // The closing Z draws the line from the arc's end back to the centre.
            WritePath("M" + ToString(center) + " L" + ToString(start) + GetArc(end, radii, rotation, largeArc, sweep) + " Z", fill, stroke, null);
        }

        public void WriteGraphicsPath(GraphicsPath path, Fill fill, Stroke stroke)
        {
            // An empty path writes nothing, not even an empty path element.
            if (path.PointCount == 0)
            {
                return;
            }
            PointF[] points = path.PathPoints;
            byte[] types = path.PathTypes;
            StringBuilder d = new StringBuilder();
            for (int i = 0; i < points.Length; i++)
            {
                // The low bits hold the point type; flags such as CloseSubpath sit in the bits the
                // mask removes.
                PathPointType type = (PathPointType)(types[i] & (byte)PathPointType.PathTypeMask);
                if (type == PathPointType.Start)
                {
                    d.Append(" M" + ToString(points[i]));
                }
                else if (type == PathPointType.Bezier && i + 2 < points.Length)
                {
                    // A cubic Bezier segment takes three points: two control points and the end.
                    d.Append(" C" + ToString(points[i]) + " " + ToString(points[i + 1]) + " " + ToString(points[i + 2]));
                    // Skips the two further points the curve consumed.
                    i += 2;
                }
                else
                {
                    // Line points, and a Bezier point without two more after it, are drawn as
                    // straight segments.
                    d.Append(" L" + ToString(points[i]));
                }
                // The close flag is read on the last point consumed, so a curve ending a subpath
                // still closes it.
                if ((types[i] & (byte)PathPointType.CloseSubpath) != 0)
                {
                    d.Append(" Z");
                }
            }
            // Alternate fill maps to evenodd and Winding to nonzero; Trim drops the leading space
            // of the first command.
            WritePath(d.ToString().Trim(), fill, stroke, path.FillMode == FillMode.Alternate ? "evenodd" : "nonzero");
        }

        /// <summary>
        /// Embeds the image as PNG data stretched over the given rectangle.
        /// </summary>
        public void WriteImage(Image image, Vector location, Vector size)
        {
            string data;
            using (MemoryStream stream = new MemoryStream())
            {
                // Re-encoding as PNG lets every image format be embedded the same way.
                image.Save(stream, ImageFormat.Png);
                data = Convert.ToBase64String(stream.ToArray());
            }
            xmlWriter.WriteStartElement("image", SvgNamespace);
            xmlWriter.WriteAttributeString("x", ToString(location.X));
            xmlWriter.WriteAttributeString("y", ToString(location.Y));
            xmlWriter.WriteAttributeString("width", ToString(size.X));
            xmlWriter.WriteAttributeString("height", ToString(size.Y));
            // The image fills the given width and height exactly, ignoring its own aspect ratio.
            xmlWriter.WriteAttributeString("preserveAspectRatio", "none");
            xmlWriter.WriteAttributeString("href", XLinkNamespace, "data:image/png;base64," + data);
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes the text with its baseline starting at the position, turned by the angle in
        /// degrees about that point.
        /// </summary>
        public void WriteText(string text, Vector position, double angle, Font font, Fill fill)
        {
            xmlWriter.WriteStartElement("text", SvgNamespace);
            xmlWriter.WriteAttributeString("x", ToString(position.X));
            xmlWriter.WriteAttributeString("y", ToString(position.Y));
            xmlWriter.WriteAttributeString("font-family", font.FontFamily.Name);
            xmlWriter.WriteAttributeString("font-size", ToString(font.Size));
            if (font.Bold)
            {
                xmlWriter.WriteAttributeString("font-weight", "bold");
            }
            if (font.Italic)
            {
                xmlWriter.WriteAttributeString("font-style", "italic");
            }
            if (font.Underline || font.Strikeout)
            {
                // Only one decoration is written; underline takes precedence when both are set.
                xmlWriter.WriteAttributeString("text-decoration", font.Underline ? "underline" : "line-through");
            }
            if (angle != 0)
            {
                xmlWriter.WriteAttributeString("transform", "rotate(" + ToString(angle) + " " + ToString(position.X) + " " + ToString(position.Y) + ")");
            }
            // Keeps runs of spaces in the text as they are.
            xmlWriter.WriteAttributeString("xml", "space", null, "preserve");
            WritePaint(fill, null);
            xmlWriter.WriteString(text);
            xmlWriter.WriteEndElement();
        }

        private void CheckGroupOpen()
        {
            if (groups.Count == 0)
            {
                throw SvgExceptionBuilder.GroupOpenTagMustPrecedeSpecialGroup();
            }
        }

        private void StartSpecialGroup(string attribute, string value)
        {
            xmlWriter.WriteStartElement("g", SvgNamespace);
            xmlWriter.WriteAttributeString(attribute, value);
            // The count is boxed in the Stack, so it is popped, incremented and pushed back.
            groups.Push((int)groups.Pop() + 1);
        }

        /// <summary>
        /// Opens a rect element and leaves it open.
        /// </summary>
        private void WriteRectElement(VectorRectangle rect, double rx, double ry)
        {
            xmlWriter.WriteStartElement("rect", SvgNamespace);
            xmlWriter.WriteAttributeString("x", ToString(rect.X));
            xmlWriter.WriteAttributeString("y", ToString(rect.Y));
            xmlWriter.WriteAttributeString("width", ToString(rect.Width));
            xmlWriter.WriteAttributeString("height", ToString(rect.Height));
            // When either radius is positive, both are written.
            if (rx > 0 || ry > 0)
            {
                xmlWriter.WriteAttributeString("rx", ToString(rx));
                xmlWriter.WriteAttributeString("ry", ToString(ry));
            }
        }

        private void WritePath(string d, Fill fill, Stroke stroke, string fillRule)
        {
            xmlWriter.WriteStartElement("path", SvgNamespace);
            xmlWriter.WriteAttributeString("d", d);
            if (fillRule != null)
            {
                xmlWriter.WriteAttributeString("fill-rule", fillRule);
            }
            WritePaint(fill, stroke);
            xmlWriter.WriteEndElement();
        }

        private string GetArc(Vector end, Vector radii, double rotation, bool largeArc, bool sweep)
        {
            return " A" + ToString(radii) + " " + ToString(rotation) + " " + (largeArc ? "1" : "0") + " " + (sweep ? "1" : "0") + " " + ToString(end);
        }

        /// <summary>
        /// Writes fill and stroke attributes. Fills other than solid ones are written with their
        /// replacement colour; a null stroke writes no stroke attribute.
        /// </summary>
        private void WritePaint(Fill fill, Stroke stroke)
        {
            // A missing fill is written as "none", since SVG otherwise fills with black.
            if (Fill.IsNullOrEmpty(fill))
            {
                xmlWriter.WriteAttributeString("fill", "none");
            }
            else
            {
                WriteColor("fill", fill.GetReplaceColor());
            }
            // A null stroke writes no stroke attribute at all, leaving the stroke to inheritance
            // or SVG's default.
            if (stroke != null)
            {
                Pen pen = stroke.CreatePen();
                // A pen that cannot be created, or a width of zero or less, gives no stroke.
                if (pen == null || stroke.Width <= 0)
                {
                    xmlWriter.WriteAttributeString("stroke", "none");
                }
                else
                {
                    using (pen)
                    {
                        WriteColor("stroke", pen.Color);
                        xmlWriter.WriteAttributeString("stroke-width", ToString(stroke.Width));
                        if (pen.DashStyle != DashStyle.Solid)
                        {
                            StringBuilder dashes = new StringBuilder();
                            foreach (float dash in pen.DashPattern)
                            {
                                // GDI+ dash lengths are multiples of the pen width and SVG's are
                                // absolute: a pattern of 3 and 1 at width 2 gives "6 2".
                                dashes.Append(ToString(dash * stroke.Width) + " ");
                            }
                            xmlWriter.WriteAttributeString("stroke-dasharray", dashes.ToString().Trim());
                        }
                    }
                }
            }
            if (!smooth)
            {
                xmlWriter.WriteAttributeString("shape-rendering", "crispEdges");
            }
        }

        private void WriteColor(string attribute, Color color)
        {
            // Colour as #rrggbb; alpha goes to a separate opacity attribute only when not fully
            // opaque, so A = 128 gives 0.502.
            xmlWriter.WriteAttributeString(attribute, string.Format("#{0:x2}{1:x2}{2:x2}", color.R, color.G, color.B));
            if (color.A != 255)
            {
                xmlWriter.WriteAttributeString(attribute + "-opacity", ToString(color.A / 255.0));
            }
        }

        private static string ToString(Vector[] points)
        {
            StringBuilder s = new StringBuilder();
            foreach (Vector point in points)
            {
                // Points are separated by spaces, each written as "x,y".
                s.Append(ToString(point) + " ");
            }
            return s.ToString().Trim();
        }

        private static string ToString(Vector v)
        {
            return ToString(v.X) + "," + ToString(v.Y);
        }

        private static string ToString(double value)
        {
            // Rounds to three decimals and writes culture-invariant text with a point separator:
            // 1.23456 gives "1.235".
            return XmlConvert.ToString(Math.Round(value, 3));
        }
    }
}
