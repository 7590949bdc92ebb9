/*
 * Static factory for the OLAP exceptions. Most methods look up a localized message through
 * Language.CurrentLanguage by section and key, with an English default, then fill any
 * placeholders. Each method returns the exception instead of throwing it, so callers write "throw
 * OlapExceptionBuilder.X(...)", as PivotTable does with GettingFactError, ErrorGettingPercent and
 * FactTableNotFound.
 */
using System;
using System.Text;
using GarteTo.Framework.Localization;
using GarteTo.Framework;

namespace GarteTo.Olap
{
	[ExcludeDocumentation]
	public class OlapExceptionBuilder
	{
        public static Exception InvalidAggregation()
        {
            string s = Language.CurrentLanguage.GetString("Olap.DataCube.Exceptions", "IncorrectDataForAggregate", "Incorrect data for aggregate");
            return new InvalidOperationException(s);
        }

		public static Exception DataCubeViewError()
		{
            string s = Language.CurrentLanguage.GetString("Olap.DataCubeView.Exceptions", "ErrorRowViewType", "Component must have DataCubeRowView type");
			// The second argument sets ParamName to "component" on the returned ArgumentException.
			return new ArgumentException(s, "component");
		}

        public static Exception EmptyFactCollectionError()
        {
            string s = Language.CurrentLanguage.GetString("Olap.DataCube.Exceptions", "FactsEmptyException", "Pivot table can not be builded, because Facts collection is empty.");

            return new InvalidOperationException(s);
        }

        public static Exception TablesAreNotBelongToOneDataSet()
        {
            string s = Language.CurrentLanguage.GetString("Olap.DataCube.Exceptions", "FillErrorBelong", "Tables are not belong to one DataSet");
            return new ArgumentException(s);
        }

        public static Exception TableShoudHaveDataSet(string tableName)
        {
            // A translated template must keep only the {0} placeholder, because string.Format
            // throws FormatException when a template refers to an argument it is not given. For
            // example, "Orders" yields "Table 'Orders' shoud have the DataSet".
            string s = Language.CurrentLanguage.GetString("Olap.DataCube.Exceptions", "FillErrorEmptyDataSet", "Table '{0}' shoud have the DataSet");
            return new ArgumentException(string.Format(s, tableName));
        }

        public static Exception TooLargeDetph(string depth, string dimensionName)
        {
            // The depth arrives as a string and is inserted unchanged. For example, depth "5" and
            // dimension "Date" give "Depth = 5 is too large for primary dimension 'Date'".
            string s = Language.CurrentLanguage.GetString("Olap.DataCube.Exceptions", "FillErrorDepth", "Depth = {0} is too large for primary dimension '{1}'");
            return new ArgumentException(string.Format(s, depth, dimensionName));
        }

        public static Exception EmptyExpression()
        {
            string s = Language.CurrentLanguage.GetString("Olap.DataCube.Exceptions", "EmptyExpression", "Parameter should contain expression");
            return new ArgumentException(s, "expression");
        }


        public static Exception GettingFactError(string factName)
        {
            string s = Language.CurrentLanguage.GetString("Olap.DataCube.Exceptions", "GettingFactValueError", "Could not get the fact '{0}'.");
            return new ArgumentException(string.Format(s, factName));
        }

        public static Exception DataCubeIsNull()
        {
            return new InvalidOperationException(Language.CurrentLanguage.GetString("Olap.DataCube.Exceptions", "DataCubeIsNull", "DataCube is null"));
        }

        public static Exception OlapFillErrorStringType(string fieldCaption)
        {
            string s = Language.CurrentLanguage.GetString("Olap.DataCube.Exceptions", "FillErrorStringType", "Column {0} should have the string type");
            return new ArgumentException(string.Format(s, fieldCaption));
        }

        public static Exception OlapFillErrorDoubleType(string fieldCaption)
        {
            string s = Language.CurrentLanguage.GetString("Olap.DataCube.Exceptions", "FillErrorDoubleType", "Column '{0}' should have the double type");
            return new ArgumentException(string.Format(s, fieldCaption));
        }

        /// <summary>
        /// The message is not localized here; it and the inner exception pass straight to
        /// FilterException.
        /// </summary>
        public static Exception FilterError(string message, Exception innerException)
        {
            return new FilterException(message, innerException);
        }

        public static Exception ErrorGettingPercent()
        {
            // No localized text is looked up, so the exception carries the framework's default
            // message.
            return new InvalidOperationException();
        }

        public static Exception FactTableNotFound(Field fact)
        {
            // The caption goes to GetString as an extra argument rather than through
            // string.Format. Caption is read first, so a null fact throws NullReferenceException
            // before any exception is built.
            string s = Language.CurrentLanguage.GetString("Olap.DataCube.Exceptions", "FactTableNotFound", "The table for '{0}' fact not found.", fact.Caption);
            return new InvalidOperationException(s);
        }
	}
}
