#if SILVERLIGHT
namespace GarteTo.ReportingServices.Viewer.Client
#else
namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
	using System.Windows;
	using System.Windows.Input;

	/// <summary>
	/// Every input handler is empty, so mouse, key and wheel input have no effect while this tool
	/// is active.
	/// </summary>
	public class WaitTool : Tool
	{
		public WaitTool(ViewManager manager, Tool prevTool)
			: base(manager)
		{
			// Kept exactly as passed in, and may be null.
			this.PrevTool = prevTool;
		}

		public Tool PrevTool { get; private set; }

		#region Overrides of Tool

		/// <summary>
		/// Updates cursor.
		/// </summary>
		public override void UpdateCursor()
		{
			this.UpdateCursorLayer();
		}

		/// <summary>
		/// Gets icon resource name.
		/// </summary>
		/// <returns>Icon resource name.</returns>
		protected override string GetIconResourceName()
		{
#if SILVERLIGHT
			return "/GarteTo.ReportingServices.Viewer.Client;component/Resources/Images/Waiting32.png";
#else
			return "/GarteTo.ReportingServices.Viewer.WPF;component/Resources/Images/Waiting32.png";
#endif
		}

		protected override System.Windows.Input.Cursor GetSystemCursor()
		{
			return Cursors.Wait;
		}

		protected override bool HasSystemCursor()
		{
			// Always true. With custom cursors off, the system Wait cursor is shown, and the PNG
			// icon is loaded only when custom cursors are on.
			return true;
		}

		public override void MouseDown(MouseEventArgs args)
		{
			
		}

		public override void MouseUp(MouseEventArgs args)
		{
			
		}

		public override void MouseMove(MouseEventArgs args)
		{
			
		}

		public override void KeyDown(KeyEventArgs args)
		{
			
		}

		public override void KeyUp(KeyEventArgs args)
		{
			
		}

		public override void MouseWheel(double delta)
		{
			
		}

		#endregion
	}
}
