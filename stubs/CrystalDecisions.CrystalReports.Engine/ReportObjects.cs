// Stand-in for the report objects of the Crystal Reports engine (not served by any registry):
// each is read from an element of the XML report definition that ReportDocument.Load reads.
using System;
using System.Drawing;
using System.Globalization;
using System.Xml;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
	/// <summary>
	/// An object placed in a section; position and size are in twips.
	/// </summary>
	public class ReportObject
	{
		private ReportObjectKind kind;
		private string name;
		private int left;
		private int top;
		private int width;
		private int height;

		internal static ReportObject Create(XmlElement element)
		{
			ReportObjectKind kind = (ReportObjectKind)Enum.Parse(typeof(ReportObjectKind), element.Name);
			ReportObject reportObject;
			switch (kind)
			{
				case ReportObjectKind.FieldObject:
					reportObject = new FieldObject(element);
					break;
				case ReportObjectKind.TextObject:
					reportObject = new TextObject(element);
					break;
				case ReportObjectKind.BoxObject:
					reportObject = new BoxObject(element);
					break;
				case ReportObjectKind.LineObject:
					reportObject = new LineObject(element);
					break;
				case ReportObjectKind.SubreportObject:
					reportObject = new SubreportObject(element);
					break;
				default:
					reportObject = new ReportObject();
					break;
			}
			reportObject.kind = kind;
			reportObject.name = element.GetAttribute("Name");
			reportObject.left = ReadInt(element, "Left", 0);
			reportObject.top = ReadInt(element, "Top", 0);
			reportObject.width = ReadInt(element, "Width", 0);
			reportObject.height = ReadInt(element, "Height", 0);
			return reportObject;
		}

		internal static int ReadInt(XmlElement element, string name, int value)
		{
			return element.HasAttribute(name) ? int.Parse(element.GetAttribute(name), CultureInfo.InvariantCulture) : value;
		}

		internal static Color ReadColor(XmlElement element, string name, Color value)
		{
			return element.HasAttribute(name) ? ColorTranslator.FromHtml(element.GetAttribute(name)) : value;
		}

		internal static Font ReadFont(XmlElement element)
		{
			if (!element.HasAttribute("Font"))
				return new Font("Arial", 10);
			return (Font)new FontConverter().ConvertFromInvariantString(element.GetAttribute("Font"));
		}

		public ReportObjectKind Kind
		{
			get { return kind; }
		}

		public string Name
		{
			get { return name; }
		}

		public int Left
		{
			get { return left; }
		}

		public int Top
		{
			get { return top; }
		}

		public int Width
		{
			get { return width; }
		}

		public int Height
		{
			get { return height; }
		}
	}

	/// <summary>
	/// The border and background of an object.
	/// </summary>
	public class Border
	{
		private LineStyle topLineStyle;
		private LineStyle bottomLineStyle;
		private LineStyle leftLineStyle;
		private LineStyle rightLineStyle;
		private Color borderColor;
		private Color backgroundColor;

		internal Border(XmlElement element)
		{
			topLineStyle = ReadLineStyle(element, "TopLineStyle");
			bottomLineStyle = ReadLineStyle(element, "BottomLineStyle");
			leftLineStyle = ReadLineStyle(element, "LeftLineStyle");
			rightLineStyle = ReadLineStyle(element, "RightLineStyle");
			borderColor = ReportObject.ReadColor(element, "BorderColor", Color.Black);
			backgroundColor = ReportObject.ReadColor(element, "BackgroundColor", Color.White);
		}

		private static LineStyle ReadLineStyle(XmlElement element, string name)
		{
			return element.HasAttribute(name) ? (LineStyle)Enum.Parse(typeof(LineStyle), element.GetAttribute(name)) : LineStyle.NoLine;
		}

		public LineStyle TopLineStyle
		{
			get { return topLineStyle; }
		}

		public LineStyle BottomLineStyle
		{
			get { return bottomLineStyle; }
		}

		public LineStyle LeftLineStyle
		{
			get { return leftLineStyle; }
		}

		public LineStyle RightLineStyle
		{
			get { return rightLineStyle; }
		}

		public Color BorderColor
		{
			get { return borderColor; }
		}

		public Color BackgroundColor
		{
			get { return backgroundColor; }
		}
	}

	/// <summary>
	/// How an object lays out its content.
	/// </summary>
	public class ObjectFormat
	{
		private bool enableCanGrow;
		private Alignment horizontalAlignment;

		internal ObjectFormat(XmlElement element)
		{
			enableCanGrow = element.GetAttribute("CanGrow") == "true";
			if (element.HasAttribute("HorizontalAlignment"))
				horizontalAlignment = (Alignment)Enum.Parse(typeof(Alignment), element.GetAttribute("HorizontalAlignment"));
		}

		public bool EnableCanGrow
		{
			get { return enableCanGrow; }
		}

		public Alignment HorizontalAlignment
		{
			get { return horizontalAlignment; }
		}
	}

	/// <summary>
	/// The field an object shows: FormulaName as written ("{Orders.Amount}"), Name without the
	/// braces and the table ("Amount"); special fields have no table ("PageNumber").
	/// </summary>
	public class FieldDefinition
	{
		private string formulaName;
		private string name;

		internal FieldDefinition(string formulaName)
		{
			this.formulaName = formulaName;
			name = formulaName.Trim('{', '}');
			name = name.Substring(name.LastIndexOf('.') + 1);
		}

		public string Name
		{
			get { return name; }
		}

		public string FormulaName
		{
			get { return formulaName; }
		}
	}

	/// <summary>
	/// The format of a field's value; its text is the format string.
	/// </summary>
	public class FieldFormat
	{
		private string format;

		internal FieldFormat(string format)
		{
			this.format = format;
		}

		public override string ToString()
		{
			return format;
		}
	}

	/// <summary>
	/// An object with text: a field or a text object.
	/// </summary>
	public class TextObjectBase : ReportObject
	{
		private Border border;
		private ObjectFormat objectFormat;
		private Color color;
		private Font font;

		internal TextObjectBase(XmlElement element)
		{
			border = new Border(element);
			objectFormat = new ObjectFormat(element);
			color = ReadColor(element, "Color", Color.Black);
			font = ReadFont(element);
		}

		public Border Border
		{
			get { return border; }
		}

		public ObjectFormat ObjectFormat
		{
			get { return objectFormat; }
		}

		public Color Color
		{
			get { return color; }
		}

		public Font Font
		{
			get { return font; }
		}
	}

	/// <summary>
	/// An object that shows a field (Field="{Table.Column}", Format="0.00").
	/// </summary>
	public class FieldObject : TextObjectBase
	{
		private FieldDefinition dataSource;
		private FieldFormat fieldFormat;

		internal FieldObject(XmlElement element) : base(element)
		{
			dataSource = new FieldDefinition(element.GetAttribute("Field"));
			fieldFormat = new FieldFormat(element.GetAttribute("Format"));
		}

		public FieldDefinition DataSource
		{
			get { return dataSource; }
		}

		public FieldFormat FieldFormat
		{
			get { return fieldFormat; }
		}
	}

	/// <summary>
	/// An object that shows fixed text.
	/// </summary>
	public class TextObject : TextObjectBase
	{
		private string text;

		internal TextObject(XmlElement element) : base(element)
		{
			text = element.GetAttribute("Text");
		}

		public string Text
		{
			get { return text; }
		}
	}

	/// <summary>
	/// A box.
	/// </summary>
	public class BoxObject : ReportObject
	{
		private Color fillColor;

		internal BoxObject(XmlElement element)
		{
			fillColor = ReadColor(element, "FillColor", Color.White);
		}

		public Color FillColor
		{
			get { return fillColor; }
		}
	}

	/// <summary>
	/// A line; LineThickness is in twips.
	/// </summary>
	public class LineObject : ReportObject
	{
		private Color lineColor;
		private int lineThickness;

		internal LineObject(XmlElement element)
		{
			lineColor = ReadColor(element, "LineColor", Color.Black);
			lineThickness = ReadInt(element, "LineThickness", 0);
		}

		public Color LineColor
		{
			get { return lineColor; }
		}

		public int LineThickness
		{
			get { return lineThickness; }
		}
	}

	/// <summary>
	/// A subreport; its definition is the Report element it holds.
	/// </summary>
	public class SubreportObject : ReportObject
	{
		private string subreportName;
		private XmlElement report;

		internal SubreportObject(XmlElement element)
		{
			subreportName = element.GetAttribute("SubreportName");
			report = (XmlElement)element.SelectSingleNode("Report");
		}

		public string SubreportName
		{
			get { return subreportName; }
		}

		/// <summary>
		/// Opens the subreport of the given name.
		/// </summary>
		public ReportDocument OpenSubreport(string name)
		{
			if (name != subreportName || report == null)
				throw new ArgumentException("No subreport " + name + ".");
			ReportDocument document = new ReportDocument();
			document.Read(report, name);
			return document;
		}
	}
}
