using System;

namespace SecurityInterfacer
{
	/// <summary>
	/// A class that represents an exception thrown when a transmission failed
	/// </summary>
	public class TransmissionFailedException : ApplicationException
	{
		#region Fields

		private SecurityCommunicator.TransmissionError _error;
		/// <summary>
		/// Zero when a constructor without a line number was used; every shorter constructor chains
		/// down passing 0.
		/// </summary>
		private int _lineNumber;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Generates a new instance.
		/// </summary>
		/// <param name="error">the transmission error</param>
		public TransmissionFailedException(SecurityCommunicator.TransmissionError error)
			: this(error, 0)
		{ }

		/// <summary>
		/// Generates a new instance
		/// </summary>
		/// <param name="error">the transmission error</param>
		/// <param name="message">error message</param>
		public TransmissionFailedException(SecurityCommunicator.TransmissionError error, string message)
			: this(error, 0, message)
		{ }

		/// <summary>
		/// Generates a new instance
		/// </summary>
		/// <param name="error">the transmission error</param>
		/// <param name="message">error message</param>
		/// <param name="innerException">inner exception</param>
		public TransmissionFailedException(SecurityCommunicator.TransmissionError error, string message, Exception innerException)
			: this(error, 0, message, innerException)
		{ }

		/// <summary>
		/// Generates a new instance
		/// </summary>
		/// <param name="error">the transmission error</param>
		/// <param name="lineNumber">identifier of which line it has occured</param>
		public TransmissionFailedException(SecurityCommunicator.TransmissionError error, int lineNumber)
			: this(error, GetErrorMessage(error))
		{
			// Needed because the chained constructor has already set the line number to 0; this
			// body replaces it with the real one. Removing these lines would leave LineNumber at
			// 0.
			_error = error;
			_lineNumber = lineNumber;
		}

		/// <summary>
		/// Generates a new instance
		/// </summary>
		/// <param name="error">the transmission error</param>
		/// <param name="lineNumber">identifier of which line it has occured</param>
		/// <param name="message">error message</param>
		public TransmissionFailedException(SecurityCommunicator.TransmissionError error, int lineNumber, string message)
			: base(message)
		{
			_error = error;
			_lineNumber = lineNumber;
		}

		/// <summary>
		/// Generates a new instance
		/// </summary>
		/// <param name="error">the transmission error</param>
		/// <param name="lineNumber">identifier of which line it has occured</param>
		/// <param name="message">error message</param>
		/// <param name="innerException">inner exception</param>
		public TransmissionFailedException(SecurityCommunicator.TransmissionError error, int lineNumber, string message, Exception innerException)
			: base(message, innerException)
		{
			_error = error;
			_lineNumber = lineNumber;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Gets the error that has occured
		/// </summary>
		public SecurityCommunicator.TransmissionError Error
		{
			get
			{
				return _error;
			}
		}

		/// <summary>
		/// Gets the line number of the error occured.
		/// </summary>
		public int LineNumber
		{
			get
			{
				return _lineNumber;
			}
		}

		#endregion // Properties

		#region Privates

		/// <summary>
		/// Gets an error message from an error code
		/// </summary>
		/// <param name="err">error code</param>
		/// <returns>phrase</returns>
		private static string GetErrorMessage(SecurityCommunicator.TransmissionError err)
		{
			// Turns the error kind into a localized message, so callers that pass only an error
			// and a line number still get readable text.
			switch(err)
			{
				case SecurityCommunicator.TransmissionError.Connection:
					return Properties.Resources.ProgrammerErrorConnectionMessage;
				case SecurityCommunicator.TransmissionError.Transmission:
					return Properties.Resources.ProgrammerErrorTransmissionMessage;
				// Any error kind without its own case, including values added to the enum later,
				// falls back to the transmission message instead of failing.
				default:
					return Properties.Resources.ProgrammerErrorTransmissionMessage;
			}
		}

		#endregion // privates
	}
}
