using System;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.Components
{
	#region ErrorEventArgs
	/// <summary>
	/// Represents event data.
	/// </summary>
	public class ErrorEventArgs : EventArgs
	{
		#region Private Variables
		/// <summary>
		/// The mode starts at the default value of ExceptionMode; a handler sets it to choose the
		/// reaction.
		/// </summary>
		private ExceptionMode exceptionMode;
		/// <summary>
		/// Stored as passed to the constructor and never replaced, so it may be null if the caller
		/// passed null.
		/// </summary>
		private Exception e;
		/// <summary>
		/// Starts false; only a handler sets it, so raising code sees true only when a handler
		/// claimed the error.
		/// </summary>
		private bool handled;
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets or sets a value specifying the reaction on exception that was occured.
		/// </summary>
		public ExceptionMode ExceptionMode
		{
			get { return exceptionMode; }
			set	{ exceptionMode = value;}
		}

		/// <summary>
		/// Gets a <b>Exception</b> object that describes the error that has occurred.
		/// </summary>
		public Exception Exception
		{
			get { return e; }
		}

		/// <summary>
		/// Gets a value indicating whether the exception was handled.
		/// </summary>
		public bool Handled
		{
			get { return handled; }
			set { handled = value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initialize a new instance of the <see cref='GarteTo.Reporting.Components.ErrorEventArgs'/> class
		/// with the specified arguments.
		/// </summary>
		/// <param name="e">A <see cref="Exception"/> object that describes the error that has occurred.</param>
		public ErrorEventArgs(Exception e)
		{
			this.e = e;
		}
		#endregion
	}
	#endregion
}
