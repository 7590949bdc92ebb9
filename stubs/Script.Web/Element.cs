// Stand-in for the DOM elements of Script#'s System.Html (Script.Web): a plain in-memory tree of
// elements and text nodes with attributes and inline style, laid out as blocks stacked from top to
// bottom (heights and paddings from CSS, scrolling where overflow is auto or scroll; no text layout,
// no borders, no zoom), which is what the web viewer's client measures and scrolls.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace System.Html
{
	/// <summary>
	/// An element or a text node of the document.
	/// </summary>
	public class Element
	{
		internal const string TextNodeName = "#text";
		private static readonly string[] VoidElements = { "br", "img", "input", "hr", "meta", "link" };

		internal readonly string TagName;
		internal string NodeValue;
		internal Element Parent;
		internal readonly List<Element> Children = new List<Element>();
		internal readonly List<Attr> AttributeList = new List<Attr>();
		/// <summary>
		/// The handlers of each event type, in the order they were bound.
		/// </summary>
		internal readonly Dictionary<string, List<Action<Element>>> Listeners = new Dictionary<string, List<Action<Element>>>();
		private int scrollTop;

		internal Element(string tagName)
		{
			TagName = tagName;
		}

		public Style Style
		{
			get { return new Style(this); }
		}

		public string ClassName
		{
			get { return GetAttribute("class") ?? ""; }
			set { SetAttribute("class", value); }
		}

		/// <summary>
		/// The markup of the children; setting it replaces them with the parsed markup.
		/// </summary>
		public string InnerHTML
		{
			get
			{
				StringBuilder html = new StringBuilder();
				foreach (Element child in Children)
					child.WriteHtml(html);
				return html.ToString();
			}
			set
			{
				while (Children.Count > 0)
					RemoveChild(Children[0]);
				foreach (Element node in Document.ParseHtml(value))
					AppendChild(node);
			}
		}

		public Element FirstChild
		{
			get { return Children.Count > 0 ? Children[0] : null; }
		}

		public Element[] ChildNodes
		{
			get { return Children.ToArray(); }
		}

		public Element ParentNode
		{
			get { return Parent; }
		}

		public NamedNodeMap Attributes
		{
			get { return new NamedNodeMap(this); }
		}

		/// <summary>
		/// Moves the node to the end of this element's children.
		/// </summary>
		public Element AppendChild(Element child)
		{
			if (child.Parent != null)
				child.Parent.RemoveChild(child);
			child.Parent = this;
			Children.Add(child);
			return child;
		}

		public Element RemoveChild(Element child)
		{
			Children.Remove(child);
			child.Parent = null;
			return child;
		}

		/// <summary>
		/// A copy of the node with its attributes, and its descendants when deep; handlers are not copied.
		/// </summary>
		public Element CloneNode(bool deep)
		{
			Element clone = TagName == TextNodeName ? Document.CreateTextNode(NodeValue) : Document.CreateElement(TagName);
			foreach (Attr attribute in AttributeList)
				clone.SetAttribute(attribute.Name, attribute.Value);
			if (deep)
			{
				foreach (Element child in Children)
					clone.AppendChild(child.CloneNode(true));
			}
			return clone;
		}

		public void SetAttribute(string name, string value)
		{
			name = name.ToLowerInvariant();
			foreach (Attr attribute in AttributeList)
			{
				if (attribute.Name == name)
				{
					attribute.Value = value;
					return;
				}
			}
			AttributeList.Add(new Attr(name, value));
		}

		/// <summary>
		/// The attribute's value, or null when the element has none.
		/// </summary>
		public string GetAttribute(string name)
		{
			Attr attribute = Attributes.GetNamedItem(name);
			return attribute != null ? attribute.Value : null;
		}

		/// <summary>
		/// The distance of the element's top from the document's top, whatever is scrolled: the
		/// stand-in's offset parent is the document.
		/// </summary>
		public int OffsetTop
		{
			get
			{
				if (Parent == null)
					return 0;
				int top = Parent.OffsetTop + Parent.Pixels("padding-top");
				foreach (Element sibling in Parent.Children)
				{
					if (sibling == this)
						break;
					top += sibling.InFlow ? sibling.ClientHeight : 0;
				}
				return top;
			}
		}

		/// <summary>
		/// Blocks stack at the left edge.
		/// </summary>
		public int OffsetLeft
		{
			get { return 0; }
		}

		/// <summary>
		/// The height of the box with its paddings: the CSS height, or else the height of the
		/// children in the flow; 0 for text and hidden elements.
		/// </summary>
		public int ClientHeight
		{
			get
			{
				if (TagName == TextNodeName || GetStyle("display") == "none")
					return 0;
				int height = SpecifiedHeight();
				return Pixels("padding-top") + (height >= 0 ? height : ContentHeight()) + Pixels("padding-bottom");
			}
		}

		/// <summary>
		/// The CSS width, or else the width of the parent (a block fills it), or else the window's.
		/// </summary>
		public int ClientWidth
		{
			get
			{
				int width = Pixels("width");
				if (width >= 0)
					return width;
				return Parent != null ? Parent.ClientWidth : Window.InnerWidth;
			}
		}

		/// <summary>
		/// Borders are not drawn, so they are 0 wide.
		/// </summary>
		public int ClientTop
		{
			get { return 0; }
		}

		public int ClientLeft
		{
			get { return 0; }
		}

		/// <summary>
		/// How far the content is scrolled; only an element whose overflow is auto or scroll scrolls,
		/// as far as its content reaches. A change raises "scroll" from the event loop.
		/// </summary>
		public int ScrollTop
		{
			get { return scrollTop; }
			set
			{
				string overflow = GetStyle("overflow");
				if (overflow != "auto" && overflow != "scroll")
					return;
				int scrollHeight = Pixels("padding-top") + ContentHeight() + Pixels("padding-bottom");
				int top = Math.Max(0, Math.Min(value, scrollHeight - ClientHeight));
				if (top != scrollTop)
				{
					scrollTop = top;
					Window.Post(delegate { Dispatch("scroll"); }, 0);
				}
			}
		}

		/// <summary>
		/// Nothing scrolls sideways.
		/// </summary>
		public int ScrollLeft
		{
			get { return 0; }
		}

		/// <summary>
		/// Scrolls the nearest scrolling ancestor so that the element's top (or bottom) meets its top
		/// (or bottom).
		/// </summary>
		public void ScrollIntoView(bool alignWithTop)
		{
			for (Element ancestor = Parent; ancestor != null; ancestor = ancestor.Parent)
			{
				string overflow = ancestor.GetStyle("overflow");
				if (overflow == "auto" || overflow == "scroll")
				{
					int top = OffsetTop - ancestor.OffsetTop;
					ancestor.ScrollTop = alignWithTop ? top : top + ClientHeight - ancestor.ClientHeight;
					return;
				}
			}
		}

		/// <summary>
		/// The box in the window's coordinates, that is less what its ancestors have scrolled.
		/// </summary>
		public ClientRect GetBoundingClientRect()
		{
			int top = OffsetTop;
			for (Element ancestor = Parent; ancestor != null; ancestor = ancestor.Parent)
				top -= ancestor.scrollTop;
			return new ClientRect(top, OffsetLeft, top + ClientHeight);
		}

		internal bool HasClass(string className)
		{
			return Array.IndexOf(ClassName.Split(new[] { ' ', '\t', '\n' }, StringSplitOptions.RemoveEmptyEntries), className) >= 0;
		}

		/// <summary>
		/// Runs the handlers bound for the event type, with this element as the current target.
		/// </summary>
		internal void Dispatch(string eventType)
		{
			List<Action<Element>> handlers;
			if (Listeners.TryGetValue(eventType, out handlers))
			{
				foreach (Action<Element> handler in handlers.ToArray())
					handler(this);
			}
		}

		internal string GetStyle(string name)
		{
			return Document.GetComputedStyle(this, name);
		}

		private bool InFlow
		{
			get
			{
				string position = GetStyle("position");
				return TagName != TextNodeName && position != "absolute" && position != "fixed";
			}
		}

		private int ContentHeight()
		{
			int height = 0;
			foreach (Element child in Children)
				height += child.InFlow ? child.ClientHeight : 0;
			return height;
		}

		/// <summary>
		/// The CSS height without paddings, a percentage of the parent's; -1 when it is auto.
		/// </summary>
		private int SpecifiedHeight()
		{
			string height = GetStyle("height");
			if (height != null && height.Trim().EndsWith("%"))
			{
				int parentHeight = Parent != null ? Parent.SpecifiedHeight() : -1;
				return parentHeight < 0 ? -1 : (int)(parentHeight * Number(height.Trim().TrimEnd('%')) / 100);
			}
			return Pixels("height");
		}

		/// <summary>
		/// A length in pixels ("12px" or "12"), -1 when it is not set or not a number.
		/// </summary>
		private int Pixels(string name)
		{
			string value = GetStyle(name);
			if (value == null)
				return -1;
			value = value.Trim();
			if (value.EndsWith("px"))
				value = value.Substring(0, value.Length - 2);
			double number = Number(value);
			return double.IsNaN(number) ? -1 : (int)number;
		}

		private static double Number(string value)
		{
			double number;
			return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : double.NaN;
		}

		private void WriteHtml(StringBuilder html)
		{
			if (TagName == TextNodeName)
			{
				html.Append(Escape(NodeValue));
				return;
			}
			html.Append('<').Append(TagName);
			foreach (Attr attribute in AttributeList)
				html.Append(' ').Append(attribute.Name).Append("=\"").Append(Escape(attribute.Value).Replace("\"", "&quot;")).Append('"');
			html.Append('>');
			if (Array.IndexOf(VoidElements, TagName) >= 0)
				return;
			foreach (Element child in Children)
				child.WriteHtml(html);
			html.Append("</").Append(TagName).Append('>');
		}

		private static string Escape(string text)
		{
			return (text ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
		}
	}

	public sealed class DivElement : Element
	{
		internal DivElement() : base("div")
		{
		}
	}

	public sealed class ImageElement : Element
	{
		internal ImageElement() : base("img")
		{
		}

		public string Src
		{
			get { return GetAttribute("src"); }
			set { SetAttribute("src", value); }
		}
	}

	/// <summary>
	/// An attribute of an element.
	/// </summary>
	public sealed class Attr
	{
		internal readonly string Name;

		internal Attr(string name, string value)
		{
			Name = name;
			Value = value;
		}

		public string Value;
	}

	/// <summary>
	/// The attributes of an element, by name.
	/// </summary>
	public sealed class NamedNodeMap
	{
		private readonly Element element;

		internal NamedNodeMap(Element element)
		{
			this.element = element;
		}

		/// <summary>
		/// The attribute of that name (in any case), or null.
		/// </summary>
		public Attr GetNamedItem(string name)
		{
			name = name.ToLowerInvariant();
			foreach (Attr attribute in element.AttributeList)
			{
				if (attribute.Name == name)
					return attribute;
			}
			return null;
		}
	}

	/// <summary>
	/// A box in the window's coordinates.
	/// </summary>
	public sealed class ClientRect
	{
		internal ClientRect(double top, double left, double bottom)
		{
			Top = top;
			Left = left;
			Bottom = bottom;
		}

		public readonly double Top;
		public readonly double Left;
		public readonly double Bottom;
	}
}
