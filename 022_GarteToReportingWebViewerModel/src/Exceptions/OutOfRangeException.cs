namespace GarteTo.Reporting.WebViewer.Model.Exceptions
{
	/// <summary>
	/// Represents the exception indicating about going beyond the range.
	/// </summary>
	public class OutOfRangeException : BaseException
	{
		/// <summary>
		/// This form leaves ExceptionType at 0. ExceptionBuilder uses the two-argument form.
		/// </summary>
		public OutOfRangeException()
		{
		}

		public OutOfRangeException(string message, ExceptionType exceptionType) :
			base(message, exceptionType)
		{
		}

	}
}
