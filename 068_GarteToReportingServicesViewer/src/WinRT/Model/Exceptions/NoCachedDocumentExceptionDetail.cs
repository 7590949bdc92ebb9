using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.ReportingServices.Viewer.WinRT.Model.Exceptions
{
	public class NoCachedDocumentExceptionDetail : ExceptionDetailBase
	{
		/// <summary>
		/// Takes the message of the detail the report service sent.
		/// </summary>
		public NoCachedDocumentExceptionDetail(ReportService.ExceptionDetailBase details)
		{
			Message = details.Message;
		}
	}
}
