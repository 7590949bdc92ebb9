namespace GarteTo.Reporting.WebViewer.Model.Exceptions
{
	/// <summary>
	/// Represents an exception that is thrown when data are invalid.
	/// </summary>
	public class InvalidDataException : BaseException
	{
		/// <summary>
		/// This form leaves ExceptionType at 0. ExceptionBuilder uses the two-argument form.
		/// </summary>
		public InvalidDataException()
		{
		}

		public InvalidDataException(string message, ExceptionType exceptionType) :
			base(message, exceptionType)
		{
		}
	}
}
