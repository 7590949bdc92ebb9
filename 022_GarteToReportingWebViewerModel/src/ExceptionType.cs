namespace GarteTo.Reporting.WebViewer.Model
{
	/// <summary>
	/// The values in this enumeration indicate errors that may occur in the module, 
	/// as well as definitions of exceptions.
	/// </summary>
	public enum ExceptionType
	{
		/// <summary>
		/// There is no document in the cache.
		/// </summary>
		OutOfCache = 1,

		/// <summary>
		/// Empty request.
		/// </summary>
		EmptyRequest,

		/// <summary>
		/// Invalid id of the document.
		/// </summary>
		InvalidDocumentId,

		/// <summary>
		/// Empty name of the report.
		/// </summary>
		EmptyReportName,

		/// <summary>
		/// Report not found.
		/// </summary>
		ReportNotFound,

		/// <summary>
		/// Incorrect report template.
		/// </summary>
		TemplateIsNull,

		/// <summary>
		/// Incorrect index of the control on the report page.
		/// </summary>
		ControlIndexOutOfRange,

		/// <summary>
		/// Incorrect page number.
		/// </summary>
		PageNumberOutOfRange,

		/// <summary>
		/// Unspecified page export format.
		/// </summary>
		ExportFormatIsNotDefined,

		/// <summary>
		/// Report manager not defined.
		/// </summary>
		ReportManagerNotDefined,

		/// <summary>
		/// Report slot with the specified name is not found.
		/// </summary>
		ReportSlotNotFount,

		/// <summary>
		/// Incorrect size.
		/// </summary>
		SizeNullError,

		/// <summary>
		/// Size value is less than one.
		/// </summary>
		SizePositiveError,

		/// <summary>
		/// Invalid export format.
		/// </summary>
		IncorrectExportFormat,

		/// <summary>
		/// Default report service is not defined.
		/// </summary>
        ReportServiceNull
    }
}
