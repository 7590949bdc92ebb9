/*
 * Exception type for failures while filtering OLAP data; it adds nothing to the standard
 * constructors of Exception.
 */
using System;

namespace GarteTo.Reporting.Data.Olap
{
    [Serializable]
    public class FilterException : Exception
    {
        public FilterException()
        {
        }
        public FilterException(string message) : base(message)
        {
        }
        public FilterException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
