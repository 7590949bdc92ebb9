using System;

namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// Represents the error occurs during the expression calculation.
	/// </summary>
	[ExcludeDocumentation]
	public class CalculateException : ApplicationException
	{
		/// <summary>
		/// Initialize and instance of CalculateException
		/// </summary>
		/// <param name="message">Exception message.</param>
		public CalculateException(string message) : base(message)
		{	
		}

		/// <summary>
		/// Initialize and instance of CalculateException
		/// </summary>
		/// <param name="message">Exception message.</param>
		/// <param name="innerException">Exception inner exception</param>
		public CalculateException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
