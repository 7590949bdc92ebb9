/*
 * Base class for importers of controls placed on a report container, plus a static factory that
 * picks the concrete importer. GetImporter reads an element's Type attribute, looks up the
 * subclass in visualControls and builds it by reflection with the container and the importer.
 * Prepare adds the subclass's control to the container and registers handlers by attribute name.
 * Process then turns the bounds and border sides that the handlers stored in this instance's
 * fields into properties of that control. Fill color is tracked across BackColor and BackStyle,
 * and Style text is parsed by StyleHandler into font, alignment and fills.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Xml;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using ContainerControl = GarteTo.Reporting.DOM.ContainerControl;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
    abstract internal class VisualControlImporter : ControlImporter
    {
        /// <summary>
        /// Read-only access to the container given to the constructor; Prepare adds the control to
        /// it.
        /// </summary>
        protected ContainerControl Container => container;

        /// <summary>
        /// Per-side border colors used when Process builds a Border. A side whose BorderXColor
        /// attribute is absent or unparsable stays black.
        /// </summary>
        private Color leftBorderColor = Color.Black;
        private Color topBorderColor = Color.Black;
        private Color rightBorderColor = Color.Black;
        private Color bottomBorderColor = Color.Black;
        /// <summary>
        /// Starts transparent, with alpha 0. ColorHandler keeps this alpha and changes only the
        /// RGB, and BackStyle 1 raises alpha to 255, so a BackColor without BackStyle 1 yields a
        /// fill that is still transparent.
        /// </summary>
        private Color fillColor = Color.Transparent;

        /// <summary>
        /// Per-side widths, 1 unless BorderStyleHandler sets 2 or 3 for the thicker style codes.
        /// </summary>
        private double leftBorderLineWidth = 1;
        private double topBorderLineWidth = 1;
        private double rightBorderLineWidth = 1;
        private double bottomBorderLineWidth = 1;

        private ContainerControl container;

        /// <summary>
        /// Bounds in document units, filled by BoundsHandler; an attribute missing from the element
        /// leaves its value at 0 in the rectangle Process builds.
        /// </summary>
        private double left, top, width, height;

        /// <summary>
        /// Per-side line styles written only by BorderStyleHandler and combined with the matching
        /// color and width in Process.
        /// </summary>
        private LineStyle leftBorderLineStyle;
        private LineStyle topBorderLineStyle;
        private LineStyle rightBorderLineStyle;
        private LineStyle bottomBorderLineStyle;

        /// <summary>
        /// Keeps the container for Prepare; the importer goes to the base class.
        /// </summary>
        public VisualControlImporter(ContainerControl container, Importer importer)
            : base(importer)
        {
            this.container = container;
        }

        public override void Prepare()
        {
            // Subclasses create their control before calling base.Prepare, so this adds the
            // freshly created control; the cast requires it to be a ReportControl.
            Container.Controls.Add((ReportControl) GetControl());

            // Name and Visible use the base class's generic setters, while the four bounds
            // attributes share one handler that switches on the attribute name.
            attributeHandlers.Add("Name", new AttributeHandler(StringPropertySetter));
            attributeHandlers.Add("Visible", new AttributeHandler(BooleanPropertySetter));
            attributeHandlers.Add("Left", new AttributeHandler(BoundsHandler));
            attributeHandlers.Add("Top", new AttributeHandler(BoundsHandler));
            attributeHandlers.Add("Width", new AttributeHandler(BoundsHandler));
            attributeHandlers.Add("Height", new AttributeHandler(BoundsHandler));
            attributeHandlers.Add("BackColor", new AttributeHandler(ColorHandler));
            attributeHandlers.Add("BackStyle", new AttributeHandler(BackStyleHandler));
            // MOD, Type and Tag are registered only so they are accepted and dropped; Type has
            // already been read by GetImporter to choose this class.
            attributeHandlers.Add("MOD", new AttributeHandler(IgnoreField));
            attributeHandlers.Add("Type", new AttributeHandler(IgnoreField));
            attributeHandlers.Add("Style", new AttributeHandler(StyleHandler));
            attributeHandlers.Add("Tag", new AttributeHandler(IgnoreField));
            attributeHandlers.Add("HyperLink", new AttributeHandler(HyperLinkHandler));
            attributeHandlers.Add("ClassName", new AttributeHandler(ClassNameHandler));

            // All four sides share one handler, which recovers the side from the attribute name;
            // the color handlers below work the same way.
            attributeHandlers.Add("BorderTopStyle", new AttributeHandler(BorderStyleHandler));
            attributeHandlers.Add("BorderLeftStyle", new AttributeHandler(BorderStyleHandler));
            attributeHandlers.Add("BorderRightStyle", new AttributeHandler(BorderStyleHandler));
            attributeHandlers.Add("BorderBottomStyle", new AttributeHandler(BorderStyleHandler));

            attributeHandlers.Add("BorderTopColor", new AttributeHandler(BorderColorHandler));
            attributeHandlers.Add("BorderLeftColor", new AttributeHandler(BorderColorHandler));
            attributeHandlers.Add("BorderRightColor", new AttributeHandler(BorderColorHandler));
            attributeHandlers.Add("BorderBottomColor", new AttributeHandler(BorderColorHandler));
        }

        public override void Process(XmlElement element)
        {
            // The rectangle and border are built only after base.Process, from the fields the
            // handlers set. VectorRectangle takes left, top, width and height in that order, while
            // the Border constructor below takes its sides as top, bottom, left, right.
            base.Process(element);
            ((ReportControl) GetControl()).Bounds = new VectorRectangle(left, top, width, height);
            // The sides read from the Border* attributes; a control without them keeps no border.
            if (topBorderLineStyle != LineStyle.None || bottomBorderLineStyle != LineStyle.None || leftBorderLineStyle != LineStyle.None || rightBorderLineStyle != LineStyle.None)
                ObjectPropertySetter("Border", new Border(new BorderLine(topBorderLineStyle, topBorderColor, topBorderLineWidth), new BorderLine(bottomBorderLineStyle, bottomBorderColor, bottomBorderLineWidth),
                    new BorderLine(leftBorderLineStyle, leftBorderColor, leftBorderLineWidth), new BorderLine(rightBorderLineStyle, rightBorderColor, rightBorderLineWidth)), GetControl());
        }

        /// <summary>
        /// Stores the attribute value as the control's StyleName.
        /// </summary>
        private void ClassNameHandler(string name, string value, ReportComponent component)
        {
            (component as ReportControl).StyleName = value;
        }

        private void BorderColorHandler(string name, string value, ReportComponent component)
        {
            try
            {
                // The side is the text between Border and Color. For BorderBottomColor,
                // IndexOf("Color") is 12, so Substring(6, 6) gives Bottom.
                var position = name.Substring("Border".Length, name.IndexOf("Color") - "Border".Length);
                switch (position)
                {
                    case "Top":
                        {
                            // The value is parsed as a signed 32-bit ARGB integer, so -16777216
                            // (0xFF000000) gives opaque black. A non-numeric value throws, is
                            // logged by the catch below, and the side keeps its previous color.
                            topBorderColor = Color.FromArgb(Int32.Parse(value));
                            break;
                        }
                    case "Left":
                        {
                            leftBorderColor = Color.FromArgb(Int32.Parse(value));
                            break;
                        }
                    case "Right":
                        {
                            rightBorderColor = Color.FromArgb(Int32.Parse(value));
                            break;
                        }
                    case "Bottom":
                        {
                            bottomBorderColor = Color.FromArgb(Int32.Parse(value));
                            break;
                        }
                    default:
                        {
                            // Any other side text is logged and changes nothing.
                            Importer.WriteLog("40---default---");
                            Importer.WriteLog("unknown border color");
                            Importer.WriteLog("visualcontrolimporter.bordercolorhandler");
                            Importer.WriteLog("name : " + name);
                            Importer.WriteLog("value : " + value);
                            Importer.WriteLog("position : " + position);
                            Importer.WriteLog("component type : " + component.GetType().Name);
                            Importer.WriteLog("importer type : " + this.GetType().Name);

                            break;
                        }
                }
            }
            catch (Exception exc)
            {
                // Parse and substring failures are logged here and not rethrown.
                Importer.WriteLog("42---catch---");
                Importer.WriteLog("could not parse border color");
                Importer.WriteLog("visualcontrolimporter.bordercolorhandler");
                Importer.WriteLog("name : " + name);
                Importer.WriteLog("value : " + value);
                Importer.WriteLog("importer type : " + this.GetType().Name);
                Importer.WriteLog("component type : " + component.GetType().Name);
                Importer.WriteLog("exception type : " + exc.GetType().Name);
                Importer.WriteLog("exception message : " + exc.Message);
                Importer.WriteLog("exception source : " + exc.Source);
                Importer.WriteLog("exception stack trace : " + exc.StackTrace);
            }
        }

        private void BorderStyleHandler(string name, string value, ReportComponent component)
        {
            try
            {
                // Same side extraction as BorderColorHandler, with Style as the end marker:
                // BorderLeftStyle gives Substring(6, 4), which is Left.
                var position = name.Substring("Border".Length, name.IndexOf("Style") - "Border".Length);

                // Defaults kept by any code not matched below, including 0: a solid line of width
                // 1.
                var borderStyle = LineStyle.Solid;
                double borderWidth = 1;
                // Codes 1 to 6 give width 1 (1 and 6 solid, 2 dash, 3 dot, 4 dash-dot, 5
                // dash-dot-dot). 7 to 12 repeat that pattern at width 2, and 13 is solid at width
                // 3. For example, 9 yields Dot at width 2.
                switch (value)
                {
                    case "1":
                        {
                            break;
                        }
                    case "2":
                        {
                            borderStyle = LineStyle.Dash;
                            break;
                        }
                    case "3":
                        {
                            borderStyle = LineStyle.Dot;
                            break;
                        }
                    case "4":
                        {
                            borderStyle = LineStyle.DashDot;
                            break;
                        }
                    case "5":
                        {
                            borderStyle = LineStyle.DashDotDot;
                            break;
                        }
                    case "6":
                        {
                            break;
                        }
                    case "7":
                        {
                            borderWidth = 2;
                            break;
                        }
                    case "8":
                        {
                            borderWidth = 2;
                            borderStyle = LineStyle.Dash;
                            break;
                        }
                    case "9":
                        {
                            borderWidth = 2;
                            borderStyle = LineStyle.Dot;
                            break;
                        }
                    case "10":
                        {
                            borderWidth = 2;
                            borderStyle = LineStyle.DashDot;
                            break;
                        }
                    case "11":
                        {
                            borderWidth = 2;
                            borderStyle = LineStyle.DashDotDot;
                            break;
                        }
                    case "12":
                        {
                            borderWidth = 2;
                            break;
                        }
                    case "13":
                        {
                            borderWidth = 3;
                            break;
                        }
                }
                // Style and width are stored per side and only turned into a Border in Process.
                switch (position)
                {
                    case "Top":
                        {
                            topBorderLineStyle = borderStyle;
                            topBorderLineWidth = borderWidth;
                            break;
                        }
                    case "Left":
                        {
                            leftBorderLineStyle = borderStyle;
                            leftBorderLineWidth = borderWidth;
                            break;
                        }
                    case "Right":
                        {
                            rightBorderLineStyle = borderStyle;
                            rightBorderLineWidth = borderWidth;
                            break;
                        }
                    case "Bottom":
                        {
                            bottomBorderLineStyle = borderStyle;
                            bottomBorderLineWidth = borderWidth;
                            break;
                        }
                    default:
                        {
                            Importer.WriteLog("41---default---");
                            Importer.WriteLog("unknown border style");
                            Importer.WriteLog("visualcontrolimporter.bordercolorhandler");
                            Importer.WriteLog("name : " + name);
                            Importer.WriteLog("value : " + value);
                            Importer.WriteLog("position : " + position);
                            Importer.WriteLog("component type : " + component.GetType().Name);
                            Importer.WriteLog("importer type : " + this.GetType().Name);

                            break;
                        }
                }
            }
            catch (Exception exc)
            {
                // Logged and not rethrown; the side keeps its earlier style and width.
                Importer.WriteLog("43---catch---");
                Importer.WriteLog("could not parse border line style");
                Importer.WriteLog("visualcontrolimporter.borderstylehandler");
                Importer.WriteLog("name : " + name);
                Importer.WriteLog("value : " + value);
                Importer.WriteLog("importer type : " + this.GetType().Name);
                Importer.WriteLog("component type : " + component.GetType().Name);
                Importer.WriteLog("exception type : " + exc.GetType().Name);
                Importer.WriteLog("exception message : " + exc.Message);
                Importer.WriteLog("exception source : " + exc.Source);
                Importer.WriteLog("exception stack trace : " + exc.StackTrace);
            }
        }

        /// <summary>
        /// Parses a semicolon-separated list of name:value pairs. For example, font-family: Times;
        /// font-size: 12pt; font-weight: bold yields Times at 12 with bold On. Font and TextAlign
        /// are always set at the end, so a Style without font or alignment entries still sets Arial
        /// 10 and TopLeft. Public and virtual so subclasses can replace the parsing.
        /// </summary>
        public virtual void StyleHandler(string name, string value, ReportComponent component)
        {
            // Each mode starts at the enum's zero value. It becomes Off for none, stays unchanged
            // for normal, and becomes On for any other value, such as bold, italic or underline.
            FontStyleMode fontStyle = 0;
            FontStyleMode italic = 0;
            FontStyleMode underlined = 0;

            string fontName = "Arial";
            double fontSize = 10;
            ContentAlignment alignment = ContentAlignment.TopLeft;
            // Empty pieces, such as the one after a trailing semicolon, are skipped.
            string[] attrs = value.Split(';');
            foreach (string attr in attrs)
            {
                if (attr.Trim().Length == 0) continue;
                string[] attrDesc = attr.Split(':');
                // Entries with no colon or with more than one, such as font-family: a:b, split
                // into something other than two parts and are dropped without logging.
                if (attrDesc.Length == 2)
                {
                    string attrName = attrDesc[0].Trim();
                    string attrValue = attrDesc[1].Trim();


                    switch (attrName)
                    {
                        case "white-space":
                            {
                                break;
                            }
                        case "text-align":
                            {
                                // The running alignment is passed in and replaced, so text-align
                                // and vertical-align entries combine in the order they appear.
                                alignment = GetTextAlignment(attrValue, alignment);
                                break;
                            }
                        case "font-style":
                            {
                                if (attrValue == "none")
                                {
                                    italic = FontStyleMode.Off;
                                }
                                else if (attrValue != "normal")
                                {
                                    italic = FontStyleMode.On;
                                }
                                break;
                            }
                        case "color":
                            {
                                try
                                {
                                    // Text color goes to TextFill; a parse failure is logged and
                                    // TextFill is left as it was.
                                    Color color = ControlImporter.FromRgb(attrValue);
                                    Fill solidFill = new SolidFill(color);
                                    ObjectPropertySetter("TextFill", solidFill, component);
                                }
                                catch (Exception exc)
                                {
                                    Importer.WriteLog("19---catch---");
                                    Importer.WriteLog("could not parse text fill");
                                    Importer.WriteLog("visualcontrolimporter.stylehandler");
                                    Importer.WriteLog("name : " + attrName);
                                    Importer.WriteLog("value : " + attrValue);
                                    Importer.WriteLog("importer type : " + this.GetType().Name);
                                    Importer.WriteLog("component type : " + component.GetType().Name);
                                    Importer.WriteLog("exception type : " + exc.GetType().Name);
                                    Importer.WriteLog("exception message : " + exc.Message);
                                    Importer.WriteLog("exception source : " + exc.Source);
                                    Importer.WriteLog("exception stack trace : " + exc.StackTrace);
                                }
                                break;
                            }
                        case "font-weight":
                            {
                                if (attrValue == "none")
                                {
                                    fontStyle = FontStyleMode.Off;
                                }
                                else if (attrValue != "normal")
                                {
                                    fontStyle = FontStyleMode.On;
                                }
                                break;
                            }
                        case "background-color":
                            {
                                try
                                {
                                    // Sets Fill directly without touching fillColor, so a later
                                    // BackColor or BackStyle attribute replaces this fill.
                                    Color color = ControlImporter.FromRgb(attrValue);
                                    Fill solidFill = new SolidFill(color);
                                    ObjectPropertySetter("Fill", solidFill, component);
                                }
                                catch (Exception exc)
                                {
                                    Importer.WriteLog("20---catch---");
                                    Importer.WriteLog("could not parse background fill");
                                    Importer.WriteLog("visualcontrolimporter.stylehandler");
                                    Importer.WriteLog("name : " + attrName);
                                    Importer.WriteLog("value : " + attrValue);
                                    Importer.WriteLog("importer type : " + this.GetType().Name);
                                    Importer.WriteLog("component type : " + component.GetType().Name);
                                    Importer.WriteLog("exception type : " + exc.GetType().Name);
                                    Importer.WriteLog("exception message : " + exc.Message);
                                    Importer.WriteLog("exception source : " + exc.Source);
                                    Importer.WriteLog("exception stack trace : " + exc.StackTrace);
                                }
                                break;
                            }
                        case "font-size":
                            {
                                try
                                {
                                    // Requires a pt suffix: 10.5pt parses to 10.5 using the
                                    // invariant culture. Without pt, IndexOf returns -1, Substring
                                    // throws, and fontSize keeps its earlier value.
                                    int strSign = attrValue.IndexOf("pt");
                                    string fontSizeStr = attrValue.Substring(0, strSign);
                                    fontSize = Double.Parse(fontSizeStr, CultureInfo.InvariantCulture);
                                }
                                catch (Exception exc)
                                {
                                    Importer.WriteLog("21---catch---");
                                    Importer.WriteLog("could not parse font size");
                                    Importer.WriteLog("visualcontrolimporter.stylehandler");
                                    Importer.WriteLog("name : " + attrName);
                                    Importer.WriteLog("value : " + attrValue);
                                    Importer.WriteLog("importer type : " + this.GetType().Name);
                                    Importer.WriteLog("component type : " + component.GetType().Name);
                                    Importer.WriteLog("exception type : " + exc.GetType().Name);
                                    Importer.WriteLog("exception message : " + exc.Message);
                                    Importer.WriteLog("exception source : " + exc.Source);
                                    Importer.WriteLog("exception stack trace : " + exc.StackTrace);
                                }
                                break;
                            }
                        case "vertical-align":
                            {
                                alignment = GetVerticalAlignment(attrValue, alignment);
                                break;
                            }
                        case "font-family":
                            {
                                // Taken as written after trimming, including any spaces inside the
                                // name.
                                fontName = attrValue;
                                break;
                            }
                        case "text-decoration":
                            {
                                if (attrValue == "none")
                                {
                                    underlined = FontStyleMode.Off;
                                }
                                else if (attrValue != "normal")
                                {
                                    underlined = FontStyleMode.On;
                                }
                                break;
                            }
                        default:
                            {
                                // Unknown entry names are logged and otherwise ignored;
                                // white-space is the one listed name accepted with no effect.
                                Importer.WriteLog("10---default---");
                                Importer.WriteLog("unknown style entry");
                                Importer.WriteLog("visualcontrolimporter.stylehandler");
                                Importer.WriteLog("name : " + attrName);
                                Importer.WriteLog("value : " + attrValue);
                                Importer.WriteLog("component type : " + component.GetType().Name);
                                Importer.WriteLog("importer type : " + this.GetType().Name);

                                break;
                            }
                    }
                }
            }

            // fontSize is narrowed to float here.
            FontDescriptor fontDescriptor = new FontDescriptor(fontName, (float)fontSize, fontStyle, italic, underlined);
            ObjectPropertySetter("Font", fontDescriptor, component);
            ObjectPropertySetter("TextAlign", alignment, component);
        }

        private void BackStyleHandler(string name, string value, ReportComponent component)
        {
            try
            {
                switch (value)
                {
                    // Only 1 acts. It raises fillColor's alpha to 255 and reapplies the fill, so
                    // without a prior BackColor the transparent starting color turns into opaque
                    // white. Every other value leaves Fill as it is.
                    case "1":
                        {
                            fillColor = Color.FromArgb(255, fillColor);
                            Fill solidFill = new SolidFill(fillColor);
                            ObjectPropertySetter("Fill", solidFill, component);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            catch (Exception exc)
            {
                Importer.WriteLog("18---catch---");
                Importer.WriteLog("could not parse backstyle");
                Importer.WriteLog("visualcontrolimporter.backstylehandler");
                Importer.WriteLog("name : " + name);
                Importer.WriteLog("value : " + value);
                Importer.WriteLog("importer type : " + this.GetType().Name);
                Importer.WriteLog("component type : " + component.GetType().Name);
                Importer.WriteLog("exception type : " + exc.GetType().Name);
                Importer.WriteLog("exception message : " + exc.Message);
                Importer.WriteLog("exception source : " + exc.Source);
                Importer.WriteLog("exception stack trace : " + exc.StackTrace);
            }
        }

        private void ColorHandler(string name, string value, ReportComponent component)
        {
            try
            {
                // Keeps the current alpha and takes only RGB from FromRgb. Whether BackColor comes
                // before or after BackStyle 1, the result is an opaque fill of that color.
                fillColor = Color.FromArgb(fillColor.A, ControlImporter.FromRgb(value));
                Fill solidFill = new SolidFill(fillColor);
                ObjectPropertySetter("Fill", solidFill, component);
            }
            catch (Exception exc)
            {
                Importer.WriteLog("18---catch---");
                Importer.WriteLog("could not parse color");
                Importer.WriteLog("visualcontrolimporter.colorhandler");
                Importer.WriteLog("name : " + name);
                Importer.WriteLog("value : " + value);
                Importer.WriteLog("importer type : " + this.GetType().Name);
                Importer.WriteLog("component type : " + component.GetType().Name);
                Importer.WriteLog("exception type : " + exc.GetType().Name);
                Importer.WriteLog("exception message : " + exc.Message);
                Importer.WriteLog("exception source : " + exc.Source);
                Importer.WriteLog("exception stack trace : " + exc.StackTrace);
            }
        }

        /// <summary>
        /// Each name sets one field through TwipsToDocument; the rectangle itself is built only in
        /// Process.
        /// </summary>
        private void BoundsHandler(string name, string value, ReportComponent component)
        {
            switch (name)
            {
                case "Left":
                    {
                        left = TwipsToDocument(value);
                        break;
                    }
                case "Top":
                    {
                        top = TwipsToDocument(value);
                        break;
                    }
                case "Width":
                    {
                        width = TwipsToDocument(value);
                        break;
                    }
                case "Height":
                    {
                        height = TwipsToDocument(value);
                        break;
                    }
            }
        }

        private void HyperLinkHandler(string name, string value, ReportComponent component)
        {
            // Applied to GetControl() rather than to the component argument, with the raw
            // attribute string as the value.
            ObjectPropertySetter("Hyperlink", value, GetControl());
        }

        /// <summary>
        /// Maps the Type attribute value to an importer class, matched case-sensitively. Each
        /// listed class needs a public constructor taking (ContainerControl, Importer) for
        /// GetImporter to build it.
        /// </summary>
        static private Hashtable visualControls = new Hashtable();
        static VisualControlImporter()
        {
            visualControls.Add("AR.CustomControl", typeof(CustomControlImporter));
            visualControls.Add("AR.Label", typeof(LabelImporter));
            visualControls.Add("AR.Field", typeof(FieldImporter));
            visualControls.Add("AR.CheckBox", typeof(CheckBoxImporter));
            visualControls.Add("AR.Image", typeof(ImageImporter));
            visualControls.Add("AR.Line", typeof(LineImporter));
            visualControls.Add("AR.Shape", typeof(ShapeImporter));
            visualControls.Add("AR.RTF", typeof(RtfImporter));
            visualControls.Add("AR.Barcode", typeof(BarcodeImporter));
        }

        static public VisualControlImporter GetImporter(
            XmlElement element, ContainerControl container, Importer importer)
        {
            // Scans the attributes for Type. An unknown value, where the Hashtable returns null,
            // or a missing constructor only breaks out of the switch, and the loop goes on. The
            // method returns null when nothing matches, and a returned importer has not yet been
            // prepared.
            foreach (XmlAttribute attr in element.Attributes)
            {
                switch (attr.Name)
                {
                    case "Type":
                        {
                            Type importerType = (Type)visualControls[attr.Value];
                            if (importerType != null)
                            {
                                // GetConstructor with a type array searches public instance
                                // constructors only.
                                var importerConstructor = importerType.GetConstructor(new[] {
                                    typeof(ContainerControl), typeof(Importer)
                                });
                                if (importerConstructor != null)
                                {
                                    var controlImporter = (VisualControlImporter) importerConstructor.Invoke(new object[]
                                    {
                                        container, importer
                                    });

                                    return controlImporter;
                                }
                            }
                            break;
                        }

                }
            }
            return null;
        }
    }
}
