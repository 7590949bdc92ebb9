/*
 * Opens a URI in a new browser window, picking the mechanism the page allows. With the HTML bridge
 * enabled and a browser that is not WebKit-based, it uses HtmlPage window navigation or a popup.
 * Otherwise it falls back to clicking a hidden hyperlink button that targets "_blank".
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public static class NavigationHelper
    {
        public static void Navigate(Uri navigationUri)
        {
            Navigate(navigationUri, false);
        }

        public static void Navigate(Uri navigationUri, bool maximize)
        {
            // WebKit browsers and pages without the HTML bridge skip this block and reach the
            // hyperlink fallback at the end.
            if (HtmlPage.IsEnabled && !IsWebKitBrowser())
            {
                if (maximize)
                {
                    // The feature string sizes the window to the screen's available width and
                    // height, read through JavaScript, with most browser chrome turned off.
                    HtmlPage.Window.Navigate(
                        navigationUri,
                        "_blank",
                        string.Format(
                            "top=0,left=0,width={0},height={1},scrollbars=0,menubar=0,location=0,resizable=0,status=1,toolbar=0",
                            HtmlPage.Window.Eval("screen.availWidth"),
                            HtmlPage.Window.Eval("screen.availHeight")));
                }
                else if (HtmlPage.IsPopupWindowAllowed)
                {
                    HtmlPage.PopupWindow(navigationUri,
                         "_blank",
                         new HtmlPopupWindowOptions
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
                }
                else
                {
                    // Uses the same 800x800 features as the popup branch, for when popups are not
                    // allowed.
                    HtmlPage.Window.Navigate(
                        navigationUri,
                        "_blank",
                        "top=0,left=0,width=800,height=800,scrollbars=1,menubar=1,location=1,resizable=0,status=1,toolbar=1");
                }
                return;
            }

            (new NavigationButton { NavigateUri = navigationUri, TargetName = "_blank" }).PerformClick();
        }

        private static bool IsWebKitBrowser()
        {
            // Lower-cases the user agent first, so the substring test ignores case.
            return HtmlPage.BrowserInformation.UserAgent.ToLower().Contains("webkit");
        }

        /// <summary>
        /// Exposes HyperlinkButton's protected OnClick through PerformClick, so a link click can be
        /// raised from code.
        /// </summary>
        class NavigationButton: HyperlinkButton
        {
            public void PerformClick()
            {
                OnClick();
            }
        }
    }
}
