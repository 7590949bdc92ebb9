using System;
using GarteTo.Reporting.Data;

namespace GarteTo.Reporting
{
	/// <summary>
	/// Creates the exceptions the reporting engine throws.
	/// </summary>
	internal static class ReportingExceptionBuilder
	{
		/// <summary>
		/// A field was asked of a data source that has no current record.
		/// </summary>
		public static Exception DataSourceEmpty(string name, Exception innerException)
		{
			return new DataNavigationException(name, string.Format("Cannot read \"{0}\": the data source has no current record.", name), innerException);
		}

		/// <summary>
		/// A record has no field of the given name.
		/// </summary>
		public static Exception CanNotFindField(string name)
		{
			return new DataNavigationException(name, string.Format("Cannot find the field \"{0}\".", name), null);
		}

		/// <summary>
		/// No data source of the given name is known.
		/// </summary>
		public static Exception CanNotFindDataSource(string name)
		{
			return new DataNavigationException(name, string.Format("Cannot find the data source \"{0}\".", name), null);
		}

		/// <summary>
		/// The document to print or design holds no pages.
		/// </summary>
		public static Exception DocumentIsEmpty()
		{
			return new InvalidOperationException("The document is empty.");
		}

		/// <summary>
		/// An aggregate was given data it cannot sum up.
		/// </summary>
		public static Exception IncorrectDataForAggregate()
		{
			return new ArgumentException("Incorrect data for the aggregate function.");
		}

		/// <summary>
		/// The report slot cannot save a document.
		/// </summary>
		public static Exception SlotCanNotSaveDocument(string slotType)
		{
			return new NotSupportedException(string.Format("The report slot {0} cannot save a document.", slotType));
		}

		/// <summary>
		/// No template of the given name could be resolved.
		/// </summary>
		public static Exception CanNotFindTemplate(string name)
		{
			return new ArgumentException(string.Format("Cannot find the template \"{0}\".", name));
		}

		/// <summary>
		/// The only page of a document cannot be deleted.
		/// </summary>
		public static Exception CanNotDeleteLastPage()
		{
			return new InvalidOperationException("The last page of the document cannot be deleted.");
		}

		/// <summary>
		/// A control was put into a container that does not take it.
		/// </summary>
		public static Exception InvalidContainerException(Type insertedControlType, Type targetControlType)
		{
			return new Designer.Exceptions.InvalidContainerException(insertedControlType, targetControlType,
				string.Format("{0} is not valid container for {1}.", targetControlType.Name, insertedControlType.Name));
		}

		/// <summary>
		/// A command on the selection was given while nothing is selected.
		/// </summary>
		public static Exception SelectionIsEmpty()
		{
			return new InvalidOperationException("Nothing is selected.");
		}

		/// <summary>
		/// The template of a sub-report could not be found.
		/// </summary>
		public static Exception SubreportIsNull(DOM.ReportControl control)
		{
			return new InvalidOperationException(string.Format("The template of the sub-report \"{0}\" is not found.", control.Name));
		}
	}
}
