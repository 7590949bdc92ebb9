// Stand-in for the style classes of the Reporting Services report object model
// (Microsoft.ReportingServices.OnDemandReportRendering): the evaluated style of a report element.
namespace Microsoft.ReportingServices.OnDemandReportRendering
{
	public enum FontWeights
	{
		Normal,
		Bold
	}

	public enum FontStyles
	{
		Normal,
		Italic
	}

	public enum TextDecorations
	{
		None,
		Underline
	}

	public enum TextAlignments
	{
		General,
		Left,
		Center,
		Right
	}

	public enum VerticalAlignments
	{
		Top,
		Middle,
		Bottom
	}

	public enum BorderStyles
	{
		None,
		Solid
	}

	/// <summary>
	/// A colour as the report definition writes it: a name ("Red", "Transparent") or "#RRGGBB".
	/// </summary>
	public class ReportColor
	{
		private readonly string _color;

		public ReportColor(string color)
		{
			_color = color;
		}

		public override string ToString()
		{
			return _color;
		}
	}

	public class ReportColorProperty
	{
		public ReportColorProperty(ReportColor value)
		{
			Value = value;
		}

		public ReportColor Value { get; private set; }
	}

	/// <summary>
	/// A text property: a constant, or an expression whose value the instance holds.
	/// </summary>
	public class ReportStringProperty
	{
		public ReportStringProperty(string value)
			: this(value, false)
		{
		}

		public ReportStringProperty(string value, bool isExpression)
		{
			Value = value;
			IsExpression = isExpression;
		}

		public bool IsExpression { get; private set; }

		public string Value { get; private set; }
	}

	public class Border
	{
		public Border()
		{
			Color = new ReportColor("Black");
			Width = new ReportSize("1pt");
		}

		public ReportColor Color { get; set; }

		public ReportSize Width { get; set; }

		public BorderStyles Style { get; set; }
	}

	public class BackgroundImage
	{
		public BackgroundImage()
		{
			Instance = new BackgroundImageInstance();
		}

		public BackgroundImageInstance Instance { get; private set; }
	}

	public class BackgroundImageInstance
	{
		public byte[] ImageData { get; set; }

		public string MIMEType { get; set; }

		public string StreamName { get; set; }

		public BackgroundRepeatTypes BackgroundRepeat { get; set; }
	}

	/// <summary>
	/// The evaluated style of a report element.
	/// </summary>
	public class Style
	{
		public Style()
		{
			BackgroundColor = new ReportColorProperty(new ReportColor("Transparent"));
			Color = new ReportColorProperty(new ReportColor("Black"));
			FontFamily = "Arial";
			FontSize = new ReportSize("10pt");
			PaddingLeft = PaddingRight = PaddingTop = PaddingBottom = new ReportSize("2pt");
			Border = new Border();
		}

		public ReportColorProperty BackgroundColor { get; set; }

		public ReportColorProperty Color { get; set; }

		public string FontFamily { get; set; }

		public ReportSize FontSize { get; set; }

		public FontWeights FontWeight { get; set; }

		public FontStyles FontStyle { get; set; }

		public TextDecorations TextDecoration { get; set; }

		public TextAlignments TextAlign { get; set; }

		public VerticalAlignments VerticalAlign { get; set; }

		public ReportSize PaddingLeft { get; set; }

		public ReportSize PaddingRight { get; set; }

		public ReportSize PaddingTop { get; set; }

		public ReportSize PaddingBottom { get; set; }

		public Border Border { get; set; }

		/// <summary>
		/// Null when the element has no background image.
		/// </summary>
		public BackgroundImage BackgroundImage { get; set; }
	}
}
