// Stand-in for jQuery as Script#'s Script.jQuery (jQueryApi) declares it: selection, markup,
// classes, styles and events over the in-memory DOM of the Script.Web stand-in, and Ajax (in
// jQueryXmlHttpRequest.cs).
using System;
using System.Collections.Generic;
using System.Html;
using System.Reflection;

namespace jQueryApi
{
	public delegate void jQueryEventHandler(jQueryEvent e);

	/// <summary>
	/// jQuery's static functions.
	/// </summary>
	public static class jQuery
	{
		private static readonly jQueryBrowser browser = new jQueryBrowser();

		/// <summary>
		/// The elements of the page that match the selector.
		/// </summary>
		public static jQueryObject Select(string selector)
		{
			return new jQueryObject(System.Html.Document.Select(System.Html.Document.Root, selector));
		}

		/// <summary>
		/// The descendants of the context that match the selector.
		/// </summary>
		public static jQueryObject Select(string selector, Element context)
		{
			return new jQueryObject(System.Html.Document.Select(context, selector));
		}

		/// <summary>
		/// New elements made from the markup (its top-level elements), outside the page.
		/// </summary>
		public static jQueryObject FromHtml(string html)
		{
			return new jQueryObject(System.Html.Document.ParseHtml(html).FindAll(delegate(Element node) { return node.TagName != "#text"; }));
		}

		public static jQueryObject FromElement(Element element)
		{
			return new jQueryObject(new[] { element });
		}

		public static jQueryObject FromObject(object obj)
		{
			return new jQueryObject(new[] { (Element)obj });
		}

		/// <summary>
		/// The document itself.
		/// </summary>
		public static jQueryObject Document
		{
			get { return new jQueryObject(new[] { System.Html.Document.Root }); }
		}

		public static jQueryBrowser Browser
		{
			get { return browser; }
		}

		/// <summary>
		/// Runs the callback from the event loop: the stand-in's document is always ready.
		/// </summary>
		public static void OnDocumentReady(Action callback)
		{
			Window.Post(callback, 0);
		}

		/// <summary>
		/// Copies the properties that are set on the source onto the target and returns the target.
		/// </summary>
		public static object Extend(object target, object source)
		{
			foreach (PropertyInfo property in source.GetType().GetProperties())
			{
				object value = property.GetValue(source, null);
				if (value != null && !value.Equals(property.PropertyType.IsValueType ? Activator.CreateInstance(property.PropertyType) : null))
					property.SetValue(target, value, null);
			}
			return target;
		}

		/// <summary>
		/// Sends a request; its reply reaches the options' Success or Error from the event loop.
		/// </summary>
		public static jQueryXmlHttpRequest Ajax(jQueryAjaxOptions options)
		{
			jQueryXmlHttpRequest request = new jQueryXmlHttpRequest();
			if (options.BeforeSend != null)
				options.BeforeSend(request);
			request.Send(options);
			return request;
		}
	}

	/// <summary>
	/// What is known of the browser: the stand-in is none of the engines jQuery names.
	/// </summary>
	public sealed class jQueryBrowser
	{
		internal jQueryBrowser()
		{
		}

		public bool WebKit
		{
			get { return false; }
		}
	}

	/// <summary>
	/// An event passed to a jQuery handler.
	/// </summary>
	public class jQueryEvent
	{
		private readonly Element currentTarget;

		internal jQueryEvent(Element currentTarget)
		{
			this.currentTarget = currentTarget;
		}

		/// <summary>
		/// The element the handler is bound to.
		/// </summary>
		public Element CurrentTarget
		{
			get { return currentTarget; }
		}

		/// <summary>
		/// The pointer's place on the page: the stand-in has no pointer, so it stays at 0, 0.
		/// </summary>
		public int PageX
		{
			get { return 0; }
		}

		public int PageY
		{
			get { return 0; }
		}

		/// <summary>
		/// Keeps the browser from its own action for the event (following a link); the stand-in
		/// takes no such action.
		/// </summary>
		public void PreventDefault()
		{
		}
	}

	/// <summary>
	/// A set of elements.
	/// </summary>
	public class jQueryObject
	{
		private readonly List<Element> elements = new List<Element>();

		public jQueryObject()
		{
		}

		internal jQueryObject(IEnumerable<Element> elements)
		{
			this.elements.AddRange(elements);
		}

		public int Length
		{
			get { return elements.Count; }
		}

		public Element this[int index]
		{
			get { return elements[index]; }
		}

		public Element GetElement(int index)
		{
			return elements[index];
		}

		/// <summary>
		/// The position of the element in the set, or -1.
		/// </summary>
		public int Index(Element element)
		{
			return elements.IndexOf(element);
		}

		/// <summary>
		/// Moves the content's elements into the last element of the set, and copies of them into
		/// the others.
		/// </summary>
		public jQueryObject Append(jQueryObject content)
		{
			for (int i = 0; i < elements.Count; i++)
			{
				foreach (Element node in content.elements)
					elements[i].AppendChild(i == elements.Count - 1 ? node : node.CloneNode(true));
			}
			return this;
		}

