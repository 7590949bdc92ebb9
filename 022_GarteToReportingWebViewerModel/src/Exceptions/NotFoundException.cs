namespace GarteTo.Reporting.WebViewer.Model.Exceptions
{
	/// <summary>
	/// Represents an exception that is thrown when an item is not found.
	/// </summary>
	public class NotFoundException : BaseException
	{
		/// <summary>
		/// This form leaves ExceptionType at 0. ExceptionBuilder uses the two-argument form.
		/// </summary>
		public NotFoundException()
		{
		}

		public NotFoundException(string message, ExceptionType exceptionType) :
			base(message, exceptionType)
		{
		}
	}
}
