/*
 * Builds, without throwing, each exception the expression code raises, so callers write throw
 * ExpressionExceptionBuilder.X(...) and the stack trace starts at the caller. Every message comes
 * from Language.CurrentLanguage.GetString under the Framework.Expressions.Exceptions group, given
 * a key and an English template with its arguments. Syntax problems become InvalidSyntaxException
 * carrying a position, an invalid expression becomes InvalidExpressionException with the position
 * only in its text, and every other failure becomes CalculateException with no position.
 */
using System;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Expressions
{
	[ExcludeDocumentation]
	public class ExpressionExceptionBuilder
	{
		/// <summary>
		/// Private so the class serves only as a holder of static factories and cannot be
		/// instantiated from outside.
		/// </summary>
		private ExpressionExceptionBuilder()
		{
		}

		/// <summary>
		/// Fills the template with the expected text, so expected ")" at position 5 gives an
		/// InvalidSyntaxException whose English message reads Expected ')' and whose Position is 5.
		/// </summary>
		public static Exception Expected(int errorPosition, string expected)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "Expected", "Expected '{0}'", expected);
			return new InvalidSyntaxException(message, errorPosition);
		}

		public static Exception IdentifierExpected(int errorPosition)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "IdentifierExpected", "Identifier expected");
			return new InvalidSyntaxException(message, errorPosition);
		}
		
		public static Exception ObjectOrFunctionExpected(int errorPosition)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "ObjectOrFunctionExpected", "Object or function expected");
			return new InvalidSyntaxException(message, errorPosition);
		}

		/// <summary>
		/// The offending character goes into the text, for example Invalid symbol '#'.
		/// </summary>
		public static Exception InvalidSymbol(int errorPosition, char ivalidSymbol)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "InvalidSymbol", "Invalid symbol '{0}'", ivalidSymbol);
			return new InvalidSyntaxException(message, errorPosition);
		}

		public static Exception PropertyOrMethodRequired(int errorPosition)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "PropertyOrMethodRequired", "Object member or function required");
			return new InvalidSyntaxException(message, errorPosition);
		}

		public static Exception SyntaxError(int errorPosition)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "SyntaxError", "Syntax error");
			return new InvalidSyntaxException(message, errorPosition);
		}

		/// <summary>
		/// Both the position and the message are folded into the text, since
		/// InvalidExpressionException has no Position property; position 4 with message Syntax
		/// error reads Error in expression: Position = 4 with error message Syntax error.
		/// </summary>
		public static Exception InvalidExpression(int errorPosition, string errorMessage)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "InvalidExpression", "Error in expression: Position = {0} with error message {1}", errorPosition, errorMessage);
			return new InvalidExpressionException(message);
		}

		/// <summary>
		/// From here down, the failures arise while computing a value, so they become
		/// CalculateException with only the name in the text.
		/// </summary>
		public static Exception CanNotGetPropertyValue(string propertyName)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "CanNotGetPropertyValue", "Cannot get value for '{0}' property", propertyName);
			return new CalculateException(message);
		}

		public static Exception PropertyNotFound(string propertyName)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "PropertyNotFound", "Property '{0}' not found", propertyName);
			return new CalculateException(message);			
		}

		/// <summary>
		/// Takes no argument, so the message cannot say which operand was null; the operator
		/// classes raise it when an operand node is missing.
		/// </summary>
		public static Exception ValueCanNotBeNull()
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "ValueCanNotBeNull", "Value cannot be null.");
			return new CalculateException(message);	
		}

		public static Exception ObjectNotFound(string objectName)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "ObjectNotFound", "Object '{0}' not found", objectName);
			return new CalculateException(message);			
		}

		public static Exception MethodNotFound(string methodName)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "MethodNotFound", "Method '{0}' not found", methodName);
			return new CalculateException(message);			
		}

		public static Exception FunctionNotFound(string functionName)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "FunctionNotFound", "Function '{0}' not found", functionName);
			return new CalculateException(message);			
		}

		public static Exception AmbiguousMatchFound(string memberName)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "AmbiguousMatchFound", "Ambiguous match found for '{0}'", memberName);
			return new CalculateException(message);
		}

		/// <summary>
		/// Uses each type's FullName, so converting a string to a double reads Cannot convert
		/// System.String to System.Double; both types must be non-null.
		/// </summary>
		public static Exception CanNotConvert(Type sourceType, Type destinationType)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "CanNotConvert", "Cannot convert {0} to {1}", sourceType.FullName, destinationType.FullName);
			return new CalculateException(message);
		}

		public static Exception CanNotConvertNull(Type destinationType)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "CanNotConvertNull", "Cannot convert null to {0}.", destinationType.FullName);
			return new CalculateException(message);
		}

		/// <summary>
		/// The count is the number the function needs: max needing 2 reads Function 'max' 2
		/// parameters requered.
		/// </summary>
		public static Exception FunctionHasInvalidParameterCount(string functionName, int parameterCount)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "FunctionHasInvalidParameterCount", "Function '{0}' {1} parameters requered", functionName, parameterCount);
			return new CalculateException(message);
		}

		public static Exception FunctionHasInvalidTypeParameters(string functionName)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "FunctionHasInvalidTypeParameters", "Function '{0}' has incorrect type parameters", functionName);
			return new CalculateException(message);
		}

		/// <summary>
		/// The argument order differs from the template order: parameterNumber fills {0} and
		/// functionName {1}, so 2, "max", typeof(double) reads The 2 parameter for function 'max'
		/// has incorrect type. The parameter can not cast to type System.Double.
		/// </summary>
		public static Exception FunctionParameterHasInvalidType(string functionName, int parameterNumber, Type distinationType)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "FunctionParameterHasInvalidType", "The {0} parameter for function '{1}' has incorrect type. The parameter can not cast to type {2}.", parameterNumber, functionName, distinationType.FullName);
			return new CalculateException(message);
		}

		public static Exception FunctionRequeredOddParameterCount(string functionName)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "FunctionRequeredOddParameterCount", "Function '{0}' odd numbers parameters requered", functionName);
			return new CalculateException(message);
		}

		public static Exception FunctionOneOrTwoParametersRequered(string functionName)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Expressions.Exceptions", "FunctionOneOrTwoParametersRequered", "Function '{0}' has incorrect type parameters", functionName);
			return new CalculateException(message);
		}
	}
}
