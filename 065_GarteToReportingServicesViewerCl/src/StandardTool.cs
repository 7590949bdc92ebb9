/*
 * Default input tool for the report view. Keys become page, document, scroll and zoom commands on
 * the current ViewModel, mouse-up follows report hyperlinks, and mouse-move tells the CursorLayer
 * whether the pointer is over one. The Ctrl state is a field set on Ctrl key-down and cleared on
 * key-up, so Ctrl+Home, Ctrl+Add or Ctrl+F work only when both events reach this tool. A hyperlink
 * is the string ActionInfo attached value on a hit element or, for text, on its first inline
 * carrying one. The host's IReportViewer sees each click before the tool navigates itself.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GarteTo.ReportingServices.Viewer.Client.Extenders;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class StandardTool : Tool
    {
        /// <summary>
        /// True between a Ctrl key-down and the matching key-up seen by this tool.
        /// </summary>
        private bool ctrlPressed;

        internal StandardTool(ViewManager manager)
            : base(manager)
        { }

        internal bool CtrlPressed
        {
            get { return ctrlPressed; }
        }

        #region Overrides

        public override void KeyDown(KeyEventArgs args)
        {
            switch (args.Key)
            {
                case Key.PageUp:
                    {
                        ViewManager.ViewModel.PageUp();
                        args.Handled = true;
                        break;
                    }
                case Key.PageDown:
                    {
                        ViewManager.ViewModel.PageDown();
                        args.Handled = true;
                        break;
                    }
                case Key.Home:
                    {
                        // Ctrl+Home goes to the document start and plain Home to the start of the
                        // current page; End below follows the same rule.
                        if (ctrlPressed)
                        {
                            ViewManager.ViewModel.DocumentHome();
                        }
                        else
                        {
                            ViewManager.ViewModel.PageHome();
                        }
                        args.Handled = true;
                        break;
                    }
                case Key.End:
                    {
                        if (ctrlPressed)
                        {
                            ViewManager.ViewModel.DocumentEnd();
                        }
                        else
                        {
                            ViewManager.ViewModel.PageEnd();
                        }
                        break;
                    }
                case Key.Up:
                    {
                        // Arrow keys move by the large scroll step, not the small one, and the
                        // ViewModel's setter receives the raw sum.
                        ViewManager.ViewModel.VScrollBarPosition -= ViewManager.ViewModel.VScrollBarLarge;
                        args.Handled = true;
                        break;
                    }
                case Key.Down:
                    {
                        ViewManager.ViewModel.VScrollBarPosition += ViewManager.ViewModel.VScrollBarLarge;
                        args.Handled = true;
                        break;
                    }
                case Key.Left:
                    {
                        ViewManager.ViewModel.HScrollBarPosition -= ViewManager.ViewModel.HScrollBarLarge;
                        args.Handled = true;
                        break;
                    }
                case Key.Right:
                    {
                        ViewManager.ViewModel.HScrollBarPosition += ViewManager.ViewModel.HScrollBarLarge;
                        args.Handled = true;
                        break;
                    }
                case Key.Ctrl:
                    {
                        ctrlPressed = true;
                        break;
                    }
                case Key.Add:
                    {
                        // Ctrl+Add and Ctrl+Subtract multiply the scale by 1.1 and 0.9 around the
                        // client-area centre, with animation.
                        if (ctrlPressed)
                        {
                            ViewManager.ViewModel.ZoomIn(true);
                        }
                        break;
                    }
                case Key.Subtract:
                    {
                        if (ctrlPressed)
                        {
                            ViewManager.ViewModel.ZoomOut(true);
                        }
                        break;
                    }
                case Key.F:
                    {
                        if (ctrlPressed)
                        {
                            ViewManager.FocusSearchTextBox();
                        }
                        break;
                    }
            }
        }

        public override void KeyUp(KeyEventArgs args)
        {
            switch (args.Key)
            {
                case Key.Ctrl:
                    {
                        // Releasing Ctrl ends all Ctrl shortcuts; no other key-up is acted on.
                        ctrlPressed = false;
                        break;
                    }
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
            // Hit-tests the pointer position taken with GetPosition(null) and tries the elements
            // in the returned order, stopping at the first click marked handled. An external link
            // opened by the tool leaves handled false, so later hit elements can still act on the
            // same click.
            bool handled = false;
            //Обрабатываем клик по гиперссылке и по кнопке в документе.
            //Теоретически клик может вызвать сразу несколько элементов, например гиперссылка и текст могли бы быть
            //разбиты на 2 элемента. Пока что обрабатываем только первый подходящий элемент.

            var hittestResult = ViewManager.DocumentManager.FindElementsInHostCoordinates(args.GetPosition(null));
            foreach (var element in hittestResult)
            {
                RaiseElementClick(element as FrameworkElement, out handled);
                if (handled)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Производит операцию клика на элементе отчета.
        /// </summary>
        /// <param name="element">Элемент отчета.</param>
        /// <param name="handled">TRUE - элемент отчета зарегистрировал клик, ненулевое значение ActionInfo.</param>
        private void RaiseElementClick(FrameworkElement element, out bool handled)
        {
            handled = false;
            //Для серверных гиперссылок значение ActionInfo устанавливается в TextBlock, поэтому надо рассматривать инлайны.
            var actionInfo = element.GetValue(ActionInfo.ValueProperty);
            // The element's own ActionInfo wins. Only when it has none is a TextBlock's inline
            // list searched, and the first inline with a value is used.
            if (actionInfo == null && element is TextBlock)
            {
                var textBlock = element as TextBlock;
                var inlines = textBlock.Inlines;
                for (var inlineIndex = 0; inlineIndex < inlines.Count; inlineIndex++)
                {
                    actionInfo = inlines[inlineIndex].GetValue(ActionInfo.ValueProperty);
                    if (actionInfo != null)
                    {
                        break;
                    }
                }
            }

            var tag = actionInfo as string;
            // A null, non-string or empty ActionInfo means the element is not a link, and the
            // click is ignored.
            if (!string.IsNullOrEmpty(tag))
            {
                // Recorded before the host sees the click, so a toggle position is stored whether
                // or not the host handles it.
                RememberToggleElement(tag);

                var args = new ReportHyperlinkEventArgs(tag);
                ViewManager.GetService<IReportViewer>().RaiseHyperlinkClick(args);
                // When the host's handler sets Handled, the tool does no navigation and reports
                // the click as handled.
                if (!args.Handled)
                {
                    try
                    {
                        // Internal link tags have the form "#page,x,y,width,height" and are parsed
                        // with invariant culture. For example, "#2,10.5,20,100,40" gives page 3
                        // and a 100×40 rectangle at (10.5, 20). Missing or malformed fields throw,
                        // and the catch swallows the exception, leaving handled false.
                        if (tag[0] == '#')
                        {
                            //Обработка внутренних гиперссылок.
                            tag = tag.Remove(0, 1);
                            var parameters = tag.Split(new []{','}, StringSplitOptions.RemoveEmptyEntries);
                            var provider = System.Globalization.CultureInfo.InvariantCulture;
                            var page = int.Parse(parameters[0], provider) + 1;
                            var x = double.Parse(parameters[1], provider);
                            var y = double.Parse(parameters[2], provider);
                            var width = double.Parse(parameters[3], provider);
                            var height = double.Parse(parameters[4], provider);

                            // ViewManager.RememberViewModel is called before the jump, and
                            // EnsureVisible with true aligns the target region to the top.
                            ViewManager.RememberViewModel();
                            ViewManager.ViewModel.EnsureVisible(new ReportRegion(page, new Rect(x, y, width, height)), true);

                            handled = true;
                        }
                        else
                        {
                            //Обработка внешних гиперссылок.
                            var uri = new Uri(tag);
                            // Any other tag is taken as an absolute URI and opened in a "_blank"
                            // target. A relative or invalid string throws in the Uri constructor
                            // and is swallowed by the catch.
                            NavigationHelper.Navigate(uri, "_blank");
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    handled = true;
                }
            }
        }

        private void RememberToggleElement(string tag)
        {
            // Only tags starting with "toggle:" record a region. The region combines the current
            // page number with the point returned by RememberPosition, as a zero-size rectangle
            // stored on the DocumentManager.
            const string toggleItemPrefix = "toggle:";
            if (tag.StartsWith(toggleItemPrefix))
            {
                ViewManager.DocumentManager.ToggleItemReportRegion = new ReportRegion(this.ViewManager.ViewModel.PageNumber, new Rect(ViewManager.ViewModel.RememberPosition(), new Size(0, 0)));
            }
        }

        public override void MouseMove(MouseEventArgs args)
        {
            // Repeats the ActionInfo lookup of RaiseElementClick without clicking. The flag
            // becomes true as soon as any hit element carries a non-empty string tag, and stays
            // false otherwise.
            var hittestResult = ViewManager.DocumentManager.FindElementsInHostCoordinates(args.GetPosition(null));
            var isCursorUnderHyperlink = false;
            foreach (var element in hittestResult)
            {
                var frameworkElement = element as FrameworkElement;
                var actionInfo = frameworkElement.GetValue(ActionInfo.ValueProperty);
                if (actionInfo == null && frameworkElement is TextBlock)
                {
                    var textBlock = frameworkElement as TextBlock;
                    var inlines = textBlock.Inlines;
                    for (var inlineIndex = 0; inlineIndex < inlines.Count; inlineIndex++)
                    {
                        actionInfo = inlines[inlineIndex].GetValue(ActionInfo.ValueProperty);
                        if (actionInfo != null)
                        {
                            break;
                        }
                    }
                }

                var tag = actionInfo as string;
                isCursorUnderHyperlink = !string.IsNullOrEmpty(tag);
                if (isCursorUnderHyperlink)
                {
                    break;
                }
            }

            var cursorLayer = ViewManager.GetService<CursorLayer>();
            cursorLayer.IsCursorUnderHyperlink = isCursorUnderHyperlink;
        }

        #endregion
    }
}
