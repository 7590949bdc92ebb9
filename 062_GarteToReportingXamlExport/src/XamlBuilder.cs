/*
 * Builds XAML markup for report export as an XmlDocument and writes it to a stream, for
 * Silverlight, WPF and WinRT targets chosen through ExportType. A caller first makes a document
 * with CreateXamlDocument, then adds elements under the root through CreateChildElement and the
 * Write* helpers, and finally passes the document to SaveXamlDocument. Sizes arrive in the
 * report's internal unit or in points, are converted to pixels, and are printed through
 * ToFormattedString with two decimals in the invariant culture. WriteFill sends each fill to a
 * brush writer chosen by its type; for some pairs of fill type and export type the fill is instead
 * drawn into a bitmap, registered with the IXamlContext as an additional resource, and referenced
 * from an ImageBrush. The class keeps no state of its own between calls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using System.Globalization;

namespace GarteTo.Reporting.Xaml.Export
{
	/// <summary>Строитель файлов XAML.</summary>
	internal static class XamlBuilder
	{
		/// <summary>Символ формата, используемый в методах ToString при конвертации double в string.</summary>
		private const string FormatStringForDoubleToStringConverting = "F02";

		/// <summary>
		/// Gets extenders namespace based on export type.
		/// </summary>
		/// <param name="exportType">Document type.</param>
		/// <returns>Extenders namesapce.</returns>
	    public static string GetExtendersNamespace(ExportType exportType)
	    {
            // Silverlight and Slxap share one CLR namespace and assembly. WinRT uses the "using:"
            // form of XAML namespace mapping, which names only the namespace. Any other export
            // type falls through to the Silverlight mapping below the switch.
            switch (exportType)
            {
                case ExportType.Silverlight:
                case ExportType.Slxap:
                    return "clr-namespace:GarteTo.Reporting.Silverlight.Client.Extenders;assembly=GarteTo.Reporting.Silverlight.Client";
                case ExportType.Wpf:
                    return "clr-namespace:GarteTo.Reporting.WPF.Extenders;assembly=GarteTo.Reporting.WPF";
                case ExportType.WinRT:
                    return "using:GarteTo.WinRT.Viewer.Extenders";
            }
            return "clr-namespace:GarteTo.Reporting.Silverlight.Client.Extenders;assembly=GarteTo.Reporting.Silverlight.Client";
	    }

		/// <summary>
		/// Задает XML Namespace главного элемента.
		/// </summary>
	    public static string GetElementNamespace(ExportType exportType)
	    {
	        // Only Wpf gets the WPF presentation URI; every other type, WinRT included, gets the
	        // same URI as Silverlight.
	        switch (exportType)
	        {
	            case ExportType.Silverlight:
	            case ExportType.Slxap:
	                return "http://schemas.microsoft.com/client/2007";
	            case ExportType.Wpf:
	                return "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
	        }
	        return "http://schemas.microsoft.com/client/2007";
	    }

        /// <summary>Создает XML-документ и устанавливает заголовок файла.</summary>
        /// <param name="rootElementName">Имя корневого элемента XML.</param>
        /// <returns>Новый XML-документ.</returns>
        public static XmlDocument CreateXamlDocument(string rootElementName)
        {
            XmlDocument xmlDoc = new XmlDocument();

            // The root is created without a namespace, and the namespace declarations below are
            // added as plain attributes, so SaveXamlDocument emits them as literal text on the
            // root.
            XmlElement xmlElement = xmlDoc.CreateElement(rootElementName);
            xmlDoc.AppendChild(xmlElement);

            // This overload always declares the Silverlight default and extenders namespaces,
            // whatever the target; the overload taking ExportType picks target-specific URIs
            // instead.
            xmlElement.SetAttribute(string.Format("{0}:{1}", "xmlns", "x"), "http://schemas.microsoft.com/winfx/2006/xaml");
            xmlElement.SetAttribute("xmlns", "http://schemas.microsoft.com/client/2007");
            xmlElement.SetAttribute(string.Format("{0}:{1}", "xmlns", "extenders"), "clr-namespace:GarteTo.Reporting.Silverlight.Client.Extenders;assembly=GarteTo.Reporting.Silverlight.Client");

            return xmlDoc;
        }

		/// <summary>
		/// Создает xml document с указанным типом.
		/// </summary>
		/// <param name="rootElementName">Имя корневого элемента XML.</param>
		/// <param name="exportType">Тип документа.</param>
		/// <returns>Новый XML-документ.</returns>
	    public static XmlDocument CreateXamlDocument(string rootElementName, ExportType exportType)
        {
            XmlDocument xmlDoc = new XmlDocument();

            XmlElement xmlElement = xmlDoc.CreateElement(rootElementName);
            xmlDoc.AppendChild(xmlElement);

            xmlElement.SetAttribute(string.Format("{0}:{1}", "xmlns", "x"), "http://schemas.microsoft.com/winfx/2006/xaml");
            // The default and extenders namespaces follow the export type. Attributes that
            // WriteFillAsImageBrush and WriteHyperLink later place in
            // GetExtendersNamespace(exportType) therefore use the same URI string as the extenders
            // prefix declared here.
            xmlElement.SetAttribute("xmlns", GetElementNamespace(exportType));
			xmlElement.SetAttribute(string.Format("{0}:{1}", "xmlns", "extenders"), GetExtendersNamespace(exportType));
			
            return xmlDoc;
        }

        /// <summary>Сериализует XML-документ в поток.</summary>
        /// <param name="xmlDoc">XML-документ.</param>
        /// <param name="stream">Поток.</param>
        public static void SaveXamlDocument(XmlDocument xmlDoc, Stream stream)
        {
            // The writer is flushed but not disposed, which leaves the caller's stream open.
            // StreamWriter's default encoding is UTF-8 without a byte-order mark.
            StreamWriter writer = new StreamWriter(stream);

            // The root start tag is written by hand from its name and from each attribute's Name
            // and Value, so the namespace declarations set by CreateXamlDocument appear exactly as
            // given. No XML declaration is written.
            writer.Write(string.Format("<{0}", xmlDoc.DocumentElement.Name));

            foreach (XmlAttribute att in xmlDoc.DocumentElement.Attributes)
            {
                writer.Write(string.Format(" {0}=\"{1}\"", att.Name, att.Value));
            }

            writer.Write(">");
            // InnerXml supplies the serialized children, and the end tag then closes the root.
            writer.Write(xmlDoc.DocumentElement.InnerXml);
            writer.Write(string.Format("</{0}>", xmlDoc.DocumentElement.Name));

            writer.Flush();
        }

        /// <summary>Создает новый XMl-элемент в соответствии с правилами создания элементов Xaml.</summary>
        /// <param name="xmlElement">Дочрений XML-элемент.</param>
        /// <param name="elementName">Имя элемента.</param>
        /// <returns>XML-элемент.</returns>
        public static XmlElement CreateChildElement(XmlElement xmlElement, string elementName)
        {
            string prefix = null;
            string localName = elementName;
            string namespaceURI = null;

            // A name containing a colon is split at the first colon and given the parent's
            // namespace URI, e.g. "extenders:Foo" gives prefix "extenders" and local name "Foo". A
            // name without a colon gets no prefix and a null namespace, and this includes dotted
            // property-element names such as "Rectangle.Fill".
            if (elementName.Contains(":"))
            {
                prefix = elementName.Substring(0, elementName.IndexOf(":"));
                localName = elementName.Substring(elementName.IndexOf(":") + 1);
                namespaceURI = xmlElement.NamespaceURI;
            }

            return CreateChildElement(xmlElement, prefix, localName, namespaceURI);
        }

        /// <summary>Добавляет дочерний элемент.</summary>
        /// <param name="xmlElement">Дочрений XML-элемент.</param>
        /// <param name="prefix">Префикс.</param>
        /// <param name="localName">Имя элемента.</param>
        /// <param name="namespaceURI">URI пространства имён.</param>
        /// <returns>XML-элемент.</returns>
        public static XmlElement CreateChildElement(XmlElement xmlElement, string prefix, string localName, string namespaceURI)
        {
            // The parent's owner document creates the element, which is appended as the parent's
            // last child, so children appear in the order these calls are made.
            XmlElement newElement = xmlElement.OwnerDocument.CreateElement(prefix, localName, namespaceURI);
            xmlElement.AppendChild(newElement);

            return newElement;
        }

        /// <summary>Конвертирует внутренние размерные единицы в пиксели.</summary>
        /// <param name="value">Конвертируемое значение.</param>
        /// <returns>Значение в пикселях.</returns>
        public static string ConvertInternalUnitToPixel(double value)
        {
            // Values go through Unit.Convert and are formatted with two decimals; for example, a
            // converted value of 3.14159 becomes "3.14" and 2 becomes "2.00".
            return
                XamlBuilder.ToFormattedString(Unit.Convert(value, Unit.InternalUnit, Unit.Pixel));
        }

        /// <summary>
        /// Выполняет поворот указанного элемента на угол, указанный в параметре angle, относительно заданных координат.
        /// </summary>
        /// <param name="element">Элемент, который нужно вращать.</param>
        /// <param name="angle">Угол вращения.</param>
        /// <param name="centerX">X-координата точки вращения.</param>
        /// <param name="centerY">Y-координата точки вращения.</param>
        public static void Rotate(XmlElement element, int angle, double centerX, double centerY)
        {
            // A zero angle writes nothing, so unrotated elements carry no transform.
            if (angle != 0)
            {
                // The property element is named after the element, e.g.
                // "TextBlock.RenderTransform" for a TextBlock.
                XmlElement renderTransformElement =
                    CreateChildElement(element, element.Name + ".RenderTransform");

                XmlElement rotateTransformElement =
                    CreateChildElement(element, "RotateTransform");

                // The RotateTransform was first appended to the element itself. AppendChild moves
                // it into the RenderTransform element, because appending a node that already has a
                // parent removes it from its old place.
                renderTransformElement.AppendChild(rotateTransformElement);

                // The angle is the integer in degrees. The centre coordinates are written as
                // given, with no unit conversion.
                rotateTransformElement.SetAttribute("Angle", angle.ToString());
                rotateTransformElement.SetAttribute("CenterX", XamlBuilder.ToFormattedString(centerX));
                rotateTransformElement.SetAttribute("CenterY", XamlBuilder.ToFormattedString(centerY));
            }
        }

        /// <summary>Задает атрибуты записи о шрифте в соответствии с правилами построения знаков Xaml.</summary>
        /// <param name="element">Элемент, который сожержит информацию о шрифте.</param>
        /// <param name="fontDescriptor">Параметры шрифта.</param>
        /// <param name="xamlContext">Xaml-контекст.</param>
        public static void WriteFont(XmlElement element, FontDescriptor fontDescriptor, IXamlContext xamlContext)
        {
            // Style, weight and decoration attributes are set only when the mode is On; any other
            // mode leaves the attribute absent, so the XAML default applies.
            if (fontDescriptor.Italic == FontStyleMode.On)
            {
                element.SetAttribute("FontStyle", "Italic");
            }

            if (fontDescriptor.Bold == FontStyleMode.On)
            {
                element.SetAttribute("FontWeight", "Bold");
            }

            if (fontDescriptor.Underline == FontStyleMode.On)
            {
                element.SetAttribute("TextDecorations", "Underline");
            }

            // Font size is always written, converted from points to pixels.
            element.SetAttribute(
                "FontSize",
                    XamlBuilder.ToFormattedString(Unit.Convert(fontDescriptor.Size, Unit.Point, Unit.Pixel)));

            // The context may return a URL for the descriptor; when that is null or empty,
            // FamilyName is used for FontFamily instead.
            string url = xamlContext.GetUrl(fontDescriptor);

            if (String.IsNullOrEmpty(url))
            {
                url = fontDescriptor.FamilyName;
            }

            element.SetAttribute("FontFamily", url);
        }

        /// <summary>Конвертирует цвет в шестнадцатеричную строку формата #AARRGGBB.</summary>
        /// <param name="color">Конвертируемый цвет.</param>
        /// <returns>Строковое представление цвета.</returns>
        public static string ColorToHex(Color color)
        {
            // Each channel is printed as two uppercase hex digits in alpha, red, green, blue
            // order. For example, ARGB (255, 0, 128, 255) gives "#FF0080FF", and Color.Transparent
            // gives "#00FFFFFF".
            StringBuilder sb = new StringBuilder();

            sb.Append("#");
            sb.Append(color.A.ToString("X2"));
            sb.Append(color.R.ToString("X2"));
            sb.Append(color.G.ToString("X2"));
            sb.Append(color.B.ToString("X2"));

            return sb.ToString();
        }

        /// <summary>
        /// Writes a two-stop LinearGradientBrush inside a property element named
        /// elementName.fillName. The gradient axis passes through the centre of the element's box
        /// at grFill.Angle. Its length is set so that the lines perpendicular to it at both ends
        /// pass through the box corners farthest along that direction, which makes offsets 0 and 1
        /// cover the whole box. Points are in pixels measured from the box's top-left and are then
        /// shifted by xOffset and yOffset.
        /// </summary>
        private static void WriteLinearGradientFill(XmlElement element, Fill fill, string fillName, double xOffset, double yOffset, string elementName, VectorRectangle contentRectangle)
        {
            LinearGradientFill grFill = (LinearGradientFill)fill;

            // Both vectors start at half the box diagonal. sweptVector points opposite the fill
            // angle and becomes StartPoint; startVector points along the angle and becomes
            // EndPoint.
            Vector sweptVector =
                Vector.FromPolar(
                Math.Sqrt(Math.Pow(contentRectangle.Width / 2, 2) + Math.Pow(contentRectangle.Height / 2, 2)),
                    Vector.ToRadians(180 + grFill.Angle));
            Vector startVector =
                Vector.FromPolar(
                    Math.Sqrt(Math.Pow(contentRectangle.Width / 2, 2) + Math.Pow(contentRectangle.Height / 2, 2)),
                        Vector.ToRadians(grFill.Angle));

            // Taking absolute values folds the direction into the first quadrant, so one
            // projection length serves every angle.
            Vector absSweptVector = new Vector(Math.Abs(sweptVector.X), Math.Abs(sweptVector.Y));
            Vector offsetVector = absSweptVector.GetPerpendicular();

            // The axis from the origin is intersected with the line through the half-size corner
            // (Width/2, Height/2) that runs along the perpendicular, which projects that corner
            // onto the axis.
            Vector crossPoint =
                GarteTo.Framework.Geometry.GeometryUtilities.GetCrossPoint(
                    new Vector(0, 0),
                    new Vector(
                        Math.Abs(sweptVector.X),
                        Math.Abs(sweptVector.Y)),
                    new Vector(
                        contentRectangle.Width / 2,
                        contentRectangle.Height / 2),
                    new Vector(
                        contentRectangle.Width / 2 + offsetVector.X,
                        contentRectangle.Height / 2 + offsetVector.Y));


            // Example, taking an angle of 0 to point along positive X: a 100 x 50 box has a
            // half-diagonal of 55.90, the axis is the X axis, the cross point is (50, 0) and the
            // length is 50. This gives StartPoint (0, 25) and EndPoint (100, 25) before offsets.
            double cpLenght =
                Math.Sqrt(
                    Math.Pow(crossPoint.X, 2) +
                    Math.Pow(crossPoint.Y, 2));

            // Both ends get the projected length and keep their directions.
            sweptVector.Length = cpLenght;
            startVector.Length = cpLenght;

            // Adding the half size moves the centre-based vectors into the box's own coordinates,
            // where (0, 0) is its top-left; contentRectangle.X and Y play no part.
            System.Windows.Point start =
                new System.Windows.Point(
                    sweptVector.X + contentRectangle.Width / 2,
                    sweptVector.Y + contentRectangle.Height / 2);

            System.Windows.Point end =
                new System.Windows.Point(
                    startVector.X + contentRectangle.Width / 2,
                    startVector.Y + contentRectangle.Height / 2);

            // Subtracting the offsets expresses the points relative to the element that owns the
            // brush when the fill sits at an offset from it.
            start.X -= xOffset;
            start.Y -= yOffset;

            end.X -= xOffset;
            end.Y -= yOffset;

            XmlElement fillElement =
                CreateChildElement(
                element, elementName + "." + fillName);

            XmlElement lgbElement =
                CreateChildElement(
                fillElement, "LinearGradientBrush");

            // With Absolute mapping, the brush reads StartPoint and EndPoint as coordinates in the
            // element's own space rather than as fractions of its bounds, which is why pixel
            // values are written.
            lgbElement.SetAttribute("MappingMode", "Absolute");
            lgbElement.SetAttribute(
                "StartPoint",
                    string.Format("{0},{1}", XamlBuilder.ToFormattedString(start.X), XamlBuilder.ToFormattedString(start.Y)));
            lgbElement.SetAttribute(
                "EndPoint",
                    string.Format("{0},{1}", XamlBuilder.ToFormattedString(end.X), XamlBuilder.ToFormattedString(end.Y)));


            // Exactly two stops are written: StartColor at offset 0 and EndColor at offset 1.
            XmlElement gsCollectionElement =
                CreateChildElement(
                    lgbElement, "LinearGradientBrush" + "." + "GradientStops");

            XmlElement gsElement =
                CreateChildElement(
                gsCollectionElement, "GradientStop");

            gsElement.SetAttribute("Offset", "0");
            gsElement.SetAttribute("Color", XamlBuilder.ColorToHex(grFill.StartColor));

            gsElement = CreateChildElement(gsCollectionElement, "GradientStop");

            gsElement.SetAttribute("Offset", "1");
            gsElement.SetAttribute("Color", XamlBuilder.ColorToHex(grFill.EndColor));
        }

        /// <summary>
        /// Writes a multi-stop gradient along the same axis that WriteLinearGradientFill uses.
        /// WinRT, and Wpf when the fill is a ConicalFill, take the image-brush path instead and
        /// return before any gradient markup is written.
        /// </summary>
        private static void WriteMultiGradientFill(XmlElement element, Fill fill, string fillName, double xOffset, double yOffset, string elementName, VectorRectangle contentRectangle, IXamlContext context)
        {
            if (context.ExportType == ExportType.WinRT)
            {
                WriteFillAsImageBrush(element, elementName, fillName, fill, contentRectangle, context);
                return;
            }
            if ((context.ExportType == ExportType.Wpf) && (fill is ConicalFill))
            {
                WriteFillAsImageBrush(element, elementName, fillName, fill, contentRectangle, context);
                return;
            }
            MultiGradientFill grFill = (MultiGradientFill)fill;

            // This axis computation repeats WriteLinearGradientFill step for step, so both
            // gradient kinds line up only while the two copies stay identical.
            Vector sweptVector =
                Vector.FromPolar(
                    Math.Sqrt(Math.Pow(contentRectangle.Width / 2, 2) + Math.Pow(contentRectangle.Height / 2, 2)),
                        Vector.ToRadians(180 + grFill.Angle));
            Vector startVector =
                Vector.FromPolar(
                    Math.Sqrt(Math.Pow(contentRectangle.Width / 2, 2) + Math.Pow(contentRectangle.Height / 2, 2)),
                        Vector.ToRadians(grFill.Angle));

            Vector absSweptVector = new Vector(Math.Abs(sweptVector.X), Math.Abs(sweptVector.Y));
            Vector offsetVector = absSweptVector.GetPerpendicular();

            Vector crossPoint =
                GarteTo.Framework.Geometry.GeometryUtilities.GetCrossPoint(
                    new Vector(0, 0),
                    new Vector(
                        Math.Abs(sweptVector.X),
                        Math.Abs(sweptVector.Y)),
                    new Vector(
                        contentRectangle.Width / 2,
                        contentRectangle.Height / 2),
                    new Vector(
                        contentRectangle.Width / 2 + offsetVector.X,
                        contentRectangle.Height / 2 + offsetVector.Y));


            double cpLenght =
                Math.Sqrt(
                    Math.Pow(crossPoint.X, 2) +
                    Math.Pow(crossPoint.Y, 2));

            sweptVector.Length = cpLenght;
            startVector.Length = cpLenght;

            System.Windows.Point start =
                new System.Windows.Point(
                    sweptVector.X + contentRectangle.Width / 2,
                    sweptVector.Y + contentRectangle.Height / 2);

            System.Windows.Point end =
                new System.Windows.Point(
                    startVector.X + contentRectangle.Width / 2,
                    startVector.Y + contentRectangle.Height / 2);

            start.X -= xOffset;
            start.Y -= yOffset;

            end.X -= xOffset;
            end.Y -= yOffset;

            XmlElement fillElement =
                CreateChildElement(
                    element, elementName + "." + fillName);

            XmlElement lgbElement =
                CreateChildElement(
                    fillElement, "LinearGradientBrush");

            lgbElement.SetAttribute("MappingMode", "Absolute");

            lgbElement.SetAttribute(
                "StartPoint",
                    string.Format("{0},{1}", XamlBuilder.ToFormattedString(start.X), XamlBuilder.ToFormattedString(start.Y)));

            lgbElement.SetAttribute(
                "EndPoint",
                    string.Format("{0},{1}", XamlBuilder.ToFormattedString(end.X), XamlBuilder.ToFormattedString(end.Y)));

            XmlElement gsCollectionElement =
                CreateChildElement(
                    lgbElement, "LinearGradientBrush" + "." + "GradientStops");

            XmlElement gsElement =
                CreateChildElement(
                    gsCollectionElement, "GradientStop");

            // The stop list is framed by transparent stops at 0 and 1, so the brush blends from
            // transparent to the first colour and from the last colour back to transparent.
            gsElement.SetAttribute("Offset", "0");

            gsElement.SetAttribute("Color", XamlBuilder.ColorToHex(Color.Transparent));

            // Colours are emitted in list order, and each Portion is used as its offset with no
            // sorting or range check here. Portions are printed with two decimals, so portions
            // closer together than 0.01 can print as equal offsets.
            for (int i = 0; i < grFill.Colors.Count; i++)
            {
                gsElement =
                    CreateChildElement(
                        gsCollectionElement, "GradientStop");


                gsElement.SetAttribute("Offset", XamlBuilder.ToFormattedString(grFill.Colors[i].Portion));
                gsElement.SetAttribute("Color", XamlBuilder.ColorToHex(grFill.Colors[i].Color));
            }	// i

            gsElement = CreateChildElement(gsCollectionElement, "GradientStop");

            gsElement.SetAttribute("Offset", "1");
            gsElement.SetAttribute("Color", XamlBuilder.ColorToHex(Color.Transparent));
        }

        /// <summary>
        /// Writes a two-stop RadialGradientBrush whose origin and centre are the same point. That
        /// point is moved from the box centre toward sphericalFile.Angle by Delta times half the
        /// box diagonal. On WinRT the fill is drawn through WriteFillAsImageBrush instead.
        /// </summary>
        private static void WriteSphericalFill(XmlElement element, Fill fill, string fillName, double xOffset, double yOffset, string elementName, VectorRectangle contentRectangle, IXamlContext context)
        {
            SphericalFill sphericalFile = (SphericalFill)fill;

            if (context.ExportType == ExportType.WinRT)
            {
                WriteFillAsImageBrush(element, elementName, fillName, sphericalFile, contentRectangle, context);
                return;
            }

            XmlElement fillElement =
                CreateChildElement(
                    element, elementName + "." + fillName);

            element.AppendChild(fillElement);

            XmlElement radialBrushElement =
                CreateChildElement(
                    fillElement, "RadialGradientBrush");

            radialBrushElement.SetAttribute("MappingMode", "Absolute");

            double delta =
                Math.Sqrt(
                    Math.Pow(contentRectangle.Width / 2, 2) +
                    Math.Pow(contentRectangle.Height / 2, 2)) * sphericalFile.Delta;

            // Subtracting at an angle of Angle minus 180 degrees is the same as adding at Angle,
            // since cos and sin change sign over 180 degrees; dividing by 180/π turns degrees into
            // radians. Example: a 100 x 50 box with Delta 0.5 and Angle 0 gives a delta of 27.95
            // and an origin of (77.95, 25).
            System.Windows.Point start =
                new System.Windows.Point(
                    (contentRectangle.Width / 2) - delta * Math.Cos((sphericalFile.Angle - 180) / (180 / Math.PI)),
                    (contentRectangle.Height / 2) - delta * Math.Sin((sphericalFile.Angle - 180) / (180 / Math.PI)));

            start.X -= xOffset;
            start.Y -= yOffset;

            // These points use a space between X and Y, a form XAML accepts just as it accepts the
            // comma used by the linear brushes.
            radialBrushElement.SetAttribute(
                "GradientOrigin", string.Format("{0} {1}", XamlBuilder.ToFormattedString(start.X), XamlBuilder.ToFormattedString(start.Y)));
            radialBrushElement.SetAttribute(
                "Center", string.Format("{0} {1}", XamlBuilder.ToFormattedString(start.X), XamlBuilder.ToFormattedString(start.Y)));

            // The offsets are added back, so these are squared distances from the origin to each
            // of the four box corners in box coordinates.
            double d0 = Math.Pow(start.X + xOffset, 2) + Math.Pow(start.Y + yOffset, 2);
            double d1 = Math.Pow(start.X + xOffset - contentRectangle.Width, 2) + Math.Pow(start.Y + yOffset, 2);
            double d2 = Math.Pow(start.X + xOffset, 2) + Math.Pow(start.Y + yOffset - contentRectangle.Height, 2);
            double d3 = Math.Pow(start.X + xOffset - contentRectangle.Width, 2) + Math.Pow(start.Y + yOffset - contentRectangle.Height, 2);


            // The radius is the distance to the farthest corner, so the outer stop reaches the
            // whole box. In the example above, the farthest corners are (0, 0) and (0, 50), which
            // gives about 81.86.
            double r = Math.Sqrt(Math.Max(Math.Max(d0, d1), Math.Max(d2, d3)));

            radialBrushElement.SetAttribute(
                "RadiusX", XamlBuilder.ToFormattedString(r));
            radialBrushElement.SetAttribute(
                "RadiusY", XamlBuilder.ToFormattedString(r));

            XmlElement gsCollectionElement =
                CreateChildElement(
                    radialBrushElement, "RadialGradientBrush" + "." + "GradientStops");

            XmlElement gsElement =
                CreateChildElement(
                    gsCollectionElement, "GradientStop");

            // The colours are reversed compared with the linear brush: EndColor sits at the origin
            // and StartColor at the rim.
            gsElement.SetAttribute("Offset", "0");
            gsElement.SetAttribute("Color", XamlBuilder.ColorToHex(sphericalFile.EndColor));

            gsElement = CreateChildElement(gsCollectionElement, "GradientStop");

            gsElement.SetAttribute("Offset", "1");
            gsElement.SetAttribute("Color", XamlBuilder.ColorToHex(sphericalFile.StartColor));
        }

        /// <summary>
        /// Draws a fill into a bitmap the size of the box, truncating Width and Height to whole
        /// pixels. The brush is created for a rectangle at (0, 0) of the bitmap's size, so the
        /// fill's geometry is laid out in bitmap space. A box under one pixel in either dimension
        /// truncates to 0, which the Bitmap constructor rejects with an ArgumentException.
        /// </summary>
        private static Bitmap CreateFilledImageBitmap(Fill fill, VectorRectangle contentRectangle)
        {
            Bitmap resultImage = new Bitmap((int)contentRectangle.Width, (int)contentRectangle.Height);

            // The using block disposes the Graphics, while the bitmap itself is returned to the
            // caller.
            using (Graphics graph =
                Graphics.FromImage(resultImage))
            {
                graph.FillRectangle(
                    fill.CreateBrush((VectorRectangle)new System.Drawing.Rectangle(0, 0, resultImage.Width, resultImage.Height)),
                    new System.Drawing.Rectangle(0, 0, resultImage.Width, resultImage.Height));
            }

            return resultImage;
        }

		/// <summary>Задает атрибуты записи о заполнении элемента в соответствии с правилами построения знаков Xaml.</summary>
		/// <param name="element">Элемент, который сожержит информацию о заполнении.</param>
		/// <param name="location">Координаты элемента.</param>
		/// <param name="size">Размер элемента.</param>
		/// <param name="fill">Информация о заполнении.</param>
		/// <param name="fillName">Название заполнения</param>
		/// <param name="xOffset">Смещение Fill элемента по оси Х относительно ControlElement.</param>
		/// <param name="yOffset">Смещение Fill элемента по оси Y относительно ControlElement.</param>
        public static void WriteFill(XmlElement element, Vector location, Vector size, Fill fill, string fillName, double xOffset, double yOffset, IXamlContext context)
        {
            // Captured here so that property-element names such as "Rectangle.Fill" are built from
            // the element's own tag name.
            string elementName = element.Name;

            // A null or empty fill is replaced by a default: transparent when the property is
            // "Fill" and black for any other name. For example, fillName "Fill" with a null fill
            // writes Fill="#00FFFFFF".
            Fill rcFill = !Fill.IsNullOrEmpty(fill) ? fill :
                (fillName.Equals("Fill") ? new SolidFill(Color.Transparent) : new SolidFill(Color.Black));

            if (rcFill != null)
            {
                // An EmptyFill writes no attribute and no child.
                if (rcFill is EmptyFill)
                {
                    return;
                }

                VectorRectangle contentRectangle = new VectorRectangle();	// координаты и размер элемента

                // Location and size are converted to pixels. The brush writers use only Width and
                // Height, measuring from the box's top-left and placing the brush with xOffset and
                // yOffset.
                contentRectangle.X = Unit.Convert(location.X, Unit.InternalUnit, Unit.Pixel);
                contentRectangle.Y = Unit.Convert(location.Y, Unit.InternalUnit, Unit.Pixel);

                contentRectangle.Width = Unit.Convert(size.Width, Unit.InternalUnit, Unit.Pixel);
                contentRectangle.Height = Unit.Convert(size.Height, Unit.InternalUnit, Unit.Pixel);

                // A solid colour becomes a plain attribute, while every other handled type writes
                // a property element. Fill types not matched below write nothing.
                if (rcFill is SolidFill)
                {
                    SolidFill solidFill = (SolidFill)rcFill;
                    element.SetAttribute(fillName, XamlBuilder.ColorToHex(solidFill.Color));
                }
                else if (rcFill is LinearGradientFill)
                {
                    WriteLinearGradientFill(element, rcFill, fillName, xOffset, yOffset, elementName, contentRectangle);
                }
                else if (rcFill is MultiGradientFill)
                {
                    WriteMultiGradientFill(element, rcFill, fillName, xOffset, yOffset, elementName, contentRectangle, context);
                }
                else if (rcFill is SphericalFill)
                {
                    WriteSphericalFill(element, rcFill, fillName, xOffset, yOffset, elementName, contentRectangle, context);
                }
                else if (rcFill is HatchFill)
                {
                    WriteHatchFill(element, elementName, fillName, rcFill as HatchFill, contentRectangle, context);
                }
            }
        }

        /// <summary>
        /// Replaces a fill with a bitmap brush. The fill is drawn by CreateFilledImageBitmap and
        /// registered with the context, and the ID that comes back is referenced from an ImageBrush
        /// inside the elementName.fillName property element.
        /// </summary>
        private static void WriteFillAsImageBrush(XmlElement element, string elementName, string fillName, Fill fill, VectorRectangle contentRectangle, IXamlContext context)
        {
            XmlElement fillElement =
                XamlBuilder.CreateChildElement(
                    element, elementName + "." + fillName);

            element.AppendChild(fillElement);

            XmlElement fbElement =
                XamlBuilder.CreateChildElement(
                    fillElement, "ImageBrush");

            // On WinRT the ID is not put in ImageSource. Instead, three attributes in the WinRT
            // extenders namespace carry the document ID, the resource ID and a flag marking the
            // resource as additional.
            if (context.ExportType == ExportType.WinRT)
            {
                string imageBrushResourceID = context.RegisterAdditionalResource(CreateFilledImageBitmap(fill, contentRectangle));

                fbElement.SetAttribute("ReportImageInfo.DocumentID", GetExtendersNamespace(context.ExportType),
                    context.GetDocumentID());
                fbElement.SetAttribute("ReportImageInfo.ResourceID", GetExtendersNamespace(context.ExportType),
                    imageBrushResourceID);

                fbElement.SetAttribute("ReportImageInfo.IsAdditionalResource", GetExtendersNamespace(context.ExportType), "true");
            }
            else
            {
                // For other targets, the resource ID string itself becomes the ImageSource value.
                string imageBrushResourceID = context.RegisterAdditionalResource(CreateFilledImageBitmap(fill, contentRectangle));

                fbElement.SetAttribute("ImageSource", imageBrushResourceID);
            }
        }

        private static void WriteHatchFill(XmlElement element, string elementName, string fillName, HatchFill hatchFill, VectorRectangle contentRectangle, IXamlContext context)
        {
            // Hatch fills are drawn only on WinRT and Wpf, always as an image brush. For
            // Silverlight and Slxap nothing is written, so the element gets no brush for this
            // property.
            if ((context.ExportType == ExportType.WinRT) || (context.ExportType == ExportType.Wpf))
            {
                WriteFillAsImageBrush(element, elementName, fillName, hatchFill, contentRectangle, context);
            }
        }

        /// <summary>Задает границы объекта.</summary>
        /// <param name="xmlElement">Объект XML, в котором необходимо разместить границы.</param>
        /// <param name="margins">Границы.</param>
        public static void WriteMargin(XmlElement xmlElement, Margins margins)
        {
            // Empty margins write no Margin attribute at all.
            if (margins.IsEmpty)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();

            // Each side is converted and formatted before the comparison below, so the printed
            // two-decimal strings are what get compared.
            string left = XamlBuilder.ConvertInternalUnitToPixel(margins.Left);
            string top = XamlBuilder.ConvertInternalUnitToPixel(margins.Top);
            string right = XamlBuilder.ConvertInternalUnitToPixel(margins.Right);
            string bottom = XamlBuilder.ConvertInternalUnitToPixel(margins.Bottom);

            // Four equal strings collapse into the single-value form, e.g. "5.00". Otherwise the
            // sides are written as left, top, right, bottom, the order a XAML Thickness expects,
            // e.g. "5.00,0.00,5.00,0.00".
            if (left == top && top == right && right == bottom)
            {
                sb.Append(left);
            }
            else
            {
                sb.Append(left);
                sb.Append(",");
                sb.Append(top);
                sb.Append(",");
                sb.Append(right);
                sb.Append(",");
                sb.Append(bottom);
            }

            xmlElement.SetAttribute("Margin", sb.ToString());
        }

        public static void WriteHyperLink(XmlElement pageTag, XamlExportFilter exportFilter, ReportControl reportControl)
        {
            // A null or empty Hyperlink writes nothing.
            if (!String.IsNullOrEmpty(reportControl.Hyperlink))
            {
                if (exportFilter.ExportType == ExportType.WinRT)
                {
                    // WinRT gets the trimmed link as an extenders attribute, with no anchor
                    // lookup.
                    pageTag.SetAttribute("ActionInfo.Value", GetExtendersNamespace(exportFilter.ExportType), reportControl.Hyperlink.Trim());
                }
                else
                {
                    // Other targets store the link in Tag. A link starting with '#' is looked up
                    // through the export filter's GetAnchorControl, and a null result is written
                    // as an empty Tag. A link made only of spaces passes the check above and also
                    // ends up as an empty Tag.
                    string hyperlink = reportControl.Hyperlink.Trim();
                    if ((hyperlink.Length > 0) && (hyperlink[0] == '#'))
                    {
                        hyperlink = exportFilter.GetAnchorControl(hyperlink);
                    }

                    pageTag.SetAttribute("Tag", hyperlink ?? "");
                }
            }
        }

		/// <summary>Конвертирует размерную единицу в строку с фиксированной точностью скобочек.</summary>
		/// <param name="value">Конвертируемое значение.</param>
		/// <returns>Строку с заданой точностью от начала и до конца.</returns>
		public static string ToFormattedString(double value)
		{
			// F02 prints fixed-point with exactly two decimals, and the invariant culture keeps
			// '.' as the decimal point, because commas separate values in the point and thickness
			// lists built from these strings. Rounding happens here, e.g. 0.004 prints as "0.00".
			return value.ToString(FormatStringForDoubleToStringConverting, CultureInfo.InvariantCulture);
		}

		/// <summary>Конвертирует размерную единицу в строку с фиксированной точностью скобочек.</summary>
		/// <param name="value">Конвертируемое значение.</param>
		/// <returns>Строку с заданой точностью от начала и до конца.</returns>
		public static string ToFormattedString(VectorRectangle value)
		{
			// Writes Left, Top, Width and Height with two decimals each; for example, a rectangle
			// at (1, 2) of size 30 x 40 gives "1.00,2.00,30.00,40.00".
			return
				string.Format(
					"{0},{1},{2},{3}",
						value.Left.ToString(FormatStringForDoubleToStringConverting, CultureInfo.InvariantCulture),
						value.Top.ToString(FormatStringForDoubleToStringConverting, CultureInfo.InvariantCulture),
						value.Width.ToString(FormatStringForDoubleToStringConverting, CultureInfo.InvariantCulture),
						value.Height.ToString(FormatStringForDoubleToStringConverting, CultureInfo.InvariantCulture));
		}

        /// <summary>Конвертирует размерную единицу в строку с фиксированной точностью скобочек.</summary>
        /// <param name="t">Конвертируемое значение.</param>
        /// <returns>Строку с заданой точностью от начала и до конца.</returns>
		public static string ToFormattedString(System.Windows.Media.Transform t)
		{
			// Any transform other than a MatrixTransform is replaced by one built from its Value
			// matrix, so the output is always the matrix form, and an identity matrix prints as
			// "Identity". Any ';' separators are then turned into commas.
			if (t.GetType() != typeof(System.Windows.Media.MatrixTransform))
				t = new System.Windows.Media.MatrixTransform(t.Value);
			return t.ToString(CultureInfo.InvariantCulture).Replace(";", ",");
		}

        /// <summary>Отрисовывает прямую линию, проведённую внутрь прямоугольника.</summary>
        /// <param name="pageTag">XML-элемент, который содержит все элементы страницы.</param>
        /// <param name="x1">Координата Х начала линии.</param>
        /// <param name="y1">Координата Y начала линии.</param>
        /// <param name="x2">Координата Х конца линии.</param>		
        /// <param name="y2">Координата Y конца линии.</param>
		/// <param name="borderLine">Информация о виде линии.</param>
		/// <param name="streachLenght">Длина на которую нужно растянуть линию</param>
        /// <returns>Элемент Line.</returns>
        public static XmlElement WriteInsribedLine(XmlElement pageTag, double x1, double y1, double x2, double y2, BorderLine borderLine, double streachLenght)
        {
            // A line with style None produces no element and returns null, so callers have to
            // check the result.
            if (borderLine.Style != LineStyle.None)
            {
                XmlElement lineElement = XamlBuilder.CreateChildElement(pageTag, "Line");

                // The Line is placed on its Canvas by its bounding box, and its end points are
                // then given relative to that box.
                double left = Math.Min(x1, x2);
                double top = Math.Min(y1, y2);
                double w = Math.Abs(x1 - x2);
                double h = Math.Abs(y1 - y2);

                double delta1 = x1 - left;
                double delta2 = x2 - left;
                double h1 = y1 - top;
                double h2 = y2 - top;

                // The box is widened by half the stroke width on each side, and the end points are
                // shifted inward by the same half width, so a thick stroke is not cut off at the
                // box edge. borderLine.Width is taken as pixels. Example: with a 2 px stroke,
                // Canvas.Left is 1 px left of the line, Width is the span plus 2 px, and X1 is 1
                // px in from the box edge.
                lineElement.SetAttribute("Canvas.Left", XamlBuilder.ConvertInternalUnitToPixel(left - Unit.ToInternalUnit(borderLine.Width / 2, Unit.Pixel)));
                lineElement.SetAttribute("Canvas.Top", XamlBuilder.ConvertInternalUnitToPixel(top - Unit.ToInternalUnit(borderLine.Width / 2, Unit.Pixel)));
                lineElement.SetAttribute("Width", XamlBuilder.ConvertInternalUnitToPixel(w + Unit.ToInternalUnit(borderLine.Width, Unit.Pixel)));
                lineElement.SetAttribute("Height", XamlBuilder.ConvertInternalUnitToPixel(h + Unit.ToInternalUnit(borderLine.Width, Unit.Pixel)));
                // LeftToRight keeps X coordinates from being mirrored when the line sits inside a
                // right-to-left container.
                lineElement.SetAttribute("FlowDirection", "LeftToRight");
                lineElement.SetAttribute("X1", XamlBuilder.ConvertInternalUnitToPixel(delta1 + Unit.ToInternalUnit(borderLine.Width / 2, Unit.Pixel)));
                // Only the Y ends use streachLenght, in pixels after conversion: it is subtracted
                // from Y1 and added to Y2. The Height written above does not include it.
                lineElement.SetAttribute("Y1", XamlBuilder.ToFormattedString(Unit.Convert(h1 + Unit.ToInternalUnit((borderLine.Width / 2), Unit.Pixel), Unit.InternalUnit, Unit.Pixel) - streachLenght));

                lineElement.SetAttribute("X2", XamlBuilder.ConvertInternalUnitToPixel(delta2 + Unit.ToInternalUnit(borderLine.Width / 2, Unit.Pixel)));
                lineElement.SetAttribute("Y2", XamlBuilder.ToFormattedString(Unit.Convert(h2 + Unit.ToInternalUnit((borderLine.Width / 2), Unit.Pixel), Unit.InternalUnit, Unit.Pixel) + streachLenght));

                WriteLineStyle(lineElement, borderLine);

                return lineElement;
            }
            else
            {
                return null;
            }
        }

        /// <summary>Отрисовывает прямую линию.</summary>
        /// <param name="pageTag">XML-элемент, который содержит все элементы страницы.</param>
        /// <param name="x1">Координата Х начала линии.</param>
        /// <param name="y1">Координата Y начала линии.</param>
        /// <param name="x2">Координата Х конца линии.</param>		
        /// <param name="y2">Координата Y конца линии.</param>		
		/// <param name="borderLine">Информация о линии.</param>
        /// <returns>Элемент Line.</returns>
        public static XmlElement WriteLine(XmlElement pageTag, double x1, double y1, double x2, double y2, BorderLine borderLine)
        {
            // Unlike WriteInsribedLine, the coordinates are written straight as pixel X1, Y1, X2
            // and Y2, with no Canvas placement or stroke padding; a None style returns null.
            if (borderLine.Style != LineStyle.None)
            {
                XmlElement lineElement =
                    CreateChildElement(pageTag, "Line");

                lineElement.SetAttribute("X1", XamlBuilder.ConvertInternalUnitToPixel(x1));
                lineElement.SetAttribute("Y1", XamlBuilder.ConvertInternalUnitToPixel(y1));

                lineElement.SetAttribute("X2", XamlBuilder.ConvertInternalUnitToPixel(x2));
                lineElement.SetAttribute("Y2", XamlBuilder.ConvertInternalUnitToPixel(y2));

                WriteLineStyle(lineElement, borderLine);

                return lineElement;
            }
            else
            {
                return null;
            }
        }

        /// <summary>Отрисовывает многоугольник.</summary>
        /// <param name="element">Элемент, который содержит данный многоугольник.</param>
        /// <param name="color">Заливка многоугольника.</param>
        /// <param name="coordinates">Координаты точек многоугольника.</param>        
		public static void WritePolygon(XmlElement element, Color color, params double[] coordinates)
		{
            XmlElement polygon = CreateChildElement(element, "Polygon");
			element.AppendChild(polygon);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();           
            // Coordinates are a flat list of alternating X and Y values in internal units. Each is
            // converted to pixels, and all are joined with commas; for example, (0, 0, 10, 0, 10,
            // 10) in pixels gives "0.00,0.00,10.00,0.00,10.00,10.00". The count is passed through
            // as it is.
            for (int i = 0; i < coordinates.Length; i++)
            {
                sb.Append(ConvertInternalUnitToPixel(coordinates[i]));                
                if (i < coordinates.Length - 1)
                    sb.Append(",");
            }

            polygon.SetAttribute("Points", sb.ToString());
			// The polygon is filled with the colour and gets no stroke here.
			polygon.SetAttribute("Fill", XamlBuilder.ColorToHex(color));
		}

        /// <summary>Задаёт вид линии.</summary>
        /// <param name="element">Элемент, который содержит линиию.</param>
        /// <param name="borderLine">Информация о виде линии.</param>
        public static void WriteLineStyle(XmlElement element, BorderLine borderLine)
        {
            element.SetAttribute(
                "Stroke", XamlBuilder.ColorToHex(borderLine.Color));

            // StrokeThickness is at least 1 and is printed with the invariant culture rather than
            // the two-decimal format, so a width of 0.5 writes "1".
            element.SetAttribute(
                "StrokeThickness",
                    Math.Max(1, borderLine.Width).ToString(CultureInfo.InvariantCulture));

            // Dash arrays are measured in multiples of the stroke thickness, so patterns scale
            // with line width. Any style not listed writes no StrokeDashArray.
            switch (borderLine.Style)
            {
                case LineStyle.Dot:
                    {
                        element.SetAttribute(
                            "StrokeDashArray", "1");
                        break;
                    }
                case LineStyle.Dash:
                    {
                        element.SetAttribute(
                            "StrokeDashArray", "3 1");
                        break;
                    }
                case LineStyle.DashDot:
                    {
                        element.SetAttribute(
                            "StrokeDashArray", "3 1 1 1");
                        break;
                    }
                case LineStyle.DashDotDot:
                    {
                        element.SetAttribute(
                            "StrokeDashArray", "3 1 1 1 1 1");
                        break;
                    }
            }
        }       
	}
}
