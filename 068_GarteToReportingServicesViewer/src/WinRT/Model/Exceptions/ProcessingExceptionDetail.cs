using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.ReportingServices.Viewer.WinRT.Model.Exceptions
{
	public class ProcessingExceptionDetail : ExceptionDetailBase
	{
		/// <summary>
		/// Takes the message of the detail the report service sent.
		/// </summary>
		public ProcessingExceptionDetail(ReportService.ExceptionDetailBase details)
		{
			Message = details.Message;
		}
	}
}
