/*
 * A Tool that ignores every mouse, key and wheel event: each handler is empty, and it is built
 * with a null ViewManager.
 */
using System.Windows.Input;

namespace GarteTo.Reporting.WPF.Presentation.Tools
{
	internal sealed class DisabledTool : Tool
	{
		public DisabledTool() : base(null) { }

		public override void MouseUp(MouseEventArgs args) { }

		public override void KeyDown(KeyEventArgs args) { }

		public override void KeyUp(KeyEventArgs args) { }

		public override void MouseDown(MouseEventArgs args) { }

		public override void MouseMove(MouseEventArgs args) { }

		public override void MouseWheel(double delta) { }
	}
}
