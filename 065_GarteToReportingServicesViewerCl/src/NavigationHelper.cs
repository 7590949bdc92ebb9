/*
 * Opens a URI in a named browser target and picks the mechanism from the environment. Without the
 * HTML bridge, or in a WebKit-based browser, it clicks an unattached HyperlinkButton. Otherwise it
 * opens a window sized to the available screen when maximize is set, then tries a popup when
 * popups are allowed. The last resort is a Window.Navigate call with fixed 800x800 features.
 */
using System;
using System.Linq;
using System.Windows.Browser;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public static class NavigationHelper
    {
        public static void Navigate(Uri navigationUri, string targetName)
        {
            Navigate(navigationUri, false, targetName);
        }

        public static void Navigate(Uri navigationUri, bool maximize, string targetName)
        {
            // HtmlPage.IsEnabled is false when there is no HTML DOM bridge, so the HtmlPage calls
            // below could not be used.
            if (!HtmlPage.IsEnabled || IsWebKitBrowser())
            {
                var button = new NavigationButton
                                {
                                    NavigateUri = navigationUri,
                                    TargetName = targetName
                                };
                // Calls the protected OnClick, which makes the button navigate to NavigateUri in
                // TargetName.
                button.PerformClick();
                return;
            }
            if (maximize)
            {
                // Width and height come from the page's JavaScript screen object; the feature
                // string switches off scrollbars, menu bar, location bar and resizing.
                HtmlPage.Window.Navigate(
                    navigationUri, targetName,
                    string.Format(
                        "top=0,left=0,width={0},height={1},scrollbars=0,menubar=0,location=0,resizable=0,status=1,toolbar=0",
                        HtmlPage.Window.Eval("screen.availWidth"),
                        HtmlPage.Window.Eval("screen.availHeight")));
                return;
            }
            if (HtmlPage.IsPopupWindowAllowed)
            {
               // The popup uses the same 800x800 placement at the top-left as the final fallback.
               HtmlPage.PopupWindow(navigationUri, targetName, new HtmlPopupWindowOptions()
               {
                   Top = 0,
                   Left = 0,
                   Width = 800,
                   Height = 800,
                   Scrollbars = true,
                   Menubar = true,
                   Location = true,
                   Resizeable = false,
                   Status = true,
                   Toolbar = true
               });
                return;
            }
            HtmlPage.Window.Navigate(
                navigationUri, targetName,
                "top=0,left=0,width=800,height=800,scrollbars=1,menubar=1,location=1,resizable=0,status=1,toolbar=1");
        }

        /// <summary>
        /// Case-insensitive substring test on the user agent.
        /// </summary>
        private static bool IsWebKitBrowser()
        {
            return HtmlPage.BrowserInformation.UserAgent.ToLower().Contains("webkit");
        }

        /// <summary>
        /// This subclass exists only to reach HyperlinkButton's protected OnClick.
        /// </summary>
        private class NavigationButton : HyperlinkButton
        {
            public void PerformClick()
            {
                OnClick();
            }
        }
    }
}
