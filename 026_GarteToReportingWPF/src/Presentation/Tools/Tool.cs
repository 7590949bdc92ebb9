/*
 * Base for input tools: each subclass implements the six abstract mouse, key and wheel handlers
 * and keeps the ViewManager passed at construction, which is readonly afterwards.
 */
using System.Windows.Input;
using GarteTo.Reporting.WPF.Managing;

namespace GarteTo.Reporting.WPF.Presentation.Tools
{
	internal abstract class Tool
	{
		private readonly ViewManager viewManager;

		public ViewManager ViewManager { get { return viewManager; } }

		public abstract void MouseDown(MouseEventArgs args);

		public abstract void MouseUp(MouseEventArgs args);

		public abstract void MouseMove(MouseEventArgs args);

		public abstract void KeyDown(KeyEventArgs args);

		public abstract void KeyUp(KeyEventArgs args);

		public abstract void MouseWheel(double delta);

		public Tool(ViewManager manager)
		{
			viewManager = manager;
		}

		/// <summary>
		/// Does nothing unless a subclass overrides it.
		/// </summary>
		public virtual void UpdateCursor() { }
	}
}
