/*
 * Opens a URI in a new browser window, choosing the mechanism by environment. When HTML access is
 * disabled or the user agent mentions WebKit, it clicks an off-screen HyperlinkButton targeting
 * "_blank". Otherwise it goes through HtmlPage. A maximized request sizes a bare window to the
 * screen. Other requests open an 800x800 popup when popups are allowed, or an 800x800 window with
 * full browser chrome when they are not.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace GarteTo.Reporting.Silverlight.Client
{
    public static class NavigationHelper
    {
        public static void Navigate(Uri navigationUri)
        {
            NavigationHelper.Navigate(navigationUri, false);
        }

        /// <summary>
        /// OnClick is protected, so this subclass exposes it; the button is never placed in a
        /// visual tree, yet it still navigates.
        /// </summary>
        class NavigationButton : HyperlinkButton
        {
            public void PerformClick()
            {
                base.OnClick();
            }
        }

        public static void Navigate(Uri navigationUri, bool maximize)
        {
            if (!HtmlPage.IsEnabled || IsWebKitBrowser())
            {
                NavigationButton button = new NavigationButton();
                button.NavigateUri = navigationUri;
                button.TargetName = "_blank";
                button.PerformClick();
            }
            else
            {
                if (maximize)
                {
                    // Eval returns the script values as objects, which are formatted straight into
                    // the window features string.
                    object width = HtmlPage.Window.Eval("screen.availWidth");
                    object height = HtmlPage.Window.Eval("screen.availHeight");

                    HtmlPage.Window.Navigate(navigationUri, "_blank",
                                             string.Format(
                                                 "top=0,left=0,width={0},height={1},scrollbars=0,menubar=0,location=0,resizable=0,status=0,toolbar=0",
                                                 width, height));
                }
                else
                {
                    if (HtmlPage.IsPopupWindowAllowed)
                    {
                        HtmlPopupWindowOptions options = new HtmlPopupWindowOptions();
                        // The popup sits at the screen's top-left corner and is 800 by 800.
                        options.Left = options.Top = 0;
                        options.Width = options.Height = 800;
                        options.Scrollbars = options.Menubar = options.Location = options.Status = options.Toolbar = true;
                        options.Resizeable = false;

                        HtmlPage.PopupWindow(navigationUri, "new", options);
                    }
                    else
                    {
                        HtmlPage.Window.Navigate(navigationUri, "_blank",
                                                 "top=0,left=0,width=800,height=800,scrollbars=1,menubar=1,location=1,resizable=0,status=1,toolbar=1");
                    }
                }
            }
        }

        private static bool IsWebKitBrowser()
        {
            // The whole user agent is lowercased first, so the match ignores case.
            return HtmlPage.BrowserInformation.UserAgent.ToLower().Contains("webkit");
        }
    }
}
