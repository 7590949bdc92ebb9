// Part of the stand-in report server (see ReportServerListener): the server's report processing, for the small
// part of the report definition language (RDL 2008) that its reports use: parameters, page layout, text boxes,
// rectangles, lines, embedded images, styles, page breaks, visibility with toggle items, drill-through and
// bookmark-link actions of text boxes, document-map labels, bookmarks, interactive sorts of text boxes (without
// data sets there are no rows to order: processing gives each sortable text box the direction the user sorted
// it in), and expressions
// that join string constants, parameters and Globals!ReportName with "&". It turns a definition and an
// execution's parameter values into the report object model that the rendering extension writes.
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Microsoft.ReportingServices.OnDemandReportRendering;
using Action = Microsoft.ReportingServices.OnDemandReportRendering.Action;
using Image = Microsoft.ReportingServices.OnDemandReportRendering.Image;

namespace ReportServer
{
	/// <summary>
	/// A report parameter of the definition.
	/// </summary>
	public class ParameterDefinition
	{
		public string Name { get; set; }

		public string DataType { get; set; }

		public string Prompt { get; set; }

		public string DefaultValue { get; set; }
	}

	public class ReportProcessor
	{
		private readonly XmlElement _definition;
		private readonly string _name;
		private readonly IDictionary<string, string> _parameters;
		private readonly ICollection<string> _toggled;
		private readonly IDictionary<string, SortOptions> _sorts;
		private readonly List<TextBox> _textBoxes = new List<TextBox>();
		private readonly List<ReportItem> _toggledItems = new List<ReportItem>();
		private readonly Dictionary<string, string> _drillthroughTargets = new Dictionary<string, string>();

		/// <param name="name">The report's name (the last part of its path).</param>
		/// <param name="parameters">The execution's parameter values.</param>
		/// <param name="toggled">The text boxes whose toggle items the user has shown or hidden.</param>
		/// <param name="sorts">The directions the user sorted text boxes in, by name.</param>
		public ReportProcessor(XmlDocument definition, string name, IDictionary<string, string> parameters, ICollection<string> toggled,
			IDictionary<string, SortOptions> sorts)
		{
			_sorts = sorts;
			_definition = definition.DocumentElement;
			_name = name;
			_parameters = parameters;
			_toggled = toggled;
		}

		/// <summary>
		/// The report that each drill-through of the processed report opens, by the drill-through's id.
		/// </summary>
		public IDictionary<string, string> DrillthroughTargets
		{
			get { return _drillthroughTargets; }
		}

		private static XmlElement Child(XmlElement element, string name)
		{
			if (element == null)
			{
				return null;
			}
			foreach (XmlNode node in element.ChildNodes)
			{
				if (node is XmlElement && node.LocalName == name)
				{
					return (XmlElement)node;
				}
			}
			return null;
		}

		private static string Text(XmlElement element, string name, string defaultValue)
		{
			XmlElement child = Child(element, name);
			return child == null ? defaultValue : child.InnerText.Trim();
		}

		private static ReportSize Size(XmlElement element, string name)
		{
			return new ReportSize(Text(element, name, "0in"));
		}

		public static List<ParameterDefinition> GetParameters(XmlDocument definition)
		{
			List<ParameterDefinition> result = new List<ParameterDefinition>();
			XmlElement parameters = Child(definition.DocumentElement, "ReportParameters");
			if (parameters != null)
			{
				foreach (XmlElement parameter in parameters.GetElementsByTagName("ReportParameter"))
				{
					XmlElement values = Child(Child(parameter, "DefaultValue"), "Values");
					result.Add(new ParameterDefinition
					{
						Name = parameter.GetAttribute("Name"),
						DataType = Text(parameter, "DataType", "String"),
						Prompt = Text(parameter, "Prompt", parameter.GetAttribute("Name")),
						DefaultValue = Text(values, "Value", null)
					});
				}
			}
			return result;
		}

