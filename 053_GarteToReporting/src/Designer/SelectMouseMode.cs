using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.View;
using IContainerControl = GarteTo.Reporting.DOM.IContainerControl;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// The designer's default mouse mode: a click selects the control under the cursor (with
	/// Ctrl or Shift it is added to or taken from the selection), dragging a selected control
	/// moves the selection, dragging one of its handles resizes it, and dragging on the page
	/// draws a rectangle that selects the controls it touches. The change is one undo step.
	/// </summary>
	class SelectMouseMode : DesignerMouseMode
	{
		/// <summary>
		/// Keeps the bounds a resize starts from and works out the bounds a handle drag gives.
		/// </summary>
		internal class ResizeManager
		{
			private VectorRectangle resizeRect;

			/// <summary>
			/// Gets or sets the bounds, in the parent's coordinates, the resize starts from.
			/// </summary>
			public VectorRectangle ResizeRect
			{
				get { return resizeRect; }
				set { resizeRect = value; }
			}

			/// <summary>
			/// Moves the edges that the handle holds by the delta; a size never goes below zero.
			/// </summary>
			public VectorRectangle Resize(DragMode mode, Vector delta)
			{
				double left = resizeRect.Left, top = resizeRect.Top, right = resizeRect.Right, bottom = resizeRect.Bottom;
				if (mode == DragMode.ReSizeL || mode == DragMode.ReSizeTL || mode == DragMode.ReSizeBL)
					left = Math.Min(left + delta.X, right);
				if (mode == DragMode.ReSizeR || mode == DragMode.ReSizeTR || mode == DragMode.ReSizeBR)
					right = Math.Max(right + delta.X, left);
				if (mode == DragMode.ReSizeT || mode == DragMode.ReSizeTL || mode == DragMode.ReSizeTR)
					top = Math.Min(top + delta.Y, bottom);
				if (mode == DragMode.ReSizeB || mode == DragMode.ReSizeBL || mode == DragMode.ReSizeBR)
					bottom = Math.Max(bottom + delta.Y, top);
				return new VectorRectangle(left, top, right - left, bottom - top);
			}
		}

		/// <summary>
		/// Half the size of a selection handle, in screen pixels.
		/// </summary>
		private const int HandleRadius = 3;

		/// <summary>
		/// Set while the mouse button drags: a move, a resize or a selection rectangle.
		/// </summary>
		public bool drag;
		internal DragMode dragMode = DragMode.None;
		internal ResizeManager _resizeManager = new ResizeManager();
		protected int dragStartX, dragStartY;
		private int dragX, dragY;
		// Location and size of each control at the start of the drag, for undo and for Escape.
		private Dictionary<ReportControl, VectorRectangle> startBounds = new Dictionary<ReportControl, VectorRectangle>();

		public SelectMouseMode()
		{
			cursor = Cursors.Default;
		}

		/// <summary>
		/// Gets the drag since the button went down, in page units.
		/// </summary>
		private Vector DragDelta(int x, int y)
		{
			return ViewController.ScreenToPage(new Vector(x, y)) - ViewController.ScreenToPage(new Vector(dragStartX, dragStartY));
		}

		private double HandleRadiusInPage
		{
			get { return HandleRadius / (ViewController.ScaleFactor * ViewController.Zoom.Scale); }
		}

		private void RememberBounds(ReportControlCollection controls)
		{
			startBounds.Clear();
			foreach (ReportControl control in controls)
				startBounds[control] = control.Bounds;
		}

		public override void MouseDown(MouseModeArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			dragStartX = dragX = e.X;
			dragStartY = dragY = e.Y;
			Vector point = ViewController.ScreenToPage(new Vector(e.X, e.Y));

			ReportControl handleControl;
			DragMode handle;
			if (Selection.IsControllerPoint(point, out handleControl, out handle, HandleRadiusInPage))
			{
				// A handle of a selected control: that control is resized.
				Selection.Main = handleControl;
				_resizeManager.ResizeRect = handleControl.Bounds;
				startBounds.Clear();
				startBounds[handleControl] = handleControl.Bounds;
				dragMode = handle;
				drag = true;
				return;
			}

			ReportControl control = ViewController.GetObjectAt(new Point(e.X, e.Y));
			bool toggle = (e.Keys & (Keys.Control | Keys.Shift)) != 0;
			if (control == null || control is Page)
			{
				// On the page itself a rectangle is drawn; the page is selected when it ends empty.
				if (!toggle)
					Selection.Select(Designer.CurrentPage);
				dragMode = DragMode.Rectangle;
				drag = true;
				return;
			}

			if (toggle)
			{
				Selection.Select(control, true);
				if (!Selection.Selection.Contains(control))
					return;
			}
			else if (!Selection.Selection.Contains(control))
			{
				Selection.Select(control);
			}
			else
			{
				Selection.Main = control;
			}
			RememberBounds(Selection.MainSelection);
			dragMode = DragMode.Move;
			drag = true;
			cursor = Cursors.SizeAll;
		}

		public override void MouseMove(MouseModeArgs e)
		{
			if (!drag)
			{
				UpdateHoverCursor(e);
				return;
			}
			dragX = e.X;
			dragY = e.Y;
			Vector delta = DragDelta(e.X, e.Y);
			switch (dragMode)
			{
				case DragMode.None:
					return;
				case DragMode.Rectangle:
					Designer.InvalidateView();
					return;
				case DragMode.Move:
				case DragMode.Copy:
					MoveSelection(delta);
					break;
				default:
					ResizeMain(delta);
					break;
			}
			Designer.InvalidateView();
		}

		private void MoveSelection(Vector delta)
		{
			ReportControl main = Selection.Main;
			if (main == null || !startBounds.ContainsKey(main))
				return;
			// The main control snaps to the grid; the others keep their distance to it.
			Vector mainLocation = startBounds[main].Location + delta;
			if (Designer.GridEnabled)
				mainLocation = mainLocation.Quant(Designer.GridStep, Designer.GridStep);
			Vector step = mainLocation - startBounds[main].Location;
			foreach (KeyValuePair<ReportControl, VectorRectangle> pair in startBounds)
				pair.Key.Location = pair.Value.Location + step;
		}

		private void ResizeMain(Vector delta)
		{
			ReportControl main = Selection.Main;
			if (main == null)
				return;
			VectorRectangle bounds = _resizeManager.Resize(dragMode, delta);
			if (Designer.GridEnabled)
			{
				Vector topLeft = bounds.Location.Quant(Designer.GridStep, Designer.GridStep);
				Vector bottomRight = new Vector(bounds.Right, bounds.Bottom).Quant(Designer.GridStep, Designer.GridStep);
				bounds = new VectorRectangle(topLeft, bottomRight - topLeft);
			}
			main.Location = bounds.Location;
			main.Size = bounds.Size;
		}

		private void UpdateHoverCursor(MouseModeArgs e)
		{
			Vector point = ViewController.ScreenToPage(new Vector(e.X, e.Y));
			ReportControl handleControl;
			DragMode handle;
			if (Selection.IsControllerPoint(point, out handleControl, out handle, HandleRadiusInPage))
			{
				switch (handle)
				{
					case DragMode.ReSizeL:
					case DragMode.ReSizeR:
						cursor = Cursors.SizeWE;
						break;
					case DragMode.ReSizeT:
					case DragMode.ReSizeB:
						cursor = Cursors.SizeNS;
						break;
					case DragMode.ReSizeTL:
					case DragMode.ReSizeBR:
						cursor = Cursors.SizeNWSE;
						break;
					default:
						cursor = Cursors.SizeNESW;
						break;
				}
				return;
			}
			ReportControl control = ViewController.GetObjectAt(new Point(e.X, e.Y));
			cursor = control != null && !(control is Page) && Selection.Selection.Contains(control) ? Cursors.SizeAll : Cursors.Default;
		}

		public override void MouseUp(MouseModeArgs e)
		{
			if (!drag)
				return;
			drag = false;
			if (dragMode == DragMode.Rectangle)
			{
				SelectInRectangle();
			}
			else
			{
				// Every control that changed gets its old and new bounds into one command.
				Designer.BeginCommand();
				foreach (KeyValuePair<ReportControl, VectorRectangle> pair in startBounds)
				{
					ReportControl control = pair.Key;
					if (control.Location != pair.Value.Location)
						Designer.AddCommand(new ChangePropertyCommand(control, "Location", control.Location, pair.Value.Location));
					if (control.Size != pair.Value.Size)
						Designer.AddCommand(new ChangePropertyCommand(control, "Size", control.Size, pair.Value.Size));
				}
				if (startBounds.Count > 0)
					Designer.LayoutBands();
				Designer.EndCommand();
			}
			startBounds.Clear();
			dragMode = DragMode.None;
			cursor = Cursors.Default;
			Designer.UpdateView();
		}

		private Rectangle SelectionRectangle()
		{
			return (Rectangle)new VectorRectangle(dragStartX, dragStartY, dragX - dragStartX, dragY - dragStartY).GetPositiveRectangle();
		}

		private void SelectInRectangle()
		{
			Rectangle rect = SelectionRectangle();
			if (rect.Width == 0 || rect.Height == 0 || Designer.CurrentPage == null)
				return;
			VectorRectangle area = new VectorRectangle(ViewController.ScreenToPage(new Vector(rect.Left, rect.Top)),
				ViewController.ScreenToPage(new Vector(rect.Right, rect.Bottom)) - ViewController.ScreenToPage(new Vector(rect.Left, rect.Top)));
			List<ReportControl> found = new List<ReportControl>();
			AddControlsIn(Designer.CurrentPage, area, found);
			if (found.Count > 0)
				Selection.Select(found.ToArray());
		}

		/// <summary>
		/// Adds the controls the area touches; inside a container that the area holds whole,
		/// only the container is taken.
		/// </summary>
		private static void AddControlsIn(IContainerControl container, VectorRectangle area, List<ReportControl> found)
		{
			foreach (ReportControl control in container.Controls)
			{
				VectorRectangle bounds = control.PageBounds;
				if (!(bounds & area).IsEmpty || area.Contains(bounds.Location))
				{
					if (control is IContainerControl && !(area.Contains(bounds.TopLeft) && area.Contains(bounds.BottomRight)))
						AddControlsIn((IContainerControl)control, area, found);
					else
						found.Add(control);
				}
			}
		}

		/// <summary>
		/// Puts the controls being dragged back where the drag started and ends the drag.
		/// </summary>
		public void ResetMovements()
		{
			foreach (KeyValuePair<ReportControl, VectorRectangle> pair in startBounds)
			{
				pair.Key.Location = pair.Value.Location;
				pair.Key.Size = pair.Value.Size;
			}
			startBounds.Clear();
			dragMode = DragMode.None;
		}

		public override void OnPaint(PaintEventArgs e)
		{
			if (drag && dragMode == DragMode.Rectangle)
			{
				using (Pen pen = new Pen(Color.Black))
				{
					pen.DashStyle = DashStyle.Dot;
					e.Graphics.DrawRectangle(pen, SelectionRectangle());
				}
			}
		}

		public override DesignerMouseMode Clone()
		{
			return new SelectMouseMode() { Designer = this.Designer };
		}
	}
}
