/*
 * Default viewer tool. Keys page, scroll, zoom and focus search through the view model and
 * manager, and a Ctrl flag kept between KeyDown and KeyUp selects the Ctrl variants. On mouse up
 * it hit-tests the elements under the pointer and acts on the first action string it finds:
 * in-report jumps, toggles and web or mail links. Mouse move runs the same lookup to tell the
 * cursor layer whether the pointer is over such an element.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using GarteTo.ReportingServices.Viewer.WPF.Extenders;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class StandardTool : Tool
    {
        #region fields
        /// <summary>
        /// Set when either Ctrl key goes down and cleared when it comes up. Home, End, Add,
        /// Subtract and F read it.
        /// </summary>
        private bool ctrlPressed;       
        #endregion

        internal StandardTool(ViewManager manager) : base(manager)
        {}

        internal bool CtrlPressed
        {
            get { return ctrlPressed; }
        }

        public override void KeyDown(KeyEventArgs args)
        {
            switch (args.Key)
            {
                case Key.PageUp:
                    ViewManager.ViewModel.PageUp(); args.Handled = true;
                    break;
                case Key.PageDown:
                    ViewManager.ViewModel.PageDown(); args.Handled = true;
                    break;
                // Ctrl+Home jumps to the start of the document, and Home alone jumps to the start
                // of the page.
                case Key.Home:
                    if(ctrlPressed)
                    {
                        ViewManager.ViewModel.DocumentHome();
                    }
                    else
                    {
                        ViewManager.ViewModel.PageHome();
                    }                   
                    args.Handled = true;
                    break;
                // Ctrl+End jumps to the end of the document, and End alone jumps to the end of the
                // page.
                case Key.End:
                    if (ctrlPressed)
                    {
                        ViewManager.ViewModel.DocumentEnd();
                    }
                    else
                    {
                        ViewManager.ViewModel.PageEnd();
                    }                    
                    break;
                case Key.Left:
                    // Arrow keys move the scroll position by the scroll bar's large step.
                    ViewManager.ViewModel.HScrollBarPosition -= ViewManager.ViewModel.HScrollBarLarge;
                    args.Handled = true;
                    break;
                case Key.Up:
                    ViewManager.ViewModel.VScrollBarPosition -= ViewManager.ViewModel.VScrollBarLarge;
                    args.Handled = true;
                    break;
                case Key.Right:
                    ViewManager.ViewModel.HScrollBarPosition += ViewManager.ViewModel.HScrollBarLarge;
                    args.Handled = true;
                    break;
                case Key.Down:
                    ViewManager.ViewModel.VScrollBarPosition += ViewManager.ViewModel.VScrollBarLarge;
                    args.Handled = true;
                    break;
                case Key.LeftCtrl:
                case Key.RightCtrl:
                    ctrlPressed = true;
                    break;
                // Key.Add and Key.Subtract are the numeric keypad keys, so only Ctrl with keypad
                // plus or minus zooms.
                case Key.Add:
                    if(ctrlPressed)
                    {
                        ViewManager.ViewModel.ZoomIn(true);                        
                    }
                    break;
                case Key.Subtract:
                    if(ctrlPressed)
                    {
                        ViewManager.ViewModel.ZoomOut(true);
                    }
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
        {}

        public override void MouseUp(MouseEventArgs args)
        {
            bool handled = false;
            // GetPosition(null) gives coordinates relative to the host, which is what
            // FindElementsInHostCoordinates expects.
            Point p = args.GetPosition(null);
            // Elements are tried in the order returned, and the loop stops at the first one whose
            // click counts as handled.
            foreach (UIElement e in ViewManager.DocumentManager.FindElementsInHostCoordinates(p))
            {
                RaiseElementClick(e as FrameworkElement, out handled);
                if (handled)
                {
                    break;
                }
            }
        }

        private void RaiseElementClick(FrameworkElement element, out bool handled)
        {
            handled = false;
		    // The action string is read from the ActionInfo.Value attached property. A TextBlock
		    // without one falls back to the first inline that carries a value.
		    object v = element.GetValue(ActionInfo.ValueProperty);
            if (v == null && element is TextBlock)
            {
                InlineCollection ils = ((TextBlock)element).Inlines;
                foreach (Inline il in ils)
                {                    
                    v = il.GetValue(ActionInfo.ValueProperty);
                    if (v != null)
                    {
                        break;
                    }
                }
            }            
            string tag = v as string;
            // A missing, empty or non-string value leaves handled false, so the caller tries the
            // next element.
            if (!string.IsNullOrEmpty(tag) )
            {
                // A toggle's position is recorded before the event is raised, so it is stored even
                // if a subscriber handles the click.
                RememberToggleElement(tag);

                var e = new ReportHyperlinkEventArgs(tag);
                // A subscriber that sets Handled suppresses the default action, and the click then
                // counts as handled.
                ViewManager.GetService<IReportViewer>().RaiseHyperlinkClick(e);
                if (!e.Handled)
                {
                    // Any parse or launch error is swallowed and leaves handled false.
                    try
                    {
                        // A '#' tag has the form "#page,x,y,w,h" with a zero-based page. For
                        // example, "#2,10.5,20,100,50" shows page 3 at rectangle (10.5, 20, 100,
                        // 50).
                        if (tag[0] == '#')
                        {
                            string val = tag.Remove(0, 1);
                            // RemoveEmptyEntries collapses repeated commas. Fewer than five parts
                            // throws, and the catch then swallows it.
                            string[] parts = val.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            CultureInfo invC = CultureInfo.InvariantCulture;
                            int pageNumber = int.Parse(parts[0], invC) + 1;
                            double x = double.Parse(parts[1], invC);
                            double y = double.Parse(parts[2], invC);
                            double w = double.Parse(parts[3], invC);
                            double h = double.Parse(parts[4], invC);
                            // The current view is saved before the jump.
                            ViewManager.RememberViewModel();
                            ViewManager.ViewModel.EnsureVisible(new ReportRegion(pageNumber, new Rect(x, y, w, h)), true);
                            handled = true;
                        }
                        else
                        {
                            Uri uri;
                            // Only absolute http, https and mailto addresses are started, and
                            // other tags are ignored. Handled stays false in this branch, so later
                            // elements under the pointer are still tried.
                            if (Uri.TryCreate(tag, UriKind.Absolute, out uri) &&
                                (uri.Scheme == Uri.UriSchemeHttp ||
                                 uri.Scheme == Uri.UriSchemeHttps ||
                                 uri.Scheme == Uri.UriSchemeMailto))
                            {
                                Process.Start(uri.AbsoluteUri);
                            }
                        }
                    }
                    catch
                    { }
                }
                else
                {
                    handled = true;
                }
            }
        }

	    private void RememberToggleElement(string tag)
	    {
	        // For a tag with the case-sensitive "toggle:" prefix, stores the current page and
	        // remembered position as a zero-size region on DocumentManager.
	        if (tag.StartsWith("toggle:"))
	        {
	            ViewManager.DocumentManager.ToggleItemReportRegion = new ReportRegion(ViewManager.ViewModel.PageNumber,
	                                              new Rect(ViewManager.ViewModel.RememberPosition(), new Size(0, 0)));
	        }
	    }

	    /// <summary>
	    /// Uses the same action-string lookup as a click. The flag is true as soon as any element
	    /// under the pointer has a non-empty string, and false otherwise.
	    /// </summary>
	    public override void MouseMove(MouseEventArgs args)
        {   
            Point p = args.GetPosition(null);
            bool isActiveElement = false;
            foreach (UIElement e in ViewManager.DocumentManager.FindElementsInHostCoordinates(p))
            {
                FrameworkElement element = e as FrameworkElement;
                object v = element.GetValue(ActionInfo.ValueProperty);
                if (v == null && element is TextBlock)
                {
                    InlineCollection ils = ((TextBlock)element).Inlines;
                    foreach (Inline il in ils)
                    {
                        v = il.GetValue(ActionInfo.ValueProperty);
                        if (v != null)
                        {
                            break;
                        }
                    }
                }
                string tag = v as string;                
                isActiveElement = !string.IsNullOrEmpty(tag);

                if(isActiveElement)
                {
                    break;
                }
            }
		    var cl = ViewManager.GetService<CursorLayer>();
			cl.IsCursorUnderHyperlink = isActiveElement;
		}
    }
}
