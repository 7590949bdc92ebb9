using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// Represents an event data of the ElementAdding event.
	/// </summary>
	public class ElementAddingEventArgs : ElementAddedEventArgs
	{
		#region Data
		#region ## DestinationLocation
		/// <summary>
		/// Defaults to the zero vector when the caller gives no location.
		/// </summary>
		private Vector destinationLocation;
		/// <summary>
		/// Gets a new location of the element to add.
		/// </summary>
		public Vector DestinationLocation { get => destinationLocation; private set => destinationLocation = value; }
		#endregion

		#region ## DestinationControl
		/// <summary>
		/// Null when no target container was passed to the constructor.
		/// </summary>
		private IContainerControl destinationControl;
		/// <summary>
		/// Gets a control that element to add.
		/// </summary>
		public IContainerControl DestinationControl { get => destinationControl; private set => destinationControl = value; }
		#endregion
		#endregion

		#region ## Handled
		/// <summary>
		/// Lets a handler mark the add as dealt with; this class only stores the flag.
		/// </summary>
		private bool handled;
		/// <summary>
		/// Gets or sets a value indicating whether it is necessary to handle this event.
		/// </summary>
		public bool Handled
		{
			set => handled = value;
			get => handled;
		}
		#endregion

		/// <summary>
		/// Initializes new instance of the <see cref="ElementAddingEventArgs"/> class.
		/// </summary>
		public ElementAddingEventArgs(
			ReportControl control, 
			Vector destinationLocation = default,
			IContainerControl destinationControl = null)
			: base(control)
		{
			this.destinationControl = destinationControl;
			this.destinationLocation = destinationLocation;
		}
	}
}