		/// <summary>
		/// The processed report.
		/// </summary>
		public Report Process()
		{
			Report report = new Report(_name);
			report.Instance.Language = Text(_definition, "Language", "en-US");
			XmlElement page = Child(_definition, "Page");
			if (page != null)
			{
				report.Page.PageWidth = Size(page, "PageWidth");
				report.Page.PageHeight = Size(page, "PageHeight");
				report.Page.TopMargin = Size(page, "TopMargin");
				report.Page.BottomMargin = Size(page, "BottomMargin");
				report.Page.LeftMargin = Size(page, "LeftMargin");
				report.Page.RightMargin = Size(page, "RightMargin");
				report.Page.Style = ReadStyle(Child(page, "Style"), null);
			}
			XmlElement body = Child(_definition, "Body");
			report.Body.Height = Size(body, "Height");
			report.Body.Style = ReadStyle(Child(body, "Style"), null);
			ReadItems(Child(body, "ReportItems"), report.Body.ReportItemCollection);

			foreach (ReportItem item in _toggledItems)
			{
				TextBox parent = _textBoxes.Find(p => p.Name == item.ToggleItem);
				if (parent != null)
				{
					parent.IsToggleParent = true;
				}
			}
			return report;
		}

		private void ReadItems(XmlElement items, ReportItemCollection collection)
		{
			if (items == null)
			{
				return;
			}
			foreach (XmlNode node in items.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element == null)
				{
					continue;
				}
				string name = element.GetAttribute("Name");
				ReportItem item;
				switch (element.LocalName)
				{
					case "Textbox":
						item = ReadTextBox(element, name);
						break;
					case "Rectangle":
						Rectangle rectangle = new Rectangle(name);
						rectangle.PageBreak = ReadPageBreak(element);
						ReadItems(Child(element, "ReportItems"), rectangle.ReportItemCollection);
						item = rectangle;
						break;
					case "Line":
						item = new Line(name);
						break;
					case "Image":
						item = ReadImage(element, name);
						break;
					default:
						throw new NotSupportedException("The report item " + element.LocalName + " is not supported.");
				}
				item.Top = Size(element, "Top");
				item.Left = Size(element, "Left");
				item.Width = Size(element, "Width");
				item.Height = Size(element, "Height");
				item.Style = ReadStyle(Child(element, "Style"), item is Line ? BorderStyles.Solid : BorderStyles.None);
				string toolTip = Text(element, "ToolTip", null);
				if (toolTip != null)
				{
					item.ToolTip = new ReportStringProperty(toolTip, toolTip.StartsWith("="));
					item.Instance.ToolTip = Evaluate(toolTip);
				}
				string documentMapLabel = Text(element, "DocumentMapLabel", null);
				item.Instance.DocumentMapLabel = documentMapLabel == null ? null : Evaluate(documentMapLabel);
				string bookmark = Text(element, "Bookmark", null);
				item.Instance.Bookmark = bookmark == null ? null : Evaluate(bookmark);
				XmlElement visibility = Child(element, "Visibility");
				item.ToggleItem = Text(visibility, "ToggleItem", null);
				// Only the literal "true" hides an item. A Hidden expression such as
				// =Parameters!Show.Value, which the real report server evaluates, leaves the item
				// shown here.
				bool hidden = Text(visibility, "Hidden", "false") == "true";
				item.Instance.Hidden = item.ToggleItem != null && _toggled.Contains(item.ToggleItem) ? !hidden : hidden;
				if (item.ToggleItem != null)
				{
					_toggledItems.Add(item);
				}
				collection.Add(item);
			}
		}

