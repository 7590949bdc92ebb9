// Stand-in for Silverlight's System.Windows.Browser.BrowserInformation (System.Windows.Browser.dll): what the
// hosting browser says of itself. HtmlPage hands none out here (no page hosts the plug-in).
namespace System.Windows.Browser
{
	/// <summary>
	/// The hosting browser.
	/// </summary>
	public sealed class BrowserInformation
	{
		private BrowserInformation()
		{
		}

		/// <summary>
		/// The browser's user-agent string.
		/// </summary>
		public string UserAgent
		{
			get { return null; }
		}
	}
}
