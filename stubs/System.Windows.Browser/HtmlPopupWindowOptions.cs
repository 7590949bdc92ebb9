// Stand-in for Silverlight's System.Windows.Browser.HtmlPopupWindowOptions (System.Windows.Browser.dll): the
// features of a popup window that the page opens.
namespace System.Windows.Browser
{
	/// <summary>
	/// Place, size and browser bars of a popup window.
	/// </summary>
	public sealed class HtmlPopupWindowOptions
	{
		public int Top { get; set; }
		public int Left { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
		public bool Scrollbars { get; set; }
		public bool Menubar { get; set; }
		public bool Location { get; set; }
		public bool Resizeable { get; set; }
		public bool Status { get; set; }
		public bool Toolbar { get; set; }
		public bool Directories { get; set; }
	}
}
