/*
 * Exception that keeps a message and wraps the exception that caused it.
 */
using System;


namespace GarteTo.Framework.Localization
{
	[ExcludeDocumentation]
	public class LocalizationException : Exception
	{
		public LocalizationException(string message, Exception innerExeption) : base(message, innerExeption) {}
	}
}
