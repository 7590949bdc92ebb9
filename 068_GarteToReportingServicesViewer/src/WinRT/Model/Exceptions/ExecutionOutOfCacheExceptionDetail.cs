using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.ReportingServices.Viewer.WinRT.Model.Exceptions
{
	public class ExecutionOutOfCacheExceptionDetail : ExceptionDetailBase
	{
		/// <summary>
		/// Takes the message of the detail the report service sent.
		/// </summary>
		public ExecutionOutOfCacheExceptionDetail(ReportService.ExceptionDetailBase details)
		{
			Message = details.Message;
		}
	}
}
