/*
 * Base for interactive tools. It handles keyboard navigation, forwards the wheel, and detects
 * clicks and hovering over report elements and hyperlinks. Ctrl state comes from key down and key
 * up and modifies Home, End, the zoom keys and F. Mouse down stores a position relative to the
 * window, and a mouse up at exactly the same position counts as a click: the top visual is
 * hit-tested and elements are processed until a tagged one is found. Mouse move hit-tests the same
 * way to raise hover events and to tell CursorLayer whether the pointer is over a hyperlink.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using GarteTo.Reporting.WPF.Controls;
using System.Globalization;
using GarteTo.Reporting.WPF.Extenders;
using GarteTo.Reporting.WPF.Model;
using GarteTo.Reporting.WPF.Managing;
using System.Windows.Shapes;
using System.Windows.Controls;
using GarteTo.Reporting.WPF.Utils;

namespace GarteTo.Reporting.WPF.Presentation.Tools
{
	internal abstract class StandardTool : Tool
	{
		private bool ctrlPressed;

		private Point _mouseDownPosition;
		private string _latestHoveredElementName = string.Empty;


		internal StandardTool (ViewManager manager)
			: base (manager)
		{
		}

		internal bool CtrlPressed
		{
			get { return this.ctrlPressed; }
		}

		public override void KeyDown (KeyEventArgs args)
		{
			switch (args.Key)
			{
				case Key.PageUp:
					// History is recorded before page jumps so Backward returns to the view before
					// the jump; arrow-key scrolling records nothing.
					this.ViewManager.RememberViewModel ();
					this.ViewManager.ViewModel.PageUp ();
					args.Handled = true;
					break;
				case Key.PageDown:
					this.ViewManager.RememberViewModel ();
					this.ViewManager.ViewModel.PageDown ();
					args.Handled = true;
					break;
				case Key.Home:
					this.ViewManager.RememberViewModel ();
					if (ctrlPressed)
						this.ViewManager.ViewModel.DocumentHome ();
					else
						this.ViewManager.ViewModel.PageHome ();
					args.Handled = true;
					break;
				case Key.End:
					this.ViewManager.RememberViewModel ();
					if (ctrlPressed)
						this.ViewManager.ViewModel.DocumentEnd ();
					else
						this.ViewManager.ViewModel.PageEnd ();
					break;
				case Key.Up:
					// Arrow keys scroll by the scroll bar's large step, not the small one.
					this.ViewManager.ViewModel.VScrollBarPosition -= 
						ViewManager.ViewModel.VScrollBarLarge;
					args.Handled = true;
					break;
				case Key.Down:
					this.ViewManager.ViewModel.VScrollBarPosition += 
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
				case Key.LeftCtrl:
				case Key.RightCtrl:
					ctrlPressed = true;
					break;
				case Key.Add:
					if (ctrlPressed)
						ViewManager.ViewModel.ZoomIn (true);
					break;
				case Key.Subtract:
					if (ctrlPressed)
						ViewManager.ViewModel.ZoomOut (true);
					break;
				case Key.F:
					if (ctrlPressed)
						ViewManager.FocusSearchTextBox ();
					break;
				default:
					break;
			}

		}

		public override void KeyUp (KeyEventArgs args)
		{
			switch (args.Key)
			{
				case Key.LeftCtrl:
				case Key.RightCtrl:
					ctrlPressed = false;
					break;
				default:
					break;
			}
		}

		public override void MouseWheel (double delta)
		{
			ViewManager.ViewModel.MouseWheel (delta);
		}

		public override void MouseDown (MouseEventArgs args)
		{
			_mouseDownPosition = args.GetPosition (null);
		}

		public override void MouseUp (MouseEventArgs args)
		{
			bool raised = false;
			Point upPosition = args.GetPosition (null);

			// Exact equality is required, so any movement between press and release cancels the
			// click.
			if (_mouseDownPosition == upPosition)
			{
				foreach (var visualParent in this.GetTopVisual ().HitTestTree (upPosition))
				{
					// raised becomes true only for an element with a string tag. Named Rectangles
					// before it still raise element clicks without stopping the loop.
					RaiseElementClick (visualParent as FrameworkElement, out raised);
					if (raised)
						break;
				}
			}
		}
		
		void RaiseElementClick (FrameworkElement element, out bool handled)
		{
			handled = false;
			var tag = element == null ? null : element.Tag as string;

			if (element is Rectangle)
			{
				string elementName = ReportMetaData.GetElementName (element);
				string marker = ReportMetaData.GetMarker (element);
				if (!string.IsNullOrEmpty (elementName))
					this.ViewManager.GetService<IReportViewer> ().RaiseElementClick (new ReportElementMouseEventArgs (elementName, marker));
			}

			// Subscribers to HyperlinkClick get the first chance; built-in navigation runs only if
			// they leave Handled false.
			if (!string.IsNullOrEmpty (tag))
			{
				var param = new ReportHyperlinkEventArgs (tag);
				this.ViewManager.GetService<IReportViewer> ().RaiseHyperlinkClick (param);
				if (!param.Handled)
				{
					try
					{
						// Example: tag "#2,10.5,20,100,50" becomes page 3 (the parsed number plus
						// one) and region (10.5,20,100,50). Fewer than five parts or unparsable
						// numbers throw and are swallowed, so nothing happens.
						if (tag[0] == '#')
						{
							tag = tag.Remove (0, 1);
							var points = tag.Split (new [] { ',' }, StringSplitOptions.RemoveEmptyEntries);

							var cultureInfo = CultureInfo.InvariantCulture;
							var page = int.Parse (points[0], cultureInfo) + 1;
							var x = double.Parse (points[1], cultureInfo);
							var y = double.Parse (points[2], cultureInfo);
							var width = double.Parse (points[3], cultureInfo);
							var height = double.Parse (points[4], cultureInfo);

							this.ViewManager.RememberViewModel ();
							this.ViewManager.ViewModel.EnsureVisible (new ReportRegion (page, new Rect (x, y, width, height)), true);
						}
						else
						{
							// A tag that is not an absolute URI makes the Uri constructor throw,
							// and the empty catch ignores it.
							NavigationHelper.Navigate (new Uri(tag));
						}
					}
					// Special treat, no errors should be noticed for user.
					catch { }
				}
				// Any tagged element ends the click walk, even when navigation failed.
				handled = true;
			}
		}

		public override void MouseMove(MouseEventArgs args)
		{
			Point currentPosition = args.GetPosition(null);
			bool cursorIsUnderHyperlink = false;
			string elementName = string.Empty;
			string marker = string.Empty;

			foreach (var visualParent in GetTopVisual().HitTestTree(currentPosition))
			{
				// The hyperlink flag comes from the first element with a string tag, and the hover
				// name from the first Rectangle with a non-empty element name.
				if (!cursorIsUnderHyperlink)
				{
					var appropriateControl = visualParent as FrameworkElement;
					string tag = appropriateControl == null ? null : appropriateControl.Tag as string;

					cursorIsUnderHyperlink = !string.IsNullOrEmpty(tag);
				}

				if (string.IsNullOrEmpty(elementName))
					if (visualParent is Rectangle)
					{
						string newElementName = ReportMetaData.GetElementName(visualParent as FrameworkElement);
						string newMarker = ReportMetaData.GetMarker(visualParent as FrameworkElement);
						if (!string.IsNullOrEmpty(newElementName))
						{
							elementName = newElementName;
							marker = newMarker;
						}
					}
			}

			// A hover event is raised only when the name changes. Moving off an element raises one
			// event with an empty name, and since the field starts empty, nothing is raised until
			// an element is first hovered.
			if (this._latestHoveredElementName != elementName)
			{
				this.ViewManager.GetService<IReportViewer>().RaiseElementHover(new ReportElementMouseEventArgs(elementName, marker));
				this._latestHoveredElementName = elementName;
			}

			// Requires a registered CursorLayer service.
			CursorLayer cursorLayer = this.ViewManager.GetService<CursorLayer>();
			cursorLayer.IsCursorUnderHyperlink = cursorIsUnderHyperlink;
		}

		UIElement GetTopVisual()
		{
			// Prefers the hosting Window. Otherwise it climbs the logical Parent chain while
			// parents are UIElements, returning View itself if it has no parent, or null if View
			// is not a UIElement.
			var topLevelControl = Window.GetWindow (ViewManager.View as DependencyObject);

			if (topLevelControl != null)
				return topLevelControl;

			var newTopLevelControl = ViewManager.View as UIElement;

			while (newTopLevelControl is FrameworkElement &&
				(newTopLevelControl as FrameworkElement).Parent != null &&
				(newTopLevelControl as FrameworkElement).Parent is UIElement)
				newTopLevelControl = (newTopLevelControl as FrameworkElement).Parent as UIElement;
			return newTopLevelControl;
		}
	}
}
