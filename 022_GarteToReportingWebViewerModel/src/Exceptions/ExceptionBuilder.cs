using System;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.WebViewer.Model.Exceptions
{
	/// <summary>
	/// Collects all exceptions that may arise
	/// </summary>
	public static class ExceptionBuilder
	{
		#region consts

		/// <summary>
		/// Message in the case, when document is out of cache.
		/// </summary>
		private const string OutOfCacheMessage = "The report is out of cache.";
		/// <summary>
		/// Message in the case of emty request.
		/// </summary>
		private const string EmptyRequestMessage = "Request data is empty.";
		/// <summary>
		/// Message in the case of invalid document id.
		/// </summary>
		private const string InvalidDocumentIdMessage = "DocumentId value is empty or null.";
		/// <summary>
		/// Message in the case of empty report name.
		/// </summary>
		private const string EmptyReportNameMessage = "Report name is empty.";
		/// <summary>
		/// Message in the case when report not found.
		/// </summary>
		private const string ReportNotFoundMessage = "Report not fount.";
		/// <summary>
		/// Message in the case when template is null.
		/// </summary>
		private const string TemplateIsNullMessage = "Template is null.";
		/// <summary>
		/// Message in the case of out of control range.
		/// </summary>
		private const string ControlIndexOutOfRangeMessage = "Control index out of range.";
		/// <summary>
		/// Message in the case of out of page number range.
		/// </summary>
		private const string PageNumberOutOfRangeMessage = "Page number out of range.";
		/// <summary>
		/// Message in the case of undefined export format.
		/// </summary>
		private const string ExportFormatIsNotDefinedMessage = "Export format is not defined.";
		/// <summary>
		/// Message in the case of undefined report manager.
		/// </summary>
		private const string ReportManagerNotDefinedMessage = "ReportManager not defined.";
		/// <summary>
		/// Message template in the case of unfound report slot.
		/// </summary>
		private const string ReportSlotNotFountMessage = "Report slot with '{0}' name not found.";
		/// <summary>
		/// Message in the case of null size.
		/// </summary>
		private const string SizeNullErrorMessage = "Size cann't be null.";
		/// <summary>
		/// Message in the case when size value less then 1.
		/// </summary>
		private const string SizePositiveErrorMessage = "Size must be positive.";
		/// <summary>
		/// Template message in the case of invalid export format.
		/// </summary>
		private const string InvalidExportFormatMessage = "Impossible to get document in the {0} format.";
		/// <summary>
		/// Message in the case when report service is null.
		/// </summary>
		private const string ReportServiceNullMessage = "ReportService is null.";
		#endregion

		/// <summary>
		/// It gets the key to be used for search a localized message in string or xml resources.
		/// Null value is possible, if the keys are defined explicitly.
		/// </summary>
		/// <param name="errorType">Type of error</param>
		/// <returns>Resource key.</returns>
		private static string GetLanguageKey(ExceptionType errorType)
		{
			// The member name is the resource key, e.g. PageNumberOutOfRange gives
			// "PageNumberOutOfRange". Renaming an enum member therefore changes the key its
			// translations are stored under. A value not defined in the enum gives null.
			return Enum.GetName(typeof(ExceptionType), errorType);
		}

		/// <summary>
		/// It gets the key by the default resource.
		/// If the string can not be found in the set resources, then returns the specified value.
		/// </summary>
		/// <param name="errorType">Type of error</param>
		/// <param name="defaultMessage">This value will be returned if the resource is not found.</param>
		/// <returns>The localized message or the default one.</returns>
		private static string GetLocalizeMessageOrDefault(ExceptionType errorType,
			string defaultMessage)
		{
			// Looks the key up in the "Reporting.Exceptions" resource set and falls back to the
			// English constant when no entry exists. The lookup runs on every call, so the message
			// follows the language current at that moment.
			return Language.CurrentLanguage.GetString("Reporting.Exceptions",
				GetLanguageKey(errorType),
				defaultMessage);
		}

		/// <summary>
		/// It generates exception in the case of absence of the saved document.
		/// </summary>
		/// <returns>Out of cache exception.</returns>
		public static OutOfCacheException DocumentOutOfCache()
		{
			// Each factory pairs one ExceptionType with one default message. The type serves both
			// as the resource key and as the value stored on the exception, so both must stay the
			// same member.
			var exceptionType = ExceptionType.OutOfCache;
			// Returned, not thrown. The caller decides whether to throw it or hand it out through
			// IsValid.
			return new OutOfCacheException(GetLocalizeMessageOrDefault(exceptionType, OutOfCacheMessage), exceptionType);
		}

		/// <summary>
		/// It generates exception in the case of emty request.
		/// </summary>
		/// <returns>Empty or null exception.</returns>
		public static EmptyOrNullException EmptyRequest()
		{
			var exceptionType = ExceptionType.EmptyRequest;
			return new EmptyOrNullException(GetLocalizeMessageOrDefault(exceptionType, EmptyRequestMessage), exceptionType);
		}

		/// <summary>
		/// It generates exception in the case of invalid document identifier.
		/// </summary>
		/// <returns>Invalid document id exception.</returns>
		public static InvalidDataException InvalidDocumentId()
		{
			// Used when DocumentId is null or empty.
			var exceptionType = ExceptionType.InvalidDocumentId;
			return new InvalidDataException(GetLocalizeMessageOrDefault(exceptionType, InvalidDocumentIdMessage), exceptionType);
		}

		/// <summary>
		/// It generates exception in the case when report name is not transmitted.
		/// </summary>
		/// <returns>Empty or null exception.</returns>
		public static EmptyOrNullException EmptyReportName()
		{
			var exceptionType = ExceptionType.EmptyReportName;
			return new EmptyOrNullException(GetLocalizeMessageOrDefault(exceptionType, EmptyReportNameMessage), exceptionType);
		}

		/// <summary>
		/// It generates exception in the case when report not found.
		/// </summary>
		/// <returns>Not found exception.</returns>
		public static NotFoundException ReportNotFound()
		{
			var exceptionType = ExceptionType.ReportNotFound;
			return new NotFoundException(GetLocalizeMessageOrDefault(exceptionType, ReportNotFoundMessage), exceptionType);
		}

		/// <summary>
		/// It generates exception in the case when template is null.
		/// </summary>
		/// <returns>Empty or null exception.</returns>
		public static EmptyOrNullException TemplateIsNull()
		{
			var exceptionType = ExceptionType.TemplateIsNull;
			return new EmptyOrNullException(GetLocalizeMessageOrDefault(exceptionType, TemplateIsNullMessage), exceptionType);
		}

		/// <summary>
		/// It generates exception in the case of control index out of range.
		/// </summary>
		/// <returns>Out of range exception.</returns>
		public static OutOfRangeException ControlIndexOutOfRange()
		{
			var exceptionType = ExceptionType.ControlIndexOutOfRange;
			return new OutOfRangeException(GetLocalizeMessageOrDefault(exceptionType, ControlIndexOutOfRangeMessage), exceptionType);
		}

		/// <summary>
		/// It generates exception in the case of page index out of range.
		/// </summary>
		/// <returns>Out of range exception.</returns>
		public static OutOfRangeException PageNumberOutOfRange()
		{
			var exceptionType = ExceptionType.PageNumberOutOfRange;
			return new OutOfRangeException(GetLocalizeMessageOrDefault(exceptionType, PageNumberOutOfRangeMessage), exceptionType);
		}

		/// <summary>
		/// It generates exception in the case of undefined export format.
		/// </summary>
		/// <returns>Not defined exception.</returns>
		public static NotDefinedException ExportFormatIsNotDefined()
		{
			var exceptionType = ExceptionType.ExportFormatIsNotDefined;
			return new NotDefinedException(GetLocalizeMessageOrDefault(exceptionType, ExportFormatIsNotDefinedMessage), exceptionType);
		}

		/// <summary>
		/// It generates exception in the caseof ReportManager is not defined.
		/// </summary>
		/// <returns>Not defined exception.</returns>
		public static NotDefinedException ReportManagerNotDefined()
		{
			var exceptionType = ExceptionType.ReportManagerNotDefined;
			return new NotDefinedException(GetLocalizeMessageOrDefault(exceptionType, ReportManagerNotDefinedMessage), exceptionType);
		}

		/// <summary>
		/// It generates exception in the case of report slot not found.
		/// </summary>
		/// <returns>Not found exception.</returns>
		public static NotFoundException ReportSlotNotFount(string slotName)
		{
			var exceptionType = ExceptionType.ReportSlotNotFount;
			// Both the localized template and the default must keep the {0} placeholder, e.g.
			// "Main" gives "Report slot with 'Main' name not found.". A translation with
			// unbalanced braces makes string.Format throw FormatException. A null slotName is
			// formatted as empty text.
			return new NotFoundException(string.Format(
				GetLocalizeMessageOrDefault(exceptionType, ReportSlotNotFountMessage), slotName), exceptionType);
		}

		/// <summary>
		/// It generates exception in the case of missed size object.
		/// </summary>
		/// <returns>Empty or null exception.</returns>
		public static EmptyOrNullException SizeNullError()
		{
			// A missing size object uses SizeNullError, while a present size with a side below 1
			// uses SizePositiveError.
			var exceptionType = ExceptionType.SizeNullError;
			return new EmptyOrNullException(GetLocalizeMessageOrDefault(exceptionType,
																		SizeNullErrorMessage), exceptionType);
		}

		/// <summary>
		/// It generates exception in the case of size out of range.
		/// </summary>
		/// <returns>Out of range exception.</returns>
		public static OutOfRangeException SizePositiveError()
		{
			var exceptionType = ExceptionType.SizePositiveError;
			return new OutOfRangeException(GetLocalizeMessageOrDefault(exceptionType,
																		SizePositiveErrorMessage), exceptionType);
		}

		/// <summary>
		/// Generates an exception in the case of incorrect export format.
		/// </summary>
		/// <param name="format">Export format.</param>
		/// <returns>Invalid data exception.</returns>
		public static InvalidDataException IncorrectExportFormat(string format)
		{
			var exceptionType = ExceptionType.IncorrectExportFormat;
			// As with the slot message, the localized template needs {0}, e.g. "xlsx" gives
			// "Impossible to get document in the xlsx format.". A null format is formatted as
			// empty text.
			return new InvalidDataException(string.Format(
				GetLocalizeMessageOrDefault(exceptionType, InvalidExportFormatMessage), format), exceptionType);
		}

		/// <summary>
		/// Generates an exception in the case of the absence of the report service.
		/// </summary>
		/// <returns>Null report service exception.</returns>
		public static NullReportServiceException ReportServiceNull()
		{
			var exceptionType = ExceptionType.ReportServiceNull;
			// Pairs ReportServiceNull with its default English message.
			return new NullReportServiceException(GetLocalizeMessageOrDefault(exceptionType,
				ReportServiceNullMessage), exceptionType);
		}
	}
}
