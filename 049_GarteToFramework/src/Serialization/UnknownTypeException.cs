/*
 * Exception for a type that cannot be determined, with the usual set of constructors.
 */
using System;
using System.Runtime.Serialization;

namespace GarteTo.Framework.Serialization
{
	/// <summary>
	/// Исключение, выбрасываемое, когда тип не удается определить.
	/// </summary>
	public sealed class UnknownTypeException : Exception
	{
		public UnknownTypeException()
		{
		}

		public UnknownTypeException(string message)
			: base(message)
		{
		}

		public UnknownTypeException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Constructor used by runtime serialization to rebuild the exception from
		/// SerializationInfo.
		/// </summary>
		protected UnknownTypeException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
