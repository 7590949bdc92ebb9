namespace GarteTo.ReportingServices.Viewer.Client
{
	using System;

	/// <summary>
	/// Provides data for the <see cref="ViewManager.DocumentLoaded"/> event.
	/// </summary>
	public class DocumentLoadedEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets loaded document.
		/// </summary>
		public Document Document { get; set; }
	}
}
