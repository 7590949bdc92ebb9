/*
 * Default viewer input. Keys page, scroll, jump and zoom the view model, and the wheel is passed
 * to the view model. Mouse moves and releases hit-test the elements under the pointer for a string
 * Tag holding a link address. Ctrl state is tracked across KeyDown and KeyUp in one field and read
 * by Home, End, Add, Subtract and F. A release raises the viewer's hyperlink event first and, if
 * no listener handles it, jumps to a report region or navigates to an external URI.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using GarteTo.Reporting.Silverlight.Client.Utils;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class StandardTool : Tool
    {
        /// <summary>
        /// Set by either Ctrl key's KeyDown and cleared by either one's KeyUp; it is a single flag,
        /// not one per key.
        /// </summary>
        private bool ctrlPressed;

        #region Public Methods

        public override void KeyDown(KeyEventArgs args)
        {
            switch (args.Key)
            {
                // Page and Home/End jumps call RememberViewModel first; arrow scrolling and
                // zooming below do not.
                case Key.PageUp:
                    ViewManager.RememberViewModel();
                    ViewManager.ViewModel.PageUp();
                    args.Handled = true;
                    break;

                case Key.PageDown:
                    ViewManager.RememberViewModel();
                    ViewManager.ViewModel.PageDown();
                    args.Handled = true;
                    break;

                case Key.Home:
                    ViewManager.RememberViewModel();

                    if (ctrlPressed)
                        ViewManager.ViewModel.DocumentHome();
                    else
                        ViewManager.ViewModel.PageHome();

                    args.Handled = true;
                    break;

                case Key.End:
                    ViewManager.RememberViewModel();

                    if (ctrlPressed)
                        ViewManager.ViewModel.DocumentEnd();
                    else
                        ViewManager.ViewModel.PageEnd();
                    break;

                case Key.Up:
                    // Arrow keys move the scroll position by the large step in a single press.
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
                case Key.Add:
                    // Ctrl+Add and Ctrl+Subtract zoom; without Ctrl these keys do nothing here.
                    if (ctrlPressed)
                        ViewManager.ViewModel.ZoomIn(true);
                    break;
                case Key.Subtract:
                    if (ctrlPressed)
                        ViewManager.ViewModel.ZoomOut(true);
                    break;
                case Key.F:
                    if (ctrlPressed)
                    {
                        ViewManager.FocusSearchTextBox();
                    }
                    break;
            }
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

        public override void MouseUp(MouseEventArgs args)
        {
            bool handled = false;
            // Position relative to the application root, matching the host-coordinate hit test on
            // the main window.
            Point pos = args.GetPosition(null);
            foreach (UIElement element in VisualTreeHelperUtils.FindElementsInHostCoordinates(pos, Application.Current.MainWindow))
            {
                // Elements that are not FrameworkElements are passed as null and ignored; the loop
                // stops at the first element whose click reports handled.
                RaiseElementClick(element as FrameworkElement, out handled);
                if (handled)
                    break;
            }
        }

        private void RaiseElementClick(FrameworkElement element, out bool handled)
        {
            handled = false;
            // A non-empty string Tag marks an element as a link; any other Tag leaves handled
            // false and does nothing.
            string address = element != null ? element.Tag as string : null;
            if (!string.IsNullOrEmpty(address))
            {
                var args = new ReportHyperlinkEventArgs(address);
                // Listeners of the viewer's hyperlink event get the first chance; setting Handled
                // on the args suppresses the default navigation below.
                ViewManager.GetService<IReportViewer>().RaiseHyperlinkClick(args);
                if (!args.Handled)
                {
                    // Parse errors, fewer than five parts and URI failures throw and are swallowed
                    // by the empty catch, leaving handled false.
                    try
                    {
                        // An address starting with '#' is an internal target of the form
                        // page,left,top,width,height.
                        if (address[0] == '#')
                        {
                            address = address.Remove(0, 1);
                            var splitted = address.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                            var provider = System.Globalization.CultureInfo.InvariantCulture;
                            // The page index in the address is incremented by one:
                            // "#2,10,20,30,40" gives page 3 and the rectangle at (10,20) sized 30
                            // by 40.
                            var page = int.Parse(splitted[0], provider) + 1;
                            var left = double.Parse(splitted[1], provider);
                            var top = double.Parse(splitted[2], provider);
                            var width = double.Parse(splitted[3], provider);
                            var height = double.Parse(splitted[4], provider);

                            ViewManager.RememberViewModel();
                            ViewManager.ViewModel.EnsureVisible(new ReportRegion(page, new Rect(left, top, width, height)), true);
                            // handled is set only after an internal jump.
                            handled = true;
                        }
                        else
                        {
                            // Any other address must parse as an absolute URI; new Uri throws on a
                            // relative one.
                            NavigationHelper.Navigate(new Uri(address));
                        }
                    }
                    catch
                    {

                    }
                }
            }
        }

        public override void MouseMove(MouseEventArgs args)
        {
            var pos = args.GetPosition(null);
            var underHyperlink = false;

            foreach (UIElement element in VisualTreeHelperUtils.FindElementsInHostCoordinates(pos, Application.Current.MainWindow))
            {
                FrameworkElement fElement = element as FrameworkElement;
                var address = fElement != null ? fElement.Tag as string : null;
                // Stops at the first element with a link address; the result drives the hover
                // cursor state.
                underHyperlink = !string.IsNullOrEmpty(address);
                if (underHyperlink)
                    break;
            }

            CursorLayer cursorLayer = ViewManager.GetService<CursorLayer>();
            cursorLayer.IsCursorUnderHyperlink = underHyperlink;
        }

        #endregion

        #region Ctor

        /// <summary>
        /// Internal, so only code in this assembly can call it, including the derived tools'
        /// constructors.
        /// </summary>
        internal StandardTool(ViewManager manager) 
            : base(manager)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Exposes the Ctrl flag read-only to other code in this assembly.
        /// </summary>
        internal bool CtrlPressed
        {
            get { return ctrlPressed; }
        }

        #endregion
    }
}
