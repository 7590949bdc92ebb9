using System.Windows.Forms;

namespace GarteTo.Reporting.Designer
{
	using GarteTo.Reporting.DOM;

	/// <summary>
	/// Contains event data for events that relate to mouse events on the designer or the controls on the designer page.
	/// </summary>
	public class DesignerMouseEventArgs : MouseEventArgs
	{
		/// <summary>
		/// Holds the mode name exactly as the caller passed it; it is never validated or changed
		/// after construction.
		/// </summary>
		private string mouseModeName;
		private ReportControl control;
		private bool handled;

		/// <summary>
		/// Gets a value indicating the mouse mode.
		/// </summary>
		public string MouseMode
		{
			get { return this.mouseModeName; }
		}

		/// <summary>
		/// Gets a control that mouse operation paused over.
		/// </summary>
		public ReportControl Control
		{
			get { return this.control; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether it is necessary to handle this event.
		/// </summary>
		public bool Handled
		{
			// Handlers set this to signal the event was dealt with; the class itself never reads
			// or resets it.
			get { return this.handled; }
			set { this.handled = value; }
		}

		/// <summary>
		/// Initializes new instance of the <see cref="DesignerMouseEventArgs"/> class.
		/// </summary>
		/// <param name="control">A server control that mouse operation paused over.</param>
		/// <param name="mouseModeName">A name of the current mouse mode.</param>
		/// <param name="args">Mouse event data.</param>
		public DesignerMouseEventArgs(
			ReportControl control, 
			string mouseModeName, 
			MouseEventArgs args)
			: base(args.Button, args.Clicks, args.X, args.Y, args.Delta)
		{
			// The control may be null when the pointer is over no element; nothing here checks it.
			this.control = control;
			this.mouseModeName = mouseModeName;
		}
	}
}
