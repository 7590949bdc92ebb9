using System;

using GarteTo.Framework.Localization;

namespace GarteTo.Framework
{
	/// <summary>
	/// Provides build methods for the argument and state exceptions shared by the GarteTo
	/// assemblies. Messages are looked up in the "Framework.Exceptions" section of the current
	/// language; the English text is used when no translation is found.
	/// </summary>
	public static partial class ExceptionBuilder
	{
		private static string GetString(string key, string defaultValue)
		{
			return Language.CurrentLanguage.GetString("Framework.Exceptions", key, defaultValue);
		}

		/// <summary>
		/// Creates the exception for a null argument.
		/// </summary>
		/// <param name="name">The name of the argument.</param>
		public static Exception ArgumentNull(string name)
		{
			string message = GetString("ArgumentNull", "Value cannot be null.");
			return new ArgumentNullException(name, message);
		}

		/// <summary>
		/// Creates the exception for an argument with an invalid value.
		/// </summary>
		/// <param name="name">The name of the argument.</param>
		public static Exception ArgumentInvalid(string name)
		{
			string message = GetString("ArgumentInvalid", "Argument has an invalid value.");
			return new ArgumentException(message, name);
		}

		/// <summary>
		/// Creates the exception for an argument that is out of range.
		/// </summary>
		/// <param name="name">The name of the argument.</param>
		public static Exception ArgumentOutOfRange(string name)
		{
			string message = GetString("ArgumentOutOfRange", "Argument is out of range.");
			return new ArgumentOutOfRangeException(name, message);
		}

		/// <summary>
		/// Creates the exception for an argument outside the range from <paramref name="min"/> to <paramref name="max"/>.
		/// </summary>
		/// <param name="name">The name of the argument.</param>
		/// <param name="min">The least allowed value.</param>
		/// <param name="max">The greatest allowed value.</param>
		public static Exception ArgumentOutOfSpecificRange(string name, object min, object max)
		{
			string message = GetString("ArgumentOutOfSpecificRange", "Argument must be between {0} and {1}.");
			return new ArgumentOutOfRangeException(name, string.Format(message, min, max));
		}

		/// <summary>
		/// Creates the exception for an argument that is negative or zero.
		/// </summary>
		/// <param name="name">The name of the argument.</param>
		public static Exception ArgumentNegativeOrZero(string name)
		{
			string message = GetString("ArgumentNegativeOrZero", "Argument must be positive.");
			return new ArgumentOutOfRangeException(name, message);
		}

		/// <summary>
		/// Creates the exception for an argument that must not equal the given value.
		/// </summary>
		/// <param name="name">The name of the argument.</param>
		/// <param name="value">The value the argument must not take.</param>
		public static Exception ArgumentEqual(string name, object value)
		{
			string message = GetString("ArgumentEqual", "Argument must not be equal to {0}.");
			return new ArgumentException(string.Format(message, value), name);
		}

		/// <summary>
		/// Creates the exception for an argument that is less than the given limit.
		/// </summary>
		/// <param name="name">The name of the argument.</param>
		/// <param name="limitation">The least allowed value.</param>
		public static Exception ArgumentLessLimitation(string name, object limitation)
		{
			string message = GetString("ArgumentLessLimitation", "Argument must not be less than {0}.");
			return new ArgumentOutOfRangeException(name, string.Format(message, limitation));
		}

		/// <summary>
		/// Creates the exception for a NaN or infinite argument.
		/// </summary>
		/// <param name="name">The name of the argument.</param>
		public static Exception ArgumentNaNOrInfinity(string name)
		{
			string message = GetString("ArgumentNaNOrInfinity", "Argument must be a finite number.");
			return new ArgumentOutOfRangeException(name, message);
		}

		/// <summary>
		/// Creates the exception for a vector argument with a negative or zero coordinate.
		/// </summary>
		/// <param name="name">The name of the argument.</param>
		public static Exception ArgumentVectorHasNegativeOrZeroCoordinate(string name)
		{
			string message = GetString("ArgumentVectorHasNegativeOrZeroCoordinate", "Both coordinates of the vector must be positive.");
			return new ArgumentOutOfRangeException(name, message);
		}

