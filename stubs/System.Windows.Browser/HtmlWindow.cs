// Stand-in for Silverlight's System.Windows.Browser.HtmlWindow (System.Windows.Browser.dll): the browser window
// of the hosting page. HtmlPage hands none out here (no page hosts the plug-in).
using System;

namespace System.Windows.Browser
{
	/// <summary>
	/// A browser window.
	/// </summary>
	public sealed class HtmlWindow
	{
		private HtmlWindow()
		{
		}

		/// <summary>
		/// Opens the address in the target window with the window features.
		/// </summary>
		public HtmlWindow Navigate(Uri navigateToUri, string target, string targetFeatures)
		{
			throw new InvalidOperationException("No browser window.");
		}

		/// <summary>
		/// Evaluates a script in the window.
		/// </summary>
		public object Eval(string code)
		{
			throw new InvalidOperationException("No browser window.");
		}
	}
}
