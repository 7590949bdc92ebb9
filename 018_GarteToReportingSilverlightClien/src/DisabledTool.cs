/*
 * Tool that ignores all input: every mouse, key and wheel handler is empty, and it is built with a
 * null ViewManager, so it never touches the view.
 */
using System.Windows.Input;
namespace GarteTo.Reporting.Silverlight.Client
{
    public sealed class DisabledTool : Tool
    {
        #region Public Methods

        public override void MouseUp(MouseEventArgs args)
        {
        }

        public override void KeyDown(KeyEventArgs args)
        {
        }

        public override void KeyUp(KeyEventArgs args)
        {
        }

        public override void MouseDown(MouseEventArgs args)
        {
        }

        public override void MouseMove(MouseEventArgs args)
        {
        }

        public override void MouseWheel(double delta)
        {
        }

        #endregion

		#region Ctor

		/// <summary>
		/// Passes null, so ViewManager stays null for this tool.
		/// </summary>
		public DisabledTool()
			: base(null)
		{
		}

		#endregion
    }
}
