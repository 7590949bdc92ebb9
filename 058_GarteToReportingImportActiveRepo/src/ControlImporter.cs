/*
 * Turns one XML element of an ActiveReports-style layout into properties and children of a report
 * component, using the shared importer for logging. Import calls Prepare and then Process. Process
 * runs through the element's attributes and child nodes and looks up a delegate for each name in
 * two hashtables that subclasses fill, falling back to handlers that only log. The setter helpers
 * write properties by reflection, turning twip strings into document units and "1" into true.
 * GetControl() is called anew for every attribute and child, so each handler acts on whatever
 * component it returns at that moment.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Collections;
using System.Reflection;
using System.Globalization;

using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
  /// <summary>
  /// Базовый класс для создания объекта отчета
  /// </summary>
  internal abstract class ControlImporter
  {
    /// <summary>
    /// Shared importer, set once by the constructor; every diagnostic in this class goes through
    /// its WriteLog.
    /// </summary>
    private Importer importer;
    protected Importer Importer { get { return importer; } }

    /// <summary>
    /// Конструктор базового класса
    /// </summary>
    /// <param name="importer">Объект-импортер</param>
    public ControlImporter(Importer importer)
    {
        this.importer = importer;
    }

    /// <summary>
    /// Метод, подготавливающий объект отчета для добавления компонента
    /// Если метод не реализован, то компонент является корневым и он уже существует
    /// </summary>
    public abstract void Prepare();

    /// <summary>
    /// Создает объект компонента и возвращает его при успешном создании или null
    /// </summary>
    /// <returns>Компонент</returns>
    public abstract ReportComponent GetControl();

    #region Преобразования

    /// <summary>
    /// Преобразует TWIP в единицы документа
    /// </summary>
    /// <param name="value">Значение в TWIP</param>
    /// <returns>Значение в единицах документа</returns>
    protected double TwipsToDocument(string value)
    {
        try
        {
            // Scales twips (1440 per inch) to a unit of 300 per inch, so "1440" gives 300.0 and
            // "720" gives 150.0; the invariant culture makes "." the decimal separator whatever
            // the machine locale.
            return double.Parse(value, CultureInfo.InvariantCulture) * 300.0 / 1440.0;
        }
        catch (Exception ex)
        {
            // A null, empty, non-numeric or overflowing value lands here, is logged and yields
            // 0.0, so a bad measurement becomes zero instead of stopping the import; an exception
            // thrown by GetControl() in this log line is not caught here.
            this.Importer.WriteLog("17---catch---");
            this.Importer.WriteLog("could not parse measuring");
            this.Importer.WriteLog("twipstodocument");
            this.Importer.WriteLog("value : " + value);
            this.Importer.WriteLog("component type : " + this.GetControl().GetType().Name);
            this.Importer.WriteLog("importer type : " + GetType().Name);
            this.Importer.WriteLog("exception type : " + ex.GetType().Name);
            this.Importer.WriteLog("exception message : " + ex.Message);
            this.Importer.WriteLog("exception source : " + ex.Source);
            this.Importer.WriteLog("exception stack trace : " + ex.StackTrace);
            return 0.0;
        }
    }

    /// <summary>
    /// Преобразует регистрозависимый rgb цвет в .NET Color
    /// </summary>
    /// <param name="value">Цвет в 16-ричном или десятичном формате</param>
    /// <returns>Цвет</returns>
    internal static Color FromRgb(string value)
    {
      try
      {
        // Three formats are tried in order: a plain decimal integer, an "rgb(...)" string, then
        // anything ColorTranslator.FromHtml accepts, such as "#FF0000" or a colour name.
        int color;
        // The integer holds red in the low byte, then green, then blue: 255 gives (255,0,0) and
        // 16711680 (0xFF0000) gives (0,0,255); alpha is always 255.
        if (int.TryParse(value, out color))
          return Color.FromArgb(color & 0xFF, (color >> 0x08) & 0xFF, (color >> 0x10) & 0xFF);
        else if (value.Contains("rgb"))
        {
          // Splitting on these characters with empty entries removed turns "rgb(10,20,30)" into
          // ["10","20","30"], which become red, green and blue.
          char[] separator = { 'r', 'g', 'b', '(', ',', ')' };
          string[] numbers = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
          return Color.FromArgb(Convert.ToInt32(numbers[0]), Convert.ToInt32(numbers[1]), Convert.ToInt32(numbers[2]));
        }
        else
          return ColorTranslator.FromHtml(value);
      }
      catch (Exception) { }
      // Reached when any branch throws, including a null value (TryParse fails and Contains
      // throws) or an rgb string with fewer than three numbers, so callers get Color.Empty and no
      // exception.
      return Color.Empty;
    }

    /// <summary>
    /// Выравнивает текст по горизонтали
    /// </summary>
    /// <param name="style">Сочетание горизонтального и вертикального выравнивания</param>
    /// <param name="alignment">Выравнивание</param>
    /// <returns>Выравнивание текста</returns>
    protected ContentAlignment GetTextAlignment(string style, ContentAlignment alignment)
    {
        // Keeps the vertical row of the current alignment and moves only its horizontal column;
        // e.g. "center" with TopLeft gives TopCenter, while an alignment already in the target
        // column is returned unchanged.
        ContentAlignment textAlignment = alignment;
        switch (style)
        {
            case "center":
                if (alignment == ContentAlignment.BottomLeft || alignment == ContentAlignment.BottomRight)
                    textAlignment = ContentAlignment.BottomCenter;
                else if (alignment == ContentAlignment.MiddleLeft || alignment == ContentAlignment.MiddleRight)
                    textAlignment = ContentAlignment.MiddleCenter;
                else if (alignment == ContentAlignment.TopLeft || alignment == ContentAlignment.TopRight)
                    textAlignment = ContentAlignment.TopCenter;
                break;
            case "right":
                if (alignment == ContentAlignment.BottomLeft || alignment == ContentAlignment.BottomCenter)
                    textAlignment = ContentAlignment.BottomRight;
                else if (alignment == ContentAlignment.MiddleLeft || alignment == ContentAlignment.MiddleCenter)
                    textAlignment = ContentAlignment.MiddleRight;
                else if (alignment == ContentAlignment.TopLeft || alignment == ContentAlignment.TopCenter)
                    textAlignment = ContentAlignment.TopRight;
                break;
            case "left":
            // "justify" has no ContentAlignment value of its own and is mapped the same way as
            // "left".
            case "justify":
                if (alignment == ContentAlignment.BottomRight || alignment == ContentAlignment.BottomCenter)
                    textAlignment = ContentAlignment.BottomLeft;
                else if (alignment == ContentAlignment.MiddleRight || alignment == ContentAlignment.MiddleCenter)
                    textAlignment = ContentAlignment.MiddleLeft;
                else if (alignment == ContentAlignment.TopRight || alignment == ContentAlignment.TopCenter)
                    textAlignment = ContentAlignment.TopLeft;
                break;
          default:
            // An unrecognised style, null included, is logged and the incoming alignment is
            // returned as it is.
            this.Importer.WriteLog("8---default---");
            this.Importer.WriteLog("unknown text align");
            this.Importer.WriteLog("controlimporter.gettextalign");
            this.Importer.WriteLog("value : " + style);
            this.Importer.WriteLog("importer type : " + GetType().Name);
            break;
        }
        return textAlignment;
    }

    /// <summary>
    /// Выравнивает текст по вертикали
    /// </summary>
    /// <param name="style">Сочетание горизонтального и вертикального выравнивания</param>
    /// <param name="alignment">Выравнивание</param>
    /// <returns>Выравнивание текста</returns>
    protected ContentAlignment GetVerticalAlignment(string style, ContentAlignment alignment)
    {
        // Mirror of GetTextAlignment: keeps the horizontal column and moves only the row; e.g.
        // "bottom" with MiddleRight gives BottomRight.
        ContentAlignment textAlignment = alignment;
        switch (style)
        {
            case "middle":
                if (alignment == ContentAlignment.BottomCenter || alignment == ContentAlignment.TopCenter)
                    textAlignment = ContentAlignment.MiddleCenter;
                else if (alignment == ContentAlignment.BottomLeft || alignment == ContentAlignment.TopLeft)
                    textAlignment = ContentAlignment.MiddleLeft;
                else if (alignment == ContentAlignment.BottomRight || alignment == ContentAlignment.TopRight)
                    textAlignment = ContentAlignment.MiddleRight;
                break;
            case "bottom":
                if (alignment == ContentAlignment.MiddleCenter || alignment == ContentAlignment.TopCenter)
                    textAlignment = ContentAlignment.BottomCenter;
                else if (alignment == ContentAlignment.MiddleLeft || alignment == ContentAlignment.TopLeft)
                    textAlignment = ContentAlignment.BottomLeft;
                else if (alignment == ContentAlignment.MiddleRight || alignment == ContentAlignment.TopRight)
                    textAlignment = ContentAlignment.BottomRight;
                break;
            case "top":
                if (alignment == ContentAlignment.BottomCenter || alignment == ContentAlignment.MiddleCenter)
                    textAlignment = ContentAlignment.TopCenter;
                else if (alignment == ContentAlignment.BottomLeft || alignment == ContentAlignment.MiddleLeft)
                    textAlignment = ContentAlignment.TopLeft;
                else if (alignment == ContentAlignment.BottomRight || alignment == ContentAlignment.MiddleRight)
                    textAlignment = ContentAlignment.TopRight;
                break;
          default:
            // An unrecognised vertical style is logged and the incoming alignment is returned
            // unchanged.
            this.Importer.WriteLog("9---default---");
            this.Importer.WriteLog("unknown vertical align");
            this.Importer.WriteLog("controlimporter.getverticalalign");
            this.Importer.WriteLog("value : " + style);
            this.Importer.WriteLog("importer type : " + GetType().Name);
            break;
        }
        return textAlignment;
    }

    #endregion

    #region Методы, устанавливающие свойства объекта

    /// <summary>
    /// Устанавливает значение объектного свойства
    /// </summary>
    /// <param name="name">Имя свойства</param>
    /// <param name="value">Значение</param>
    /// <param name="component">Объект отчета</param>
    protected void ObjectPropertySetter(string name, object value, ReportComponent component)
    {
        // Looks up a public instance property by its exact name on the component's runtime type; a
        // missing or read-only property is skipped silently, while a value of the wrong type makes
        // SetValue throw.
        PropertyInfo info = component.GetType().GetProperty(name);
        if (info != null && info.CanWrite)
            info.SetValue(component, value, new object[0]);
    }

    /// <summary>
    /// Устанавливает значение строкового свойства
    /// </summary>
    /// <param name="name">Имя свойства</param>
    /// <param name="value">Значение</param>
    /// <param name="component">Объект отчета</param>
    protected void StringPropertySetter(string name, string value, ReportComponent component)
    {
        // Same lookup as ObjectPropertySetter; the raw attribute text is stored unchanged, so the
        // property has to accept a string.
        PropertyInfo info = component.GetType().GetProperty(name);
        if (info != null && info.CanWrite)
            info.SetValue(component, value, new object[0]);
    }

    /// <summary>
    /// Устанавливает значение свойства типа double
    /// </summary>
    /// <param name="name">Имя свойства</param>
    /// <param name="value">Значение</param>
    /// <param name="component">Объект отчета</param>
    protected void DoublePropertySetter(string name, string value, ReportComponent component)
    {
        // The value is taken to be in twips and passed through TwipsToDocument, so the target
        // property has to accept a double; reflection does not convert it to float or int, and an
        // unparsable value is stored as 0.0.
        PropertyInfo info = component.GetType().GetProperty(name);
        if (info != null && info.CanWrite)
            info.SetValue(component, TwipsToDocument(value), new object[0]);
    }

    /// <summary>
    /// Устанавливает значение свойства типа bool
    /// </summary>
    /// <param name="name">Имя свойства</param>
    /// <param name="value">Значение</param>
    /// <param name="component">Объект отчета</param>
    protected void BooleanPropertySetter(string name, string value, ReportComponent component)
    {
        // Only the exact string "1" gives true; "0", "true", an empty string or null all give
        // false.
        PropertyInfo info = component.GetType().GetProperty(name);
        if (info != null && info.CanWrite)
            info.SetValue(component, (value == "1"), new object[0]);
    }

    /// <summary>
    /// Заготовка, не ничего не делающая
    /// </summary>
    /// <param name="name">Имя свойства</param>
    /// <param name="value">Значение</param>
    /// <param name="component">Компонент</param>
    protected void IgnoreField(string name, string value, ReportComponent component) { }

    #endregion

    #region Обработчики неизвестных свойств и дочерних компонентов

    /// <summary>
    /// Обработчик неизвестного атрибута
    /// </summary>
    /// <param name="name">Имя атрибута</param>
    /// <param name="value">Значение</param>
    /// <param name="component">Компонент</param>
    protected void UnknownAttribute(string name, string value, ReportComponent component)
    {
      // Default attribute handler used by Process when no delegate is registered for a name; it
      // only logs, so the attribute has no effect on the component. A null component makes
      // GetType() throw, and Process's catch then logs that too.
      this.Importer.WriteLog("3---");
      this.Importer.WriteLog("Unknown attribute was found");
      this.Importer.WriteLog("attribute name : " + name);
      this.Importer.WriteLog("attribute value : " + value);
      this.Importer.WriteLog("component type : " + component.GetType().Name);
      this.Importer.WriteLog("importer type : " + GetType().Name);
    }

    /// <summary>
    /// Обработчик неизвестного дочернего компонента
    /// </summary>
    /// <param name="name">Имя</param>
    /// <param name="component">Компонент</param>
    /// <param name="element">Переданный в Process() XML-узел</param>
    protected void UnknownChild(string name, ReportComponent component, XmlNode element)
    {
      // Default child handler; it logs the node's outer XML, inner XML and text so an unsupported
      // element can be found later, and changes nothing.
      this.Importer.WriteLog("4---");
      this.Importer.WriteLog("Unknown childe was found");
      this.Importer.WriteLog("child name : " + name);
      this.Importer.WriteLog("component type : " + component.GetType().Name);
      this.Importer.WriteLog("importer type : " + GetType().Name);
      this.Importer.WriteLog("xml node outer xml : " + element.OuterXml);
      this.Importer.WriteLog("xml node inner xml : " + element.InnerXml);
      this.Importer.WriteLog("xml node inner text : " + element.InnerText);
    }

    /// <summary>
    /// Заготовка, не ничего не делающая
    /// </summary>
    /// <param name="name">Имя</param>
    /// <param name="component">Компонент</param>
    /// <param name="element">Переданный в Process() XML-элемент</param>
    protected void IgnoreChild(string name, ReportComponent component, XmlNode element) { }

    #endregion

    #region Методы, задающие связь компонента области отчета и Data Source

    /// <summary>
    /// Создает DataBinding
    /// </summary>
    /// <param name="propertyName">Имя свойства</param>
    /// <param name="fieldName">Выражение</param>
    /// <returns>Связь</returns>
    protected ReportDataBinding CreateDataBinding(string propertyName, string fieldName)
    {
        // Wraps the field name in an indexer on "dataBand1", so "Price" becomes
        // dataBand1["Price"]; the name is inserted as is, with no escaping.
        return new ReportDataBinding(propertyName, "dataBand1[\"" + fieldName + "\"]");
    }

    #endregion

    #region Обработка и формирование компонента

    /// <summary>
    /// Хэш-таблица обработчиков атрибутов
    /// </summary>
    protected Hashtable attributeHandlers = new Hashtable();

    /// <summary>
    /// Хэш-таблица обработчиков дочерних компонентов
    /// </summary>
    protected Hashtable childHandlers = new Hashtable();

    /// <summary>
    /// Обработка атрибутов и дочерних компонентов
    /// </summary>
    /// <param name="element">Элемент</param>
    public virtual void Process(XmlElement element)
    {
      // Each attribute has its own try block, so one failing handler is logged and the remaining
      // attributes are still processed.
      if (element.HasAttributes)
      {
        foreach (XmlAttribute attribute in element.Attributes)
        {
          try
          {
            string name = attribute.Name;
            string value = attribute.Value;
            // The lookup is by exact, case-sensitive attribute name; a missing key or an entry
            // that is not an AttributeHandler both yield null and fall back to UnknownAttribute.
            AttributeHandler handler = attributeHandlers[name] as AttributeHandler;
            if (handler == null)
            {
              handler = UnknownAttribute;
            }
            // GetControl() is evaluated again for each attribute rather than once per element.
            handler(name, value, GetControl());
          }
          catch (Exception ex)
          {
            // Logs the failing attribute together with the whole element's XML, then carries on
            // with the next attribute.
            this.Importer.WriteLog("1!---");
            this.Importer.WriteLog("Exception was occured in element attributes");
            this.Importer.WriteLog("attribute name : " + attribute.Name);
            this.Importer.WriteLog("attribute value : " + attribute.Value);
            this.Importer.WriteLog("control type : " + this.GetType().Name);
            this.Importer.WriteLog("Exception type : " + ex.GetType().Name);
            this.Importer.WriteLog("Exception message : " + ex.Message);
            this.Importer.WriteLog("Exception source : " + ex.Source);
            this.Importer.WriteLog("Exceptio stack trace" + ex.StackTrace);
            this.Importer.WriteLog("xml element outer xml : " + element.OuterXml);
            this.Importer.WriteLog("xml element inner xml : " + element.InnerXml);
            this.Importer.WriteLog("xml element inner text : " + element.InnerText);
          }
        }
      }
      // ChildNodes also holds text, comment and whitespace nodes, whose names such as "#text" go
      // to UnknownChild unless a handler is registered under that name.
      foreach (XmlNode child in element.ChildNodes)
      {
        try
        {
          string name = child.Name;
          // Same lookup rule as for attributes: a missing or non-ChildHandler entry falls back to
          // UnknownChild.
          ChildHandler handler = childHandlers[name] as ChildHandler;
          if (handler == null)
            handler = UnknownChild;
          // The handler gets the raw node, so it can run a nested importer on it or read its text.
          handler(name, GetControl(), child);
        }
        catch (Exception ex)
        {
          // A failing child is logged together with its own XML, and the loop goes on with the
          // next sibling.
          this.Importer.WriteLog("2!---");
          this.Importer.WriteLog("Exception was occured in child elements");
          this.Importer.WriteLog("child name : " + child.Name);
          this.Importer.WriteLog("control type : " + this.GetType().Name);
          this.Importer.WriteLog("Exception type : " + ex.GetType().Name);
          this.Importer.WriteLog("Exception message : " + ex.Message);
          this.Importer.WriteLog("Exception source : " + ex.Source);
          this.Importer.WriteLog("Exceptio stack trace" + ex.StackTrace);
          this.Importer.WriteLog("xml node outer xml : " + child.OuterXml);
          this.Importer.WriteLog("xml node inner xml : " + child.InnerXml);
          this.Importer.WriteLog("xml node inner text : " + child.InnerText);
        }
      }
    }

    /// <summary>
    /// Статический метод, отвечающий за обработку компонента
    /// </summary>
    /// <param name="importer">Объект-компонент-импортер</param>
    /// <param name="element">Элемент</param>
    public static void Import(ControlImporter importer, XmlElement element)
    {
      // A null importer is skipped silently. Otherwise Prepare runs before Process, so whatever it
      // sets up is in place before any attribute or child handler calls GetControl().
      if (importer != null)
      {
        importer.Prepare();
        importer.Process(element);
      }
    }

    #endregion
  }
}
