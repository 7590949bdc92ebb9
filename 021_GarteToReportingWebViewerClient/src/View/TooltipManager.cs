/*
 * Shows one shared tooltip div beside the mouse while the pointer is over table cells that carry a
 * data-ssr-tooltip attribute. The singleton finds or creates that div once the document is ready,
 * records the mouse position on every move, and repositions the div while it is shown. Update must
 * be called after new cells are added so that they get enter and leave handlers; SetClassName
 * swaps the inline styling for a CSS class.
 */
using System;
using System.Html;
using jQueryApi;
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Client.View
{
	public class TooltipManager
	{
		private const string TooltipElementName = "rcef3feb5a2efc41bb8b62d714709b06ae";
		private const int TooltipOffsetX = 20;
		private const int TooltipOffsetY = 20;

		private static TooltipManager _instance = new TooltipManager();
		public static TooltipManager GetInstance()
		{
			return _instance;
		}

		private double _mouseX = 0;
		private double _mouseY = 0;
		private bool _isShown = false;
		private string _tooltipClassName;
		private jQueryObject _tooltipDiv;

		public TooltipManager()
		{
			// Looked up again in OnDocumentReady, since the element may not exist before the page
			// has been parsed.
			_tooltipDiv = jQuery.Select("#" + TooltipElementName);
			jQuery.OnDocumentReady(OnDocumentReady);
		}

		private void OnDocumentReady()
		{
			_tooltipDiv = jQuery.Select("#" + TooltipElementName);
			if (_tooltipDiv.Length == 0)
			{
				string markup;
				// Without a class name the div gets default inline styling; with one, only the
				// hiding and the absolute positioning are inline.
				if (String.IsNullOrEmpty(_tooltipClassName))
				{
					markup = "<div id='" + TooltipElementName + "' style='display:none;position:absolute;font-family:veranda,charcoal,sans-serif;background:GhostWhite;border:1px solid black;padding:4px;' />";
				}
				else
				{
					markup = "<div id='" + TooltipElementName + "' class='" + _tooltipClassName + "' style='display:none;position:absolute;' />";
				}
				_tooltipDiv = jQuery.FromHtml(markup).AppendTo("body");
			}

			_isShown = _tooltipDiv.GetCSS("display") != "none";
			jQuery.Document.MouseMove(OnMouseMove);
		}

		private void OnMouseMove(jQueryEvent e)
		{
			_mouseX = e.PageX;
			_mouseY = e.PageY;

			if (_isShown)
			{
				UpdateTooltipPosition();
			}
		}

		private void UpdateTooltipPosition()
		{
			var rect = (ClientRect)Type.InvokeMethod(Document.Body, "getBoundingClientRect");
			// Left is corrected by the body's left offset, while top uses the page coordinate
			// directly; both place the tooltip 20 pixels away from the pointer.
			_tooltipDiv.CSS("left", (_mouseX - rect.Left + TooltipOffsetX).ToString() + "px");
			_tooltipDiv.CSS("top", (_mouseY + TooltipOffsetY).ToString() + "px");
		}

		private void ShowTooltip(string text)
		{
			_isShown = true;
			_tooltipDiv.Text(text).FadeIn(0);
		}

		private void HideTooltip()
		{
			_isShown = false;
			_tooltipDiv.CSS("display", "none");
		}

		public void Update()
		{
			// Selects every matching cell in the document, not only the ones added most recently.
			jQuery.Select("td[data-ssr-tooltip]")
				.MouseEnter(MouseEntered)
				.MouseLeave(MouseLeaved);
		}

		private void MouseLeaved(jQueryEvent e)
		{
			HideTooltip();
		}

		private void MouseEntered(jQueryEvent e)
		{
			UpdateTooltipPosition();

			ShowTooltip(e.CurrentTarget.GetAttribute("data-ssr-tooltip").ToString());
		}

		public void SetClassName(string name)
		{
			this._tooltipClassName = name;
			//У тултипа должен быть только один класс, поэтому просто перезаписывается.
			_tooltipDiv.CSS("font-family", "");
			_tooltipDiv.CSS("background", "");
			_tooltipDiv.CSS("border", "");
			_tooltipDiv.CSS("padding", "");
			_tooltipDiv.RemoveClass();
			_tooltipDiv.AddClass(name);
		}

		public string GetClassName()
		{
			// Before the div exists, the stored name is returned instead of the element's class
			// attribute.
			if (_tooltipDiv.Length == 0)
			{
				return this._tooltipClassName;
			}
			else
			{
				return _tooltipDiv.GetAttribute("class");
			}
		}
	}
}
