/*
 * Base contract for writing one report shape as XAML children of a page element and returning its
 * body element.
 */
using System.Drawing.Drawing2D;
using System.Xml;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Xaml.Export
{
    public abstract class ShapeAdapter
    {
        public abstract XmlElement WriteShape(XmlElement pageTag, Shape source, IXamlContext context);
    }
}