		/// <summary>
		/// Adds the nodes of the markup at the end of each element.
		/// </summary>
		public jQueryObject Append(string html)
		{
			foreach (Element element in elements)
			{
				foreach (Element node in System.Html.Document.ParseHtml(html))
					element.AppendChild(node);
			}
			return this;
		}

		/// <summary>
		/// Moves the set into the page's elements that match the selector.
		/// </summary>
		public jQueryObject AppendTo(string selector)
		{
			jQuery.Select(selector).Append(this);
			return this;
		}

		/// <summary>
		/// Removes the children of each element.
		/// </summary>
		public jQueryObject Empty()
		{
			foreach (Element element in elements)
			{
				while (element.FirstChild != null)
					element.RemoveChild(element.FirstChild);
			}
			return this;
		}

		public jQueryObject Html(string html)
		{
			foreach (Element element in elements)
				element.InnerHTML = html;
			return this;
		}

		/// <summary>
		/// Replaces the children of each element by the text.
		/// </summary>
		public jQueryObject Text(string text)
		{
			Empty();
			foreach (Element element in elements)
				element.AppendChild(System.Html.Document.CreateTextNode(text));
			return this;
		}

		/// <summary>
		/// The descendants of the elements that match the selector.
		/// </summary>
		public jQueryObject Find(string selector)
		{
			List<Element> found = new List<Element>();
			foreach (Element element in elements)
				found.AddRange(System.Html.Document.Select(element, selector));
			return new jQueryObject(found);
		}

		public string GetAttribute(string name)
		{
			return elements.Count > 0 ? elements[0].GetAttribute(name) : null;
		}

		public jQueryObject AddClass(string className)
		{
			foreach (Element element in elements)
			{
				if (!element.HasClass(className))
					element.ClassName = (element.ClassName + " " + className).Trim();
			}
			return this;
		}

		/// <summary>
		/// Removes every class of each element.
		/// </summary>
		public jQueryObject RemoveClass()
		{
			foreach (Element element in elements)
				element.ClassName = "";
			return this;
		}

		public jQueryObject RemoveClass(string className)
		{
			foreach (Element element in elements)
				element.ClassName = string.Join(" ", Array.FindAll(element.ClassName.Split(' '), delegate(string name) { return name.Length > 0 && name != className; }));
			return this;
		}

		public bool HasClass(string className)
		{
			return elements.Exists(delegate(Element element) { return element.HasClass(className); });
		}

		/// <summary>
		/// The computed value of the style property of the first element ("" when nothing sets it).
		/// </summary>
		public string GetCSS(string name)
		{
			return elements.Count > 0 ? elements[0].GetStyle(name) ?? "" : null;
		}

		/// <summary>
		/// Sets the style property of each element; "" removes it.
		/// </summary>
		public jQueryObject CSS(string name, string value)
		{
			foreach (Element element in elements)
				Style.Write(element, name, value);
			return this;
		}

		public jQueryObject ScrollTop(int value)
		{
			foreach (Element element in elements)
				element.ScrollTop = value;
			return this;
		}

		/// <summary>
		/// Shows the elements; the stand-in draws no animation.
		/// </summary>
		public jQueryObject FadeIn(int duration)
		{
			return CSS("display", "block");
		}

		public jQueryObject Click(jQueryEventHandler handler)
		{
			return Bind("click", handler);
		}

		public jQueryObject Scroll(jQueryEventHandler handler)
		{
			return Bind("scroll", handler);
		}

		public jQueryObject MouseEnter(jQueryEventHandler handler)
		{
			return Bind("mouseenter", handler);
		}

		public jQueryObject MouseLeave(jQueryEventHandler handler)
		{
			return Bind("mouseleave", handler);
		}

		public jQueryObject MouseMove(jQueryEventHandler handler)
		{
			return Bind("mousemove", handler);
		}

		/// <summary>
		/// Runs the handlers of the event type that are bound to each element, at once.
		/// </summary>
		public jQueryObject Trigger(string eventType)
		{
			foreach (Element element in elements)
				element.Dispatch(eventType);
			return this;
		}

		/// <summary>
		/// Removes the handlers of the event type from each element.
		/// </summary>
		public jQueryObject Unbind(string eventType)
		{
			foreach (Element element in elements)
				element.Listeners.Remove(eventType);
			return this;
		}

		private jQueryObject Bind(string eventType, jQueryEventHandler handler)
		{
			foreach (Element element in elements)
			{
				List<Action<Element>> handlers;
				if (!element.Listeners.TryGetValue(eventType, out handlers))
					element.Listeners[eventType] = handlers = new List<Action<Element>>();
				handlers.Add(delegate(Element target) { handler(new jQueryEvent(target)); });
			}
			return this;
		}
	}
}
