namespace GarteTo.ReportingServices.Viewer.Client
{
	using System;

	using GarteTo.ReportingServices.Viewer.Client.ReportService;

	/// <summary>
	/// Provides data for the ServerException event.
	/// </summary>
	public class ServerExceptionEventArgs : EventArgs
	{      
		/// <summary>
		/// Gets or sets a value indicating whether the server exception has been handled.
		/// If true, the error dialog is not used to show the error.
		/// Otherwise, application shows modal error message dialog.
		/// </summary>
		/// <value><c>true</c> if handled; otherwise, <c>false</c>.</value>
		public bool Handled { get; set; }

		/// <summary>
		/// Gets or sets server exception details
		/// </summary>
		public ExceptionDetailBase Exception { get; set; }
	}
}
