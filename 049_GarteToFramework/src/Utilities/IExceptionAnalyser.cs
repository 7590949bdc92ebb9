/*
 * Exposes the analysis of one exception: its type name, failing method, detail, bug message and
 * email body, and whether handling should stop.
 */
using System;

namespace GarteTo.Framework.Utilities
{
	public interface IExceptionAnalyser
	{
		Exception Exception { get; }
		bool IsDomain { get; }
		string BugMessage { get; }
		string Detail { get; }
		string EmailBody { get; }
		string ErrMethodName { get; }
		bool StopHandling();
		string ExceptionTypeName { get; }
	}
}
