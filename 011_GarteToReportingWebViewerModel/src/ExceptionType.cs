namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// Failure kinds reported through ErrorInfoModel.ErrorType.
    /// </summary>
    public enum ExceptionType
    {
        /// <summary>
        /// Numbering starts at 1, so a default of 0 matches no member.
        /// </summary>
        OutOfCache = 1,
        /// <summary>
        /// Every later member counts up by one from here, so reordering or inserting members
        /// changes the numbers already in use.
        /// </summary>
        EmptyRequest,
        InvalidDocumentId,
        EmptyReportName,
        ReportNotFound,
        TemplateIsNull,
        ControlIndexOutOfRange,
        PageNumberOutOfRange,
        ExportFormatIsNotDefined,
        ReportManagerNotDefined,
        ReportSlotNotFount,
        SizeNullError,
        SizePositiveError,
        IncorrectExportFormat,
        ReportServiceNull,
        /// <summary>
        /// The client's name for OutOfCache: the server no longer holds the document, so the client
        /// asks again with the report name and parameters.
        /// </summary>
        DocumentGonedError = OutOfCache
    }
}
