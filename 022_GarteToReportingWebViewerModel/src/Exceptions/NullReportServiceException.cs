namespace GarteTo.Reporting.WebViewer.Model.Exceptions
{
	/// <summary>
	/// Represetns an exception that indicates ReportService is null.
	/// </summary>
	public class NullReportServiceException : BaseException
	{
		public NullReportServiceException()
		{
		}

        /// <summary>
        /// Takes the localized message and matching type from ExceptionBuilder.ReportServiceNull.
        /// </summary>
        public NullReportServiceException(string message, ExceptionType exceptionType) :
			base (message, exceptionType)
		{
			ExceptionType = exceptionType;
		}
	}
}
