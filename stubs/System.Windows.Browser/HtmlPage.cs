// Stand-in for Silverlight's System.Windows.Browser.HtmlPage (System.Windows.Browser.dll): the HTML page that
// hosts the plug-in. No browser page hosts the viewer here, so the HTML bridge is off, as it is for a
// Silverlight application out of the browser: IsEnabled is false, the page's members refuse and no browser
// gives a user agent.
using System;

namespace System.Windows.Browser
{
	/// <summary>
	/// The page that hosts the plug-in.
	/// </summary>
	public static class HtmlPage
	{
		/// <summary>
		/// Whether the HTML bridge is on: never here, no page hosts the plug-in.
		/// </summary>
		public static bool IsEnabled
		{
			get { return false; }
		}

		/// <summary>
		/// Whether the page may open a popup window: not without a page.
		/// </summary>
		public static bool IsPopupWindowAllowed
		{
			get { return false; }
		}

		/// <summary>
		/// The browser window of the page.
		/// </summary>
		public static HtmlWindow Window
		{
			get { throw NoBridge(); }
		}

		/// <summary>
		/// What the hosting browser says of itself: nothing, no browser hosts the plug-in.
		/// </summary>
		public static BrowserInformation BrowserInformation
		{
			get { return new BrowserInformation(); }
		}

		/// <summary>
		/// Opens a popup window on the address.
		/// </summary>
		public static HtmlWindow PopupWindow(Uri navigateToUri, string target, HtmlPopupWindowOptions options)
		{
			throw NoBridge();
		}

		private static Exception NoBridge()
		{
			return new InvalidOperationException("The HTML bridge is not enabled: no browser page hosts the application.");
		}
	}
}
