using System;

using GarteTo.Framework.Localization;
namespace GarteTo.Framework
{
	/// <summary>
	/// Provides build methods for framework exceptions.
	/// </summary>
	internal class FrameworkExceptionBuilder
	{
		/// <summary>
		/// Private constructor; the class is used only through its static factory methods.
		/// </summary>
		private FrameworkExceptionBuilder ()
		{
		}

		#region Values

		/// <summary>
		/// Creates analytic ellipse degenerated exception.
		/// </summary>
		/// <returns>Analytic ellipse degenerated exception.</returns>
		public static Exception AnalyticEllipseDegenerated ()
		{
			// Each message is looked up in the "Framework.Exceptions" section of the current
			// language by key. The English text is used when no translation is found.
			string message = Language.CurrentLanguage.GetString ("Framework.Exceptions", "AnalyticEllipseDegenerated", "AnalyticEllipse is degenerated - both HalfAxis must be positive");
			return new InvalidOperationException (message);
		}

		/// <summary>
		/// Creates matrix degenerated exception.
		/// </summary>
		/// <returns>Matrix degenerated exception.</returns>
		public static Exception MatrixDegenerated ()
		{
			string message = Language.CurrentLanguage.GetString ("Framework.Exceptions", "MatrixDegenerated", "Matrix is degenerated");
			return new InvalidOperationException (message);
		}

		/// <summary>
		/// Creates intersection not found exception.
		/// </summary>
		/// <returns>Intersection not found exception.</returns>
		public static Exception IntersectionNotFound ()
		{
			string message = Language.CurrentLanguage.GetString ("Framework.Exceptions", "IntersectionNotFound", "Intersection not found");
			return new InvalidOperationException (message);
		}

		/// <summary>
		/// Creates unknow type exception.
		/// </summary>
		/// <returns>Unknow type exception.</returns>
		public static Exception UnknowType ()
		{
			string message = Language.CurrentLanguage.GetString ("Framework.Exceptions", "UnknowType", "Unknown type");
			return new ApplicationException (message);
		}

		/// <summary>
		/// Creates property is not X-serializable exception.
		/// </summary>
		/// <returns>Property is not X-serializable exception.</returns>
		public static Exception PropertyIsNotXSerializable ()
		{
			string message = Language.CurrentLanguage.GetString ("Framework.Exceptions", "PropertyIsNotXSerializable", "Property is not XSerializable");
			// Reported as ArgumentException because the offending property comes from the caller.
			return new ArgumentException (message);
		}

		/// <summary>
		/// Creates can't find default constructor exception.
		/// </summary>
		/// <param name="type">Type.</param>
		/// <returns>Can't find default constructor exception.</returns>
		public static Exception CanNotFindDefaultConstructor (Type type)
		{
			// The type name is passed as a format argument for the "{0}" placeholder in the
			// localized text, so translations must keep that placeholder.
			string message = 
				Language.CurrentLanguage.GetString ("Framework.Exceptions",
					"CanNotFindDefaultConstructor", "Can't find default constructor for type {0}", new object[] { type.FullName });
			return new ApplicationException (message);
		}

		/// <summary>
		/// Creates Can't modify an immatable object exception.
		/// </summary>
		/// <returns>Can't modify an immatable object exception.</returns>
		public static Exception CanNotModifyImmutableObject ()
		{
			string message = Language.CurrentLanguage.GetString ("Framework.Exceptions", "CanNotModifyImmutableObject", "Can't modify immutable object");
			return new InvalidOperationException (message);
		}
 
		#endregion
	}
}
