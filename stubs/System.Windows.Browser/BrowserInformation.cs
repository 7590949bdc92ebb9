// Stand-in for Silverlight's System.Windows.Browser.BrowserInformation (System.Windows.Browser.dll): what the
// hosting browser says of itself; here no browser hosts the plug-in, so it says nothing.
namespace System.Windows.Browser
{
	/// <summary>
	/// The hosting browser.
	/// </summary>
	public sealed class BrowserInformation
	{
		internal BrowserInformation()
		{
		}

		/// <summary>
		/// The browser's user-agent string: empty without a browser.
		/// </summary>
		public string UserAgent
		{
			get { return string.Empty; }
		}
	}
}
