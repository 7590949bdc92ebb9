/*
 * Mirrors a subset of Windows Forms Control members so that code can work with a control through
 * this contract: painting, coordinate conversion, focus, layout, appearance, handle state, context
 * menus, click and invoke.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarteTo.Reporting.VelneNo.Common
{
	public interface IControl
	{
		Graphics CreateGraphics();

		void Invalidate();
		void Invalidate(Rectangle rect);
		void Invalidate(Region region);
		void Invalidate(Region region, bool invalidateChildren);

		void Refresh();

		Point PointToClient(Point p);
		Point PointToScreen(Point p);

		bool Focus();

		Form FindForm();

		void BringToFront();

		bool CanFocus { get; }

		DockStyle Dock { get; set; }

		bool Visible { get; set; }
		Point Location { get; set; }
		int Left { get; set; }
		int Top { get; set; }
		int Width { get; set; }
		int Height { get; set; }
		Rectangle Bounds { get; set; }
		Rectangle ClientRectangle { get; }
		Color ForeColor { get; set; }
		Color BackColor { get; set; }
		Image BackgroundImage { get; set; }
		Font Font { get; set; }
		Control Parent { get; set; }
		bool Focused { get; }
		bool Enabled { get; set; }
		IntPtr Handle { get; }
		bool IsHandleCreated { get; }
		bool Created { get; }

		/// <summary>
		/// Exposes both the older ContextMenu and ContextMenuStrip.
		/// </summary>
		ContextMenu ContextMenu { get; set; }
		ContextMenuStrip ContextMenuStrip { get; set; }

		event EventHandler Click;

		/// <summary>
		/// Lets callers on other threads run work on the control's thread, as Control.Invoke does.
		/// </summary>
		object Invoke(Delegate method); 

	}
}
