using System;

namespace GarteTo.Reporting.WPF
{
	/// <summary>
	/// Provides event arguments for Document loaded event
	/// </summary>
	public class DocumentLoadedEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets <see cref="T:Document"/> this <see cref="T:DocumentLoadedEventArgs"/> is bound to.
		/// </summary>
		public Model.Document Document { get; set; }
	}
}
