// Stand-in for the document of Script#'s System.Html (Script.Web): one page with a head and a body,
// HTML parsed by HtmlAgilityPack into the stand-in's elements, the simple CSS selectors that the
// web viewer's client and its host use (tag, #id, .class, [attribute], [attribute='value']), and the
// rules of the page's <style> elements.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

[assembly: InternalsVisibleTo("Script.jQuery")]

namespace System.Html
{
	/// <summary>
	/// The page.
	/// </summary>
	public static class Document
	{
		/// <summary>
		/// The document node: html, with head and body.
		/// </summary>
		internal static readonly Element Root = new Element("#document");
		private static readonly Element body = CreateElement("body");

		static Document()
		{
			Element html = Root.AppendChild(CreateElement("html"));
			html.AppendChild(CreateElement("head"));
			html.AppendChild(body);
		}

		public static Element Body
		{
			get { return body; }
		}

		public static Element CreateElement(string tagName)
		{
			switch (tagName.ToLowerInvariant())
			{
				case "div":
					return new DivElement();
				case "img":
					return new ImageElement();
				default:
					return new Element(tagName.ToLowerInvariant());
			}
		}

		internal static Element CreateTextNode(string text)
		{
			Element node = new Element(Element.TextNodeName);
			node.NodeValue = text;
			return node;
		}

		/// <summary>
		/// The nodes of an HTML fragment.
		/// </summary>
		internal static List<Element> ParseHtml(string html)
		{
			HtmlDocument document = new HtmlDocument();
			document.LoadHtml(html ?? "");
			List<Element> nodes = new List<Element>();
			foreach (HtmlNode node in document.DocumentNode.ChildNodes)
			{
				Element element = Convert(node);
				if (element != null)
					nodes.Add(element);
			}
			return nodes;
		}

		private static Element Convert(HtmlNode node)
		{
			if (node.NodeType == HtmlNodeType.Text)
				return CreateTextNode(HtmlEntity.DeEntitize(((HtmlTextNode)node).Text));
			if (node.NodeType != HtmlNodeType.Element)
				return null;
			Element element = CreateElement(node.Name);
			foreach (HtmlAttribute attribute in node.Attributes)
				element.SetAttribute(attribute.Name, HtmlEntity.DeEntitize(attribute.Value));
			foreach (HtmlNode child in node.ChildNodes)
			{
				Element childElement = Convert(child);
				if (childElement != null)
					element.AppendChild(childElement);
			}
			return element;
		}

		/// <summary>
		/// The descendants of the node that match the selector, in document order.
		/// </summary>
		internal static List<Element> Select(Element root, string selector)
		{
			List<Element> found = new List<Element>();
			foreach (Element child in root.Children)
			{
				if (Matches(child, selector))
					found.Add(child);
				found.AddRange(Select(child, selector));
			}
			return found;
		}

		/// <summary>
		/// Tells whether the element matches a compound selector such as div.page[data-uid='x'].
		/// </summary>
		internal static bool Matches(Element element, string selector)
		{
			if (element.TagName.StartsWith("#"))
				return false;
			selector = selector.Trim();
			int index = 0;
			string tag = ReadName(selector, ref index);
			if (tag.Length > 0 && tag != "*" && tag.ToLowerInvariant() != element.TagName)
				return false;
			while (index < selector.Length)
			{
				char kind = selector[index++];
				if (kind == '#' || kind == '.')
				{
					string name = ReadName(selector, ref index);
					if (kind == '#' ? element.GetAttribute("id") != name : !element.HasClass(name))
						return false;
				}
				else if (kind == '[')
				{
					int end = index;
					for (char quote = '\0'; end < selector.Length && (quote != '\0' || selector[end] != ']'); end++)
					{
						if (selector[end] == '\'' || selector[end] == '"')
							quote = quote == '\0' ? selector[end] : quote == selector[end] ? '\0' : quote;
					}
					string condition = selector.Substring(index, end - index);
					index = end + 1;
					int equals = condition.IndexOf('=');
					string value = element.GetAttribute((equals < 0 ? condition : condition.Substring(0, equals)).Trim());
					if (value == null || equals >= 0 && value != condition.Substring(equals + 1).Trim().Trim('\'', '"'))
						return false;
				}
				else
				{
					throw new FormatException("The selector '" + selector + "' is not supported.");
				}
			}
			return true;
		}

		private static string ReadName(string selector, ref int index)
		{
			int start = index;
			while (index < selector.Length && (char.IsLetterOrDigit(selector[index]) || selector[index] == '-' || selector[index] == '_' || selector[index] == '*'))
				index++;
			return selector.Substring(start, index - start);
		}

		/// <summary>
		/// The value of a CSS property for the element: its inline style, or else the last rule of the
		/// page's style elements that matches it; null when neither sets it.
		/// </summary>
		internal static string GetComputedStyle(Element element, string name)
		{
			string value = Style.Read(element, name);
			if (value != null)
				return value;
			foreach (Element style in Select(Root, "style"))
			{
				string text = "";
				foreach (Element child in style.Children)
					text += child.NodeValue;
				foreach (string rule in Regex.Replace(text, @"/\*.*?\*/", "", RegexOptions.Singleline).Split('}'))
				{
					int brace = rule.IndexOf('{');
					if (brace < 0 || !Matches(element, rule.Substring(0, brace)))
						continue;
					foreach (KeyValuePair<string, string> declaration in Style.Parse(rule.Substring(brace + 1)))
					{
						if (declaration.Key == name)
							value = declaration.Value;
					}
				}
			}
			return value;
		}
	}
}
