/*
 * Handles the viewer's default input. Keys page, jump and scroll through the ViewModel, the wheel
 * is passed to the ViewModel, and releasing the mouse over an element whose Tag holds a string
 * counts as a hyperlink click. A link is first offered to the viewer's RaiseHyperlinkClick. If no
 * handler sets Handled, a link starting with '#' jumps to a page region and records history, and
 * any other link is navigated to as a URI. MouseMove tells the CursorLayer whether the pointer is
 * over such a link.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
	public class StandardTool : Tool
	{
		#region Поля
        /// <summary>
        /// Set by Ctrl KeyDown and cleared by its KeyUp, so Home and End switch from page scope to
        /// document scope while Ctrl is held.
        /// </summary>
        private bool ctrlPressed;

        #endregion

		#region Конструкторы

        internal StandardTool(ViewManager manager) : base(manager)
		{
		}

		#endregion

		#region Методы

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

				case Key.Up:
					// Arrow keys move the scroll position by the large step.
					ViewManager.ViewModel.VScrollBarPosition -=
						ViewManager.ViewModel.VScrollBarLarge;
					args.Handled = true;
					break;

				case Key.Down:
					ViewManager.ViewModel.VScrollBarPosition +=
						ViewManager.ViewModel.VScrollBarLarge;
					args.Handled = true;
					break;

				case Key.Left:
					ViewManager.ViewModel.HScrollBarPosition -=
						ViewManager.ViewModel.HScrollBarLarge;
					args.Handled = true;
					break;

				case Key.Right:
					ViewManager.ViewModel.HScrollBarPosition +=
						ViewManager.ViewModel.HScrollBarLarge;
					args.Handled = true;
					break;

			    case Key.Ctrl:
			        ctrlPressed = true;
			        break;
			}
		}

		public override void KeyUp(KeyEventArgs args)
		{
		    switch (args.Key)
			{
                case Key.Ctrl:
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
			Point point = args.GetPosition(null);
			bool eventHandled = false;
			// Every element under the pointer, hit-tested from the root visual, is tried in turn.
			// The loop stops only when the anchor branch reports handled.
			foreach (UIElement element in VisualTreeHelper.FindElementsInHostCoordinates(point, Application.Current.RootVisual))
			{
				RaiseElementClick(element as FrameworkElement, out eventHandled);
				if (eventHandled) // Заканчиваем разбор, если обработали событие
					break;
			}
		}

		private void RaiseElementClick(FrameworkElement element, out bool handled)
		{
			handled = false;
			string link = element != null ? element.Tag as string : null;
			if (!string.IsNullOrEmpty(link))
			{
				ReportHyperlinkEventArgs e = new ReportHyperlinkEventArgs(link);
				ViewManager.GetService<IReportViewer>().RaiseHyperlinkClick(e);
				if (!e.Handled)
				{
					// A malformed anchor, too few parts, or a link that is not an absolute URI
					// throws, and the exception is swallowed here, leaving handled false.
					try
					{
						// Anchor links have the form '#page,x,y,width,height' and are parsed with
						// the invariant culture. '#2,10.5,20,100,30' scrolls to page index 3 and
						// shows the rectangle at 10.5,20 sized 100 by 30.
						if (link[0] == '#') // Ссылка на якорь
						{
							link = link.Remove(0, 1);
							string[] parts = link.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            var provider = System.Globalization.CultureInfo.InvariantCulture;
                            int documentPageIndex = int.Parse(parts[0], provider) + 1;
							double rgX = double.Parse(parts[1], provider);
							double rgY = double.Parse(parts[2], provider);
							double rgWidth = double.Parse(parts[3], provider);
                            double rgHeight = double.Parse(parts[4], provider);

                            // The current view is pushed onto the back history first, so Backward
                            // returns to where the click happened.
                            ViewManager.RememberViewModel();
                            this.ViewManager.ViewModel.EnsureVisible(new ReportRegion(documentPageIndex, new Rect(rgX, rgY, rgWidth, rgHeight)), true);
							handled = true;
						}
						else
							NavigationHelper.Navigate(new Uri(link));
					}
					catch
					{
					}
				}
			}
		}

		public override void MouseMove(MouseEventArgs args)
		{
			Point point = args.GetPosition(null);
			bool cursorOnHyperlink = false;
			foreach (UIElement element in VisualTreeHelper.FindElementsInHostCoordinates(point, Application.Current.RootVisual))
			{
				FrameworkElement frameworkElement = element as FrameworkElement;
				string link = frameworkElement != null ? frameworkElement.Tag as string : null;
				// Any non-empty string Tag counts as a link, the same test RaiseElementClick uses.
				cursorOnHyperlink = !string.IsNullOrEmpty(link);
				if (cursorOnHyperlink)
					break;
			}
			
			CursorLayer cursorLayer = ViewManager.GetService<CursorLayer>();
			cursorLayer.IsCursorUnderHyperlink = cursorOnHyperlink;
		}
	    #endregion
    }
}