		/// <summary>
		/// Creates the exception for a string argument in an invalid format.
		/// </summary>
		/// <param name="name">The name of the argument.</param>
		public static Exception ArgumentHasInvalidFormat(string name)
		{
			string message = GetString("ArgumentHasInvalidFormat", "Argument has an invalid format.");
			return new ArgumentException(message, name);
		}

		/// <summary>
		/// Creates the exception for an argument that does not implement the interface.
		/// </summary>
		/// <param name="name">The name of the argument.</param>
		/// <param name="interfaceType">The interface the argument must implement.</param>
		public static Exception ArgumentMustImplementInterface(string name, Type interfaceType)
		{
			string message = GetString("ArgumentMustImplementInterface", "Argument must implement {0}.");
			return new ArgumentException(string.Format(message, interfaceType), name);
		}

		/// <summary>
		/// Creates the exception for an array whose length differs from the expected one.
		/// </summary>
		/// <param name="name">The name of the array.</param>
		/// <param name="length">The expected length, a number or the name of another length.</param>
		public static Exception ArrayHasInvalidLength(string name, object length)
		{
			string message = GetString("ArrayHasInvalidLength", "Length of the array must be {0}.");
			return new ArgumentException(string.Format(message, length), name);
		}

		/// <summary>
		/// Creates the exception for an argument of an unexpected type.
		/// </summary>
		public static Exception InvalidArgumentType()
		{
			string message = GetString("InvalidArgumentType", "Argument has an invalid type.");
			return new ArgumentException(message);
		}

		/// <summary>
		/// Creates the exception for data in an invalid format.
		/// </summary>
		public static Exception InvalidFormat()
		{
			string message = GetString("InvalidFormat", "Invalid format.");
			return new FormatException(message);
		}

		/// <summary>
		/// Creates the exception for a type that is not the expected one.
		/// </summary>
		/// <param name="typeName">The name of the type.</param>
		public static Exception WrongType(string typeName)
		{
			string message = GetString("WrongType", "Wrong type {0}.");
			return new ArgumentException(string.Format(message, typeName));
		}

		/// <summary>
		/// Creates the exception for a type that does not derive from the given one.
		/// </summary>
		/// <param name="baseTypeName">The name of the base type.</param>
		public static Exception TypeMustBeDerrivedFrom(string baseTypeName)
		{
			string message = GetString("TypeMustBeDerrivedFrom", "Type must be derived from {0}.");
			return new ArgumentException(string.Format(message, baseTypeName));
		}

		/// <summary>
		/// Creates the exception for an operation that is not implemented for the given case.
		/// </summary>
		/// <param name="name">The case, for example a type name.</param>
		public static Exception NotImplementedFor(string name)
		{
			string message = GetString("NotImplementedFor", "Not implemented for {0}.");
			return new NotImplementedException(string.Format(message, name));
		}

		/// <summary>
		/// Creates the exception for an element added twice to a collection.
		/// </summary>
		public static Exception AddElementTwice()
		{
			string message = GetString("AddElementTwice", "The element is already in the collection.");
			return new InvalidOperationException(message);
		}

		/// <summary>
		/// Creates the exception for an object of the wrong type placed in a collection.
		/// </summary>
		/// <param name="type">The type the collection holds.</param>
		public static Exception InvalidTypeObjectPlaceInCollection(Type type)
		{
			string message = GetString("InvalidTypeObjectPlaceInCollection", "Only objects of type {0} can be placed in the collection.");
			return new ArgumentException(string.Format(message, type));
		}

		/// <summary>
		/// Creates the exception for an operation called before the one it depends on.
		/// </summary>
		/// <param name="operation">The operation that must run first.</param>
		public static Exception PreOperationRequired(string operation)
		{
			string message = GetString("PreOperationRequired", "{0} must be called first.");
			return new InvalidOperationException(string.Format(message, operation));
		}
	}
}
