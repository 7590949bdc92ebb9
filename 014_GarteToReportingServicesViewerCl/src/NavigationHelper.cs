using System;
using System.Windows.Browser;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.Client
{
	/// <summary>
	/// Navigation to URL based on the <see cref="NavigateToSettings"/> structure
	/// within the browser window.
	/// </summary>
	public static class NavigationHelper
	{
		internal static bool IsWebKitBrowser
		{
			// A case-insensitive substring test on the user agent.
			get { return HtmlPage.BrowserInformation.UserAgent.ToLower().Contains("webkit"); }
		}

		/// <summary>
		/// Exposes the protected OnClick so code can trigger a hyperlink button's navigation.
		/// </summary>
		class NavigationButton : HyperlinkButton
		{
			public void PerformClick()
			{
				this.OnClick();
			}
		}

		/// <summary>
		/// Navigation to URL based on the <see cref="NavigateToSettings"/> structure
		/// within the browser window.
		/// </summary>
		/// <param name="navigationUri">URL to navigate to</param>
		/// <param name="navigateToSettings"><see cref="NavigateToSettings"/> structure</param>
		public static void Navigate(Uri navigationUri, NavigateToSettings navigateToSettings)
		{
			// This branch is used when the HTML bridge is unavailable or the settings ask for it.
			// The return keeps the popup and window paths from also running.
			if (!HtmlPage.IsEnabled || navigateToSettings.ShowWindowThroughHyperlinkButton)
			{
				var navigationButton = new NavigationButton();
				navigationButton.NavigateUri = navigationUri;
				navigationButton.TargetName = navigateToSettings.Target;
				navigationButton.PerformClick();
				return;
			}

			// A popup gets TargetFeatures. Otherwise the current window navigates, with the
			// settings' string form passed as the features.
			if (HtmlPage.IsPopupWindowAllowed)
				HtmlPage.PopupWindow(navigationUri, navigateToSettings.Target, navigateToSettings.TargetFeatures);
			else
				HtmlPage.Window.Navigate(navigationUri, navigateToSettings.Target, navigateToSettings.ToString());
		}
	}
}
