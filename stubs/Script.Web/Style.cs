// Stand-in for the inline style of a DOM element in Script#'s System.Html (Script.Web): the
// properties the web viewer's client sets, read from and written to the element's "style" attribute.
using System.Collections.Generic;
using System.Text;

namespace System.Html
{
	/// <summary>
	/// The inline style of an element.
	/// </summary>
	public sealed class Style
	{
		private readonly Element element;

		internal Style(Element element)
		{
			this.element = element;
		}

		public string Height
		{
			get { return Read(element, "height"); }
			set { Write(element, "height", value); }
		}

		public string Width
		{
			get { return Read(element, "width"); }
			set { Write(element, "width", value); }
		}

		public string Zoom
		{
			get { return Read(element, "zoom"); }
			set { Write(element, "zoom", value); }
		}

		public string Display
		{
			get { return Read(element, "display"); }
			set { Write(element, "display", value); }
		}

		public string Background
		{
			get { return Read(element, "background"); }
			set { Write(element, "background", value); }
		}

		public string Opacity
		{
			get { return Read(element, "opacity"); }
			set { Write(element, "opacity", value); }
		}

		/// <summary>
		/// The value of a property in the element's style attribute, or null.
		/// </summary>
		internal static string Read(Element element, string name)
		{
			foreach (KeyValuePair<string, string> declaration in Parse(element.GetAttribute("style")))
			{
				if (declaration.Key == name)
					return declaration.Value;
			}
			return null;
		}

		/// <summary>
		/// Sets a property in the element's style attribute; null or "" removes it.
		/// </summary>
		internal static void Write(Element element, string name, string value)
		{
			List<KeyValuePair<string, string>> declarations = Parse(element.GetAttribute("style"));
			int index = declarations.FindIndex(delegate(KeyValuePair<string, string> declaration) { return declaration.Key == name; });
			if (index >= 0)
				declarations.RemoveAt(index);
			if (!string.IsNullOrEmpty(value))
				declarations.Insert(index >= 0 ? index : declarations.Count, new KeyValuePair<string, string>(name, value));
			StringBuilder style = new StringBuilder();
			foreach (KeyValuePair<string, string> declaration in declarations)
				style.Append(declaration.Key).Append(": ").Append(declaration.Value).Append("; ");
			element.SetAttribute("style", style.ToString().TrimEnd());
		}

		/// <summary>
		/// The declarations of a CSS block ("name: value; ..."), names in lower case.
		/// </summary>
		internal static List<KeyValuePair<string, string>> Parse(string text)
		{
			List<KeyValuePair<string, string>> declarations = new List<KeyValuePair<string, string>>();
			foreach (string declaration in (text ?? "").Split(';'))
			{
				int colon = declaration.IndexOf(':');
				if (colon > 0)
					declarations.Add(new KeyValuePair<string, string>(declaration.Substring(0, colon).Trim().ToLowerInvariant(), declaration.Substring(colon + 1).Trim()));
			}
			return declarations;
		}
	}
}
