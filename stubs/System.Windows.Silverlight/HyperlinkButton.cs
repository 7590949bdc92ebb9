// Stand-in for Silverlight's System.Windows.Controls.HyperlinkButton (System.Windows.dll): a button that opens
// its address; out of the browser, as here, it opens it in the system's web browser.
using System;
using System.Diagnostics;
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls
{
	/// <summary>
	/// A button that opens an address when clicked.
	/// </summary>
	public class HyperlinkButton : ButtonBase
	{
		/// <summary>The address to open.</summary>
		public Uri NavigateUri { get; set; }

		/// <summary>The browser window or frame to open it in.</summary>
		public string TargetName { get; set; }

		/// <summary>
		/// Opens an absolute address in the system's web browser.
		/// </summary>
		protected override void OnClick()
		{
			base.OnClick();
			if (NavigateUri != null && NavigateUri.IsAbsoluteUri)
			{
				Process.Start(NavigateUri.AbsoluteUri);
			}
		}
	}
}
