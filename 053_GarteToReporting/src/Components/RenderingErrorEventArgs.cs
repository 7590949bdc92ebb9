using System;

namespace GarteTo.Reporting.Components
{
	#region RenderingErrorEventArgs

	/// <summary>
	/// Contains data for the <see cref="Report.RenderingError"/> event.
	/// </summary>
	public class RenderingErrorEventArgs : EventArgs
	{
        Exception exception;
        /// <summary>
        /// Defaults to false, so the error counts as unhandled unless a handler sets it.
        /// </summary>
        bool handled;

		/// <summary>
		/// Inits a new instance of the RenderingErrorEventArgs class.
		/// </summary>
		/// <param name="exception">The exception that is being handled.</param>
		public RenderingErrorEventArgs(Exception exception)
		{
			// The exception is fixed at construction; handlers can only change Handled.
			this.exception = exception;
        }

        /// <summary>
        /// Gets the exception that is being handled.
        /// </summary>
        public Exception Exception
        {
            get { return exception; }
        }

        /// <summary>
		/// Gets or sets a value indicating whether the handled exception is handled.
		/// </summary>
		/// <value><b>true</b> if the exception handled; otherwise, <b>false</b>.</value>
        public bool Handled
        {
            get { return handled; }
            set { handled = value; }
        }
	}

    #endregion RenderingErrorEventArgs
}
