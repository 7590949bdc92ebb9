using System;

namespace GarteTo.Reporting.Designer
{
	using GarteTo.Reporting.DOM;

	/// <summary>
	/// Represents an event data of the ElementAdded event.
	/// </summary>
	public class ElementAddedEventArgs : EventArgs
	{
		private ReportControl control;

		/// <summary>
		/// Gets a report control.
		/// </summary>
		public ReportControl Control
		{
			get { return this.control; }
		}

		/// <summary>
		/// Initializes new instance of the <see cref="ElementAddedEventArgs"/> class.
		/// </summary>
		public ElementAddedEventArgs(ReportControl control)
		{
			// The control is stored as given and cannot be replaced afterwards, so all handlers
			// see the same one.
			this.control = control;
		}
	}
}
