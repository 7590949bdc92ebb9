/*
 * Serializable exception for filter failures, with the standard three constructors.
 */
using System;

namespace GarteTo.Olap
{
	[Serializable()]
	public class FilterException : Exception
	{
		public FilterException()
		{
		}

		public FilterException(string message) : base (message)
		{
		}

		public FilterException(string message, Exception innerException) : base (message, innerException) 
		{
		}
	}
}
