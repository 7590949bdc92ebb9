namespace GarteTo.Reporting.WebViewer.Model.Exceptions
{
	/// <summary>
	/// Represents an exception that is thrown when the parameter is not specified.
	/// </summary>
	public class NotDefinedException : BaseException
	{
		/// <summary>
		/// This form leaves ExceptionType at 0. ExceptionBuilder uses the two-argument form.
		/// </summary>
		public NotDefinedException()
		{
		}

		public NotDefinedException(string message, ExceptionType exceptionType) :
			base(message, exceptionType)
		{
		}
	}
}