		private TextBox ReadTextBox(XmlElement element, string name)
		{
			TextBox textBox = new TextBox(name);
			textBox.CanGrow = Text(element, "CanGrow", "false") == "true";
			textBox.CanSort = Child(element, "UserSort") != null;
			SortOptions sortState;
			textBox.Instance.SortState = _sorts.TryGetValue(name, out sortState) ? sortState : SortOptions.None;
			foreach (XmlElement paragraphElement in element.GetElementsByTagName("Paragraph"))
			{
				Paragraph paragraph = new Paragraph();
				paragraph.Style = ReadStyle(Child(paragraphElement, "Style"), null);
				foreach (XmlElement runElement in paragraphElement.GetElementsByTagName("TextRun"))
				{
					TextRun run = new TextRun();
					run.Style = ReadStyle(Child(runElement, "Style"), null);
					run.Instance.Value = Evaluate(Text(runElement, "Value", string.Empty));
					paragraph.TextRuns.Add(run);
				}
				textBox.Paragraphs.Add(paragraph);
			}
			XmlElement action = Child(Child(Child(element, "ActionInfo"), "Actions"), "Action");
			XmlElement drillthrough = Child(action, "Drillthrough");
			string bookmarkLink = Text(action, "BookmarkLink", null);
			if (drillthrough != null)
			{
				// The drill-through takes its text box's name as its id.
				textBox.Action = new Action { DrillthroughID = name };
				// The drill-through's Parameters are not read, unlike the real server, which
				// passes them to the target report.
				_drillthroughTargets[name] = Evaluate(Text(drillthrough, "ReportName", string.Empty));
			}
			else if (bookmarkLink != null)
			{
				textBox.Action = new Action { BookmarkLink = Evaluate(bookmarkLink) };
			}
			_textBoxes.Add(textBox);
			return textBox;
		}

		private Image ReadImage(XmlElement element, string name)
		{
			Image image = new Image(name);
			image.Sizing = (Sizings)Enum.Parse(typeof(Sizings), Text(element, "Sizing", "AutoSize"));
			// Every image is looked up among the embedded images, whatever its Source. External
			// and database images, which the real server loads, end in an
			// InvalidOperationException.
			string imageName = Evaluate(Text(element, "Value", string.Empty));
			string mimeType;
			image.Instance.ImageData = GetEmbeddedImage(imageName, out mimeType);
			image.Instance.MIMEType = mimeType;
			image.Instance.StreamName = imageName;
			return image;
		}

		private byte[] GetEmbeddedImage(string name, out string mimeType)
		{
			mimeType = null;
			XmlElement images = Child(_definition, "EmbeddedImages");
			if (images != null)
			{
				foreach (XmlElement image in images.GetElementsByTagName("EmbeddedImage"))
				{
					if (image.GetAttribute("Name") == name)
					{
						mimeType = Text(image, "MIMEType", "image/png");
						return Convert.FromBase64String(Text(image, "ImageData", string.Empty));
					}
				}
			}
			throw new InvalidOperationException("The embedded image '" + name + "' is not in the report.");
		}

		/// <summary>
		/// A page break; from 10.50 on a break can be disabled, so processing gives each one that setting.
		/// </summary>
		private static PageBreak ReadPageBreak(XmlElement element)
		{
			XmlElement pageBreak = Child(element, "PageBreak");
			if (pageBreak == null)
			{
				return null;
			}
			return new PageBreak
			{
				BreakLocation = (PageBreakLocation)Enum.Parse(typeof(PageBreakLocation), Text(pageBreak, "BreakLocation", "None")),
				Disabled = new ReportBoolProperty(Text(pageBreak, "Disabled", "false") == "true")
			};
		}

