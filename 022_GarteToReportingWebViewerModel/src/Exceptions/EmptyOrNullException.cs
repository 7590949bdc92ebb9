namespace GarteTo.Reporting.WebViewer.Model.Exceptions
{
	/// <summary>
	/// Represents an exception that is thrown when parameter is empty or null.
	/// </summary>
	public class EmptyOrNullException : BaseException
	{
		/// <summary>
		/// This form leaves ExceptionType at 0. ExceptionBuilder uses the two-argument form.
		/// </summary>
		public EmptyOrNullException()
		{
		}

		public EmptyOrNullException(string message, ExceptionType exceptionType) :
			base(message, exceptionType)
		{
		}
	}
}
