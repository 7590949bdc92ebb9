namespace GarteTo.Reporting.WebViewer.Model.Exceptions
{
	/// <summary>
	/// Represents an exception indicating absence of the report in the cache engine
	/// </summary>
	public class OutOfCacheException : BaseException
	{
		/// <summary>
		/// This form leaves ExceptionType at 0. ExceptionBuilder uses the two-argument form.
		/// </summary>
		public OutOfCacheException()
		{
		}

		public OutOfCacheException(string message, ExceptionType exceptionType) :
			base(message, exceptionType)
		{
		}
	}
}
