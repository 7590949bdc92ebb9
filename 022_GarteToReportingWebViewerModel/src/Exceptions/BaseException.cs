using System;

namespace GarteTo.Reporting.WebViewer.Model.Exceptions
{
	/// <summary>
	/// Represents the base type of all exceptions that modules can throw.
	/// </summary>
	public abstract class BaseException : Exception
	{
		/// <summary>
		/// The parameterless form leaves ExceptionType at 0, which matches no named ExceptionType
		/// value because the enum starts at 1.
		/// </summary>
		public BaseException()
		{
		}

		/// <summary>
		/// ExceptionBuilder passes the same type it used to look up the localized message.
		/// </summary>
		public BaseException(string message, ExceptionType exceptionType) :
			base(message)
		{
			ExceptionType = exceptionType;
		}

		#region public properties

		/// <summary>
		/// Gets or sets the type of exception.
		/// </summary>
		/// <value>The type of exception.</value>
		public ExceptionType ExceptionType { get; set; }

		#endregion
	}
}