		private Style ReadStyle(XmlElement element, BorderStyles? borderStyle)
		{
			Style style = new Style();
			if (borderStyle != null)
			{
				style.Border.Style = borderStyle.Value;
			}
			if (element == null)
			{
				return style;
			}
			foreach (XmlNode node in element.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				if (child == null)
				{
					continue;
				}
				string value = child.InnerText.Trim();
				switch (child.LocalName)
				{
					case "BackgroundColor":
						style.BackgroundColor = new ReportColorProperty(new ReportColor(value));
						break;
					case "Color":
						style.Color = new ReportColorProperty(new ReportColor(value));
						break;
					case "FontFamily":
						style.FontFamily = value;
						break;
					case "FontSize":
						style.FontSize = new ReportSize(value);
						break;
					case "FontWeight":
						style.FontWeight = value == "Bold" ? FontWeights.Bold : FontWeights.Normal;
						break;
					case "FontStyle":
						style.FontStyle = value == "Italic" ? FontStyles.Italic : FontStyles.Normal;
						break;
					case "TextDecoration":
						style.TextDecoration = value == "Underline" ? TextDecorations.Underline : TextDecorations.None;
						break;
					case "TextAlign":
						style.TextAlign = (TextAlignments)Enum.Parse(typeof(TextAlignments), value);
						break;
					case "VerticalAlign":
						style.VerticalAlign = (VerticalAlignments)Enum.Parse(typeof(VerticalAlignments), value);
						break;
					case "PaddingLeft":
						style.PaddingLeft = new ReportSize(value);
						break;
					case "PaddingRight":
						style.PaddingRight = new ReportSize(value);
						break;
					case "PaddingTop":
						style.PaddingTop = new ReportSize(value);
						break;
					case "PaddingBottom":
						style.PaddingBottom = new ReportSize(value);
						break;
					case "Border":
						style.Border.Color = new ReportColor(Text(child, "Color", "Black"));
						style.Border.Width = Size(child, "Width");
						style.Border.Style = Text(child, "Style", "None") == "None" ? BorderStyles.None : BorderStyles.Solid;
						break;
					case "BackgroundImage":
						string imageName = Evaluate(Text(child, "Value", string.Empty));
						string mimeType;
						style.BackgroundImage = new BackgroundImage();
						style.BackgroundImage.Instance.ImageData = GetEmbeddedImage(imageName, out mimeType);
						style.BackgroundImage.Instance.MIMEType = mimeType;
						style.BackgroundImage.Instance.StreamName = imageName + "_Background";
						style.BackgroundImage.Instance.BackgroundRepeat = (BackgroundRepeatTypes)Enum.Parse(typeof(BackgroundRepeatTypes), Text(child, "BackgroundRepeat", "Repeat"));
						break;
				}
			}
			return style;
		}

		/// <summary>
		/// A constant, or an expression ("=") joining string constants, Parameters!Name.Value and
		/// Globals!ReportName with "&amp;".
		/// </summary>
		public string Evaluate(string value)
		{
			if (!value.StartsWith("="))
			{
				return value;
			}
			StringBuilder result = new StringBuilder();
			foreach (string term in SplitTerms(value.Substring(1)))
			{
				string text = term.Trim();
				if (text.StartsWith("\"") && text.EndsWith("\"") && text.Length > 1)
				{
					result.Append(text.Substring(1, text.Length - 2).Replace("\"\"", "\""));
				}
				else if (text.StartsWith("Parameters!") && text.EndsWith(".Value") && _parameters.ContainsKey(text.Substring(11, text.Length - 17)))
				{
					result.Append(_parameters[text.Substring(11, text.Length - 17)]);
				}
				else if (text == "Globals!ReportName")
				{
					result.Append(_name);
				}
				else
				{
					throw new NotSupportedException("The expression " + value + " is not supported.");
				}
			}
			return result.ToString();
		}

		private static IEnumerable<string> SplitTerms(string expression)
		{
			int start = 0;
			bool quoted = false;
			for (int i = 0; i < expression.Length; i++)
			{
				if (expression[i] == '"')
				{
					quoted = !quoted;
				}
				else if (expression[i] == '&' && !quoted)
				{
					yield return expression.Substring(start, i - start);
					start = i + 1;
				}
			}
			yield return expression.Substring(start);
		}
	}
}
