/*
 * Turns keyboard, wheel and mouse input into viewer actions through ViewManager.ViewModel:
 * navigation keys page, scroll or jump, Ctrl combinations zoom or focus search, and the wheel
 * delta is forwarded unchanged. Ctrl state is a flag set by KeyDown and cleared by KeyUp, so Ctrl
 * shortcuts work only when both events reach this tool. On mouse up and mouse move, the elements
 * under the pointer are searched for an ActionInfo hyperlink string, on the element or on a
 * TextBlock inline. A click raises the viewer's hyperlink event and, if no subscriber handles it,
 * follows an in-report '#' link or opens an external URI. Movement only switches the hyperlink
 * cursor.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Input;
using GarteTo.ReportingServices.Viewer.Client.Extenders;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class StandardTool : Tool
    {
        internal StandardTool(ViewManager manager)
            : base(manager)
        {
        }

        /// <summary>
        /// Set while a Ctrl key is down; the Home, End, Add, Subtract and F cases read it, and
        /// CtrlPressed exposes it.
        /// </summary>
        private bool ctrlPressed;

        public override void KeyDown(KeyEventArgs args)
        {
            switch (args.Key)
            {
                case Key.PageUp:
                    ViewManager.ViewModel.PageUp();
                    args.Handled = true;
                    break;
                case Key.PageDown:
                    ViewManager.ViewModel.PageDown();
                    args.Handled = true;
                    break;
                // Ctrl+Home goes to the start of the whole document, Home alone to the start of
                // the current page.
                case Key.Home:
                    if (ctrlPressed)
                        ViewManager.ViewModel.DocumentHome();
                    else
                        ViewManager.ViewModel.PageHome();

                    args.Handled = true;
                    break;
                case Key.End:
                    if (ctrlPressed)
                        ViewManager.ViewModel.DocumentEnd();
                    else
                        ViewManager.ViewModel.PageEnd();
                    break;
                // Arrow keys move a scrollbar by its large step, not a small one; Up and Left
                // subtract, Down and Right add.
                case Key.Up:
                    ViewManager.ViewModel.VScrollBarPosition -= ViewManager.ViewModel.VScrollBarLarge;
                    args.Handled = true;
                    break;
                case Key.Down:
                    ViewManager.ViewModel.VScrollBarPosition += ViewManager.ViewModel.VScrollBarLarge;
                    args.Handled = true;
                    break;
                case Key.Left:
                    ViewManager.ViewModel.HScrollBarPosition -= ViewManager.ViewModel.HScrollBarLarge;
                    args.Handled = true;
                    break;
                case Key.Right:
                    ViewManager.ViewModel.HScrollBarPosition += ViewManager.ViewModel.HScrollBarLarge;
                    args.Handled = true;
                    break;
                case Key.LeftCtrl:
                case Key.RightCtrl:
                    ctrlPressed = true;
                    break;
                // Add, Subtract and F act only while Ctrl is held; otherwise they do nothing and
                // are not marked handled.
                case Key.Add:
                    if (ctrlPressed)
                        ViewManager.ViewModel.ZoomIn(true);
                    break;
                case Key.Subtract:
                    if (ctrlPressed)
                        ViewManager.ViewModel.ZoomOut(true);
                    break;
                case Key.F:
                    if (ctrlPressed)
                        ViewManager.FocusSearchTextBox();
                    break;
            }
        }

        internal bool CtrlPressed
        {
            get { return ctrlPressed; }
        }

        public override void KeyUp(KeyEventArgs args)
        {
            switch (args.Key)
            {
                case Key.LeftCtrl:
                case Key.RightCtrl:
                    ctrlPressed = false;
                    break;
            }
        }

        public override void MouseWheel(double delta)
        {
            ViewManager.ViewModel.MouseWheel(delta);
        }

        public override void MouseDown(MouseEventArgs args)
        {
        }

        /// <summary>
        /// Elements under the pointer are tried in the order FindElementsInHostCoordinates returns
        /// them, and the loop stops at the first element whose click comes back handled.
        /// </summary>
        public override void MouseUp(MouseEventArgs args)
        {
            var found = false;
            Point position = args.GetPosition(null);
            var elements = ViewManager.DocumentManager.FindElementsInHostCoordinates(position);
            foreach (var element in elements)
            {
                RaiseElementClick(element as FrameworkElement, out found);
                if (found)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Sets handled to true only when an in-report jump completes or a subscriber marks the
        /// hyperlink event handled. An external link or a failure leaves it false, so the caller
        /// goes on to further elements.
        /// </summary>
        private void RaiseElementClick(FrameworkElement element, out bool handled)
        {
            handled = false;
            var hyperlink = element.GetValue(ActionInfo.ValueProperty);
            // A TextBlock with no action of its own is checked inline by inline, and the first
            // inline carrying an action value wins.
            if (hyperlink == null && element is TextBlock)
            {
                var textBlock = (TextBlock)element;
                var inlines = textBlock.Inlines;
                for (int i = 0; i < inlines.Count; i++)
                {
                    hyperlink = inlines.ElementAt(i).GetValue(ActionInfo.ValueProperty);
                    if (hyperlink != null)
                        break;
                }
            }

            if (hyperlink is string && !string.IsNullOrEmpty((string)hyperlink))
            {
                var uri = (string) hyperlink;
                // Runs before the event is raised, so the toggle position is recorded even when a
                // subscriber handles the click.
                RememberToggleElement(uri);

                var arg = new ReportHyperlinkEventArgs(uri);
                ViewManager.GetService<IReportViewer>().RaiseHyperlinkClick(arg);
                if (!arg.Handled)
                {
                    // A missing field, a bad number or an invalid URI throws here and is
                    // swallowed, leaving handled false.
                    try
                    {
                        // An in-report link has the form '#page,x,y,width,height' with a
                        // zero-based page. For example, '#0,10,20,100,50' shows page 1 at the
                        // rectangle starting at (10,20), 100 wide and 50 high, parsed with the
                        // invariant culture.
                        if (uri[0] == '#')
                        {
                            uri = uri.Remove(0, 1);
                            string[] items = uri.Split(new [] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            var ci = System.Globalization.CultureInfo.InvariantCulture;
                            int page = int.Parse(items[0], ci) + 1;
                            double x = double.Parse(items[1], ci);
                            double y = double.Parse(items[2], ci);
                            double width = double.Parse(items[3], ci);
                            double height = double.Parse(items[4], ci);

                            // The view model is remembered before EnsureVisible changes the view,
                            // so the saved state is the one from before the jump.
                            ViewManager.RememberViewModel();
                            ViewManager.ViewModel.EnsureVisible(new ReportRegion(page, new Rect(x, y, width, height)), true);
                            handled = true;
                        }
                        else
                        {
                            // Any other link is opened with a '_blank' target and the default
                            // popup options, along with whether the browser is WebKit-based.
                            HtmlPopupWindowOptions options = NavigateToSettings.CreateDefaultHtmlPopupWindowOptions();
                            var navigateToSettings = new NavigateToSettings("_blank", options, NavigationHelper.IsWebKitBrowser);

                            NavigationHelper.Navigate(new Uri(uri), navigateToSettings);
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // A subscriber that set Handled suppresses the default navigation and ends the
                    // search over elements.
                    handled = true;
                }
            }
        }

        /// <summary>
        /// For tags starting with 'toggle:', stores the current page number and the point from
        /// RememberPosition on the document manager as a zero-size region.
        /// </summary>
        private void RememberToggleElement(string tag)
        {
            if (tag.StartsWith("toggle:"))
            {
                ViewManager.DocumentManager.ToggleItemReportRegion = new ReportRegion(ViewManager.ViewModel.PageNumber, new Rect(ViewManager.ViewModel.RememberPosition(), new Size(0, 0)));
            }
        }

        /// <summary>
        /// Uses the same element and inline lookup as a click, but only decides whether a hyperlink
        /// is under the pointer; a non-string or empty action value counts as none.
        /// </summary>
        public override void MouseMove(MouseEventArgs args)
        {
            Point position = args.GetPosition(null);
            bool isHyperlink = false;
            var elements = ViewManager.DocumentManager.FindElementsInHostCoordinates(position);
            foreach (var uiElement in elements)
            {
                var element = uiElement as FrameworkElement;
                var hyperlink = element.GetValue(ActionInfo.ValueProperty);
                if (hyperlink == null && element is TextBlock)
                {
                    var textBlock = (TextBlock) element;
                    var inlines = textBlock.Inlines;
                    for (int i = 0; i < inlines.Count; i++)
                    {
                        hyperlink = inlines.ElementAt(i).GetValue(ActionInfo.ValueProperty);
                        if (hyperlink != null)
                            break;
                    }
                }

                var uri = hyperlink as string;
                isHyperlink = !string.IsNullOrEmpty(uri);

                if (isHyperlink)
                    break;
            }

            // The flag is written on every move, so it is cleared again once the pointer leaves
            // all links.
            var cursorLayer = ViewManager.GetService<CursorLayer>();
            cursorLayer.IsCursorUnderHyperlink = isHyperlink;
        }
    }
}
